// The restaurant server's PDF and Excel lists of reservations, and its promotion offers (benefits).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;

namespace lanlaVo.server
{
	public static partial class Api
	{
		/// <summary>
		/// Builds the reservation exports and handles promotion offers. ExportRows skips
		/// reservations whose Base is 50 and filters the rest by day range, period ids and time
		/// spans; ExportPdf and ExportExcel write the same rows, header first, as a hand-assembled
		/// PDF or a one-sheet xlsx archive. Benefits lists offers, BenefitSave creates one as
		/// pending, or as published when the approval right and the user's password come with it,
		/// and BenefitDecide moves a pending offer to published or rejected.
		/// </summary>
		const string JIT_APPROVAL = "op.admin.jit.benefit.approval";
		static readonly string[] Columns = { "Date", "Time", "Guest", "Covers", "Phone", "Table", "Status", "Code" };
		static readonly int[] Widths = { 11, 6, 24, 7, 13, 10, 22, 6 };

		static string StatusText(int status)
		{
			var main = new Dictionary<int, string> { [10] = "Waiting", [20] = "Reserved", [30] = "Confirmed", [50] = "Cancelled", [80] = "Tentative", [90] = "Incomplete" };
			var arrival = new Dictionary<int, string> { [1] = " no-show", [2] = " arrived", [4] = " pending", [5] = " late", [7] = " in", [8] = " out" };
			return main[status / 10 * 10] + arrival.GetValueOrDefault(status % 10, "");
		}

		/// <summary>Reservations standing in start..end, of the period[] ids and in the ft[] "t|from-to" UTC seconds of the day.</summary>
		static List<string[]> ExportRows(Ctx c)
		{
			State s = c.S;
			var from = s.Parse(c["start"], "yyyy-MM-dd") ?? s.Local(s.Now).Date;
			var to = s.Parse(c["end"], "yyyy-MM-dd") ?? from;
			var periods = c.List("period").Select(p => int.TryParse(p, out var i) ? i : 0).ToList();
			var spans = c.List("ft").Select(f => Regex.Match(f, @"^t\|(\d+)-(\d+)$")).Where(m => m.Success)
				.Select(m => (from: long.Parse(m.Groups[1].Value), to: long.Parse(m.Groups[2].Value))).ToList();
			var rows = s.Rsvns.Where(x => x.Rid == c.R.Id && x.Base != 50 && s.Local(x.Time).Date >= from && s.Local(x.Time).Date <= to
				&& (periods.Count == 0 || periods.Contains(s.PeriodAt(c.R, x.Time)?.Id ?? 0))
				&& spans.All(t => (x.Time % 86400 >= t.from && x.Time % 86400 <= t.to) || (x.Time % 86400 + 86400 >= t.from && x.Time % 86400 + 86400 <= t.to)))
				.OrderBy(x => x.Time).Select(x => new[]
				{
					s.Day(x.Time), s.Local(x.Time).ToString("HH:mm"), $"{s.SalutationName(x.Salutation)} {x.Lastname} {x.Firstname}".Trim(),
					(x.Guests + x.Children).ToString(), x.Tel, s.TableNames(c.R, x.Tables), StatusText(s.StatusNow(x)), x.Code,
				});
			return new[] { Columns }.Concat(rows).ToList();
		}

		/// <summary>A plain PDF 1.4 file: Courier text, 60 lines a page.</summary>
		static object ExportPdf(Ctx c)
		{
			var lines = new List<string> { $"{c.R.Name}: reservations {c["start"]} to {c["end"] ?? c["start"]}", "" };
			lines.AddRange(ExportRows(c).Select(row => string.Concat(row.Select((v, i) => (v ?? "").PadRight(Widths[i]).Substring(0, Widths[i])))));
			var objs = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>" };
			var kids = new List<string>();
			foreach (var page in lines.Select((l, i) => (l, i)).GroupBy(t => t.i / 60, t => t.l))
			{
				var text = "BT /F1 8 Tf 12 TL 30 815 Td " + string.Join(" ", page.Select(l => "(" + Regex.Replace(Regex.Replace(l, @"[^\x20-\x7e]", "?"), @"[\\()]", "\\$0") + ") '")) + " ET";
				objs.Add($"<< /Length {text.Length} >>\nstream\n{text}\nendstream");
				objs.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {objs.Count} 0 R >>");
				kids.Add($"{objs.Count} 0 R");
			}
			objs[1] = $"<< /Type /Pages /Kids [{string.Join(" ", kids)}] /Count {kids.Count} >>";
			var pdf = new StringBuilder("%PDF-1.4\n");
			var offsets = new List<int>();
			for (int i = 0; i < objs.Count; i++)
			{
				offsets.Add(pdf.Length);
				pdf.Append($"{i + 1} 0 obj\n{objs[i]}\nendobj\n");
			}
			int xref = pdf.Length;
			pdf.Append($"xref\n0 {objs.Count + 1}\n0000000000 65535 f \n");
			offsets.ForEach(o => pdf.Append($"{o:D10} 00000 n \n"));
			pdf.Append($"trailer\n<< /Size {objs.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
			return Results.File(Encoding.ASCII.GetBytes(pdf.ToString()), "application/pdf", "reservations.pdf");
		}

		/// <summary>A minimal xlsx: one sheet of inline strings.</summary>
		static object ExportExcel(Ctx c)
		{
			const string pkg = "http://schemas.openxmlformats.org/package/2006/", doc = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
			const string sheet = "application/vnd.openxmlformats-officedocument.spreadsheetml.";
			var ms = new MemoryStream();
			using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			{
				void Put(string name, string xml)
				{
					using var w = new StreamWriter(zip.CreateEntry(name).Open());
					w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
				}
				Put("[Content_Types].xml", $"<Types xmlns=\"{pkg}content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
					+ $"<Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"{sheet}sheet.main+xml\"/>"
					+ $"<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"{sheet}worksheet+xml\"/></Types>");
				Put("_rels/.rels", $"<Relationships xmlns=\"{pkg}relationships\"><Relationship Id=\"rId1\" Type=\"{doc}/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
				Put("xl/workbook.xml", $"<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"{doc}\"><sheets><sheet name=\"Reservations\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
				Put("xl/_rels/workbook.xml.rels", $"<Relationships xmlns=\"{pkg}relationships\"><Relationship Id=\"rId1\" Type=\"{doc}/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
				Put("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>"
					+ string.Concat(ExportRows(c).Select(row => "<row>" + string.Concat(row.Select(v => $"<c t=\"inlineStr\"><is><t>{SecurityElement.Escape(v ?? "")}</t></is></c>")) + "</row>"))
					+ "</sheetData></worksheet>");
			}
			return Results.File(ms.ToArray(), sheet + "sheet", "reservations.xlsx");
		}

		static object BenefitJson(State s, Benefit b)
		{
			return new
			{
				id = b.Id, corporate_id = s.Corporate.Id, begin_date = s.Unix(b.From), begin_work_date = b.From.ToString("yyyy-MM-dd"),
				end_date = b.To == null ? 0 : s.Unix(b.To.Value), end_work_date = b.To?.ToString("yyyy-MM-dd"),
				start_time = b.TimeFrom, end_time = b.TimeTo, value = b.Value, status = b.Status, max_cover = b.Covers,
			};
		}

		static object Benefits(Ctx c)
		{
			var list = c.S.Benefits.Where(b => b.Rid == c.R.Id).Select(b => BenefitJson(c.S, b)).ToList();
			return Ok(new { agents = new Dictionary<string, object> { [c.R.Name] = list } });
		}

		/// <summary>A new offer: pending (2), or published (1) when is_approved comes with the approver's password.</summary>
		static object BenefitSave(Ctx c)
		{
			State s = c.S;
			var e = new Errs();
			var from = s.Parse(c["date_from"], "yyyy-MM-dd");
			var to = s.Parse(c["date_to"], "yyyy-MM-dd");
			var start = s.Parse(c["time_from"], "HH:mm");
			var end = s.Parse(c["time_to"], "HH:mm");
			double.TryParse(c["offer_value"], NumberStyles.Float, CultureInfo.InvariantCulture, out var offer);
			bool approve = c["is_approved"] == "1";
			if (from == null)
				e.Add("date_from", "empty", "Please choose the first day.", 1);
			else if (from < s.Local(s.Now).Date)
				e.Add("date_from", "invalid", "The first day has passed.");
			if (!string.IsNullOrEmpty(c["date_to"]) && (to == null || to < from))
				e.Add("date_to", "invalid", "The last day is before the first.");
			if (start == null || end == null)
				e.Add("time_from", "empty", "Please choose both times.", 1);
			else if (end <= start)
				e.Add("time_to", "invalid", "The end time is before the start time.");
			if (c.Int("covers_count") <= 0)
				e.Add("covers_count", "not_enough", "Please offer at least 1 cover.", 3);
			if (offer <= 0 || offer > 100)
				e.Add("offer_value", "invalid", "The offer is between 1 and 100 %.");
			if (approve && !c.Can(JIT_APPROVAL))
				return Denied();
			if (approve && c["cmpwd"] != c.U.Password)
				e.Add("cmpwd", "invalid", "The password is wrong.");
			if (e.Any)
				return Fail(e);
			int startSod = (int)start.Value.TimeOfDay.TotalSeconds, utc = s.UtcOfDay(startSod);
			var b = new Benefit
			{
				Id = s.Benefits.Count + 1, Rid = c.R.Id, From = from.Value, To = to, TimeFrom = utc, TimeTo = utc + (int)end.Value.TimeOfDay.TotalSeconds - startSod,
				Covers = c.Int("covers_count"), Value = offer, Status = approve ? 1 : 2,
			};
			s.Benefits.Add(b);
			return Ok(BenefitJson(s, b));
		}

		/// <summary>approve/ publishes, reject/ rejects a pending offer; both need the approval right and the password.</summary>
		static object BenefitDecide(Ctx c)
		{
			var b = c.S.Benefits.FirstOrDefault(x => x.Id == c.Int("id") && x.Rid == c.R.Id);
			if (!c.Can(JIT_APPROVAL))
				return Denied();
			if (c["cmpwd"] != c.U.Password)
				return Fail("cmpwd", "invalid", "The password is wrong.");
			if (b == null || b.Status != 2)
				return Fail("id", "invalid", "No pending offer has this id.");
			bool ok = c.Path.EndsWith("approve");
			b.Status = ok ? 1 : 3;
			return Ok(new { msg = ok ? "The offer is published." : "The offer is rejected." });
		}
	}
}
