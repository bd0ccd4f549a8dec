// The restaurant server's reservations: validate, save, search, view, confirm, cancel, move, timeslots, allotments, guests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace lanlaVo.server
{
	public static partial class Api
	{
		static Rsvn Find(Ctx c) { return c.S.Rsvns.FirstOrDefault(y => y.Id == c.Int("reservation_id") && y.Rid == c.R.Id); }
		static object NoRsvn() { return Fail("reservation_id", "invalid", "No reservation has this id."); }

		/// <summary>The reservation to change: a denial without the edit right, an error for an unknown id (0 passes when optional).</summary>
		static object ForEdit(Ctx c, bool optional, out Rsvn x)
		{
			x = Find(c);
			return !c.Can(RSVN_EDIT) ? Denied() : x == null && (!optional || c.Int("reservation_id") > 0) ? NoRsvn() : null;
		}
		static bool InGroup(CoverGroup g, int n) { return n >= g.LowerBound && (g.UpperBound < 1 || n <= g.UpperBound); }
		static int Seats(Table t) { return Math.Max(t.Capacity, t.MaxCapacity); }

		static void Touch(State s, Rsvn x)
		{
			x.Updated = s.Now;
			x.UpdateCount++;
		}

		static long At(Ctx c)
		{
			var day = c.S.Parse(c["selected-date"], "yyyy-MM-dd");
			var time = c.S.Parse(c["selected-time"], "HH:mm");
			return day == null || time == null ? 0 : c.S.Unix(day.Value + time.Value.TimeOfDay);
		}

		/// <summary>
		/// Checks the form of validate and save against the config limits, the tables and the
		/// meal periods; fills a copy of the reservation (x). A full period or a booked table
		/// gives a warning unless the form is re-sent with confirm=1.
		/// </summary>
		static Errs ReadForm(Ctx c, Rsvn old, out Rsvn x, out string warning)
		{
			State s = c.S;
			Restaurant r = c.R;
			var e = new Errs();
			x = old?.Copy() ?? new Rsvn { Rid = r.Id, AreaCode = s.Conf("default_area_code").ToString() };
			warning = null;
			long at = At(c);
			if (s.Parse(c["selected-date"], "yyyy-MM-dd") == null)
				e.Add("selected-date", "empty", "Please choose a date.", 1);
			if (s.Parse(c["selected-time"], "HH:mm") == null)
				e.Add("selected-time", "empty", "Please choose a time.", 1);
			if (string.IsNullOrWhiteSpace(c["lastname"]))
				e.Add("lastname", "empty", "Please enter the last name.", 1);
			string tel = (c["contact_tel"] ?? "").Trim(), email = (c["email"] ?? "").Trim();
			if (tel == "" && c["disable_tel"] != "1" && (bool?)s.Confs["is_primary_tel_mandatory"] != false)
				e.Add("contact_tel", "empty", "Please enter the phone number.", 1);
			if (tel != "" && !Regex.IsMatch(tel, @"^\+?[0-9 \-]{4,20}$"))
				e.Add("contact_tel", "invalid", "The phone number is not valid.");
			if (email != "" && !Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+$"))
				e.Add("email", "invalid", "The email address is not valid.");
			int guests = c.Int("guest_count"), children = c.Int("child_count"), limit = s.Conf("reservation_guest_limit"), kids = s.Conf("reservation_child_limit");
			int seats = r.Tables.Sum(Seats);
			if (guests < 1)
				e.Add("guest_count", "not_enough", "A booking needs at least 1 guest.", 3);
			else if (limit > 0 && guests > limit)
				e.Add("guest_count", "invalid", $"A booking takes at most {limit} guests.");
			else if (guests + children > seats)
				e.Add("guest_count", "invalid", $"The restaurant seats {seats}.");
			if (children < 0 || (kids > 0 && children > kids))
				e.Add("child_count", "invalid", $"A booking takes at most {kids} children.");
			var tables = c.List("assign_tables").Where(id => id != "").ToList();
			foreach (var id in tables.Where(id => !r.Tables.Any(t => t.Id == id)))
				e.Add("assign_tables", "invalid", $"There is no table {id}.");
			int cap = r.Tables.Where(t => tables.Contains(t.Id)).Sum(Seats);
			if (tables.Count > 0 && cap < guests + children)
				e.Add("assign_tables", "not_enough", $"The tables seat {cap}.", 3);
			var period = at == 0 ? null : s.PeriodAt(r, at);
			if (at != 0 && period == null)
				e.Add("selected-time", "invalid", "The time is outside the meal periods.");
			else if (at != 0 && old == null && at < s.Now - 900)
				e.Add("selected-time", "invalid", "The time has passed.");
			if (e.Any)
				return e;

			x.Time = at;
			x.Salutation = s.Salutations.Any(v => v.Value == c.Int("salutation")) ? c.Int("salutation") : s.Conf("default_salutation");
			x.Firstname = c["firstname"] ?? "";
			x.Lastname = c["lastname"].Trim();
			x.Tel = tel;
			x.Email = email;
			x.PartyName = c["party_name"] ?? "";
			x.Request = c["additional_request"] ?? "";
			x.Guests = guests;
			x.Children = children;
			x.AreaCode = c["area_code"] ?? x.AreaCode;
			x.Channel = c.Int("channel", x.Channel);
			if (tables.Count > 0)
				x.Tables = tables;
			if (c.P.ContainsKey("reservation_preferences[]"))
				x.Prefs = c.List("reservation_preferences");

			int id0 = x.Id, booked = s.InPeriod(r, period, at).Where(y => y.Live && y.Id != id0).Sum(y => y.Guests);
			var clash = x.Tables.Where(id => s.Rsvns.Any(y => y.Rid == r.Id && y.Id != id0 && y.Live && y.Arrival < 8 && y.Tables.Contains(id) && Math.Abs(y.Time - at) < r.TurnoverSec)).ToList();
			var warns = new List<string>();
			if (booked + guests > period.TotalCovers)
				warns.Add($"{period.Name} has {booked} of {period.TotalCovers} covers booked.");
			if (clash.Count > 0)
				warns.Add($"Table {s.TableNames(r, clash)} is booked at that time.");
			if (warns.Count > 0 && c["confirm"] != "1")
				warning = string.Join(" ", warns) + " Continue?";
			return e;
		}

		static object Validate(Ctx c)
		{
			if (ForEdit(c, true, out var old) is object no)
				return no;
			var e = ReadForm(c, old, out _, out var warning);
			return e.Any ? Fail(e) : warning != null ? Warn(warning) : Ok(null);
		}

		/// <summary>
		/// Creates (reservation_id 0: status 20, or 80 for a tentative request) or edits a
		/// reservation; tentative_response 1 approves a request, 2 rejects it with its note.
		/// </summary>
		static object Save(Ctx c)
		{
			State s = c.S;
			if (ForEdit(c, true, out var old) is object no)
				return no;
			int response = c.Int("tentative_response");
			if (response != 0 && old?.Base != 80)
				return Fail("reservation_id", "invalid", "This request was handled already.");
			if (response == 2)
			{
				old.Status = 50;
				old.Note = c["tentative_note"];
				Touch(s, old);
				return Saved(s, old);
			}
			var e = ReadForm(c, old, out var x, out var warning);
			if (e.Any)
				return Fail(e);
			if (warning != null)
				return Warn(warning);
			if (old == null)
			{
				x.Id = s.Rsvns.Count + 1;
				x.Code = s.Code(6, "ABCDEFGHJKLMNPQRSTUVWXYZ23456789");
				x.Created = s.Now;
				x.CreatorId = c.U.Id;
				x.Type = c.Int("reservation_type", 1) == 3 ? 3 : 1;
				x.Status = x.Type == 3 ? 80 : 20;
				x.Updated = x.Created;
				s.Rsvns.Add(x);
				return Saved(s, x);
			}
			if (response == 1)
				x.Status = 20;
			x.Note = c["tentative_note"] ?? x.Note;
			s.Rsvns[s.Rsvns.IndexOf(old)] = x;
			Touch(s, x);
			return Saved(s, x);
		}

		static object Saved(State s, Rsvn x)
		{
			var j = s.RsvnJson(x);
			j["reservation"] = s.RsvnJson(x);
			return Ok(j);
		}

		/// <summary>By table (today's live ones), enquiry (tentative requests), day range from today, or from/to and keywords.</summary>
		static object Search(Ctx c)
		{
			State s = c.S;
			var rows = s.Rsvns.Where(x => x.Rid == c.R.Id);
			var today = s.Local(s.Now).Date;
			if (c["table_id"] != null)
				rows = rows.Where(x => x.Live && x.Tables.Contains(c["table_id"]) && s.Local(x.Time).Date == today);
			else if (c["type"] == "enquiry")
				rows = rows.Where(x => x.Base == 80);
			else if (c["day_start"] != null)
			{
				var from = today.AddDays(c.Int("day_start"));
				var to = from.AddDays(Math.Max(1, c.Int("day_length", 1)));
				rows = rows.Where(x => s.Local(x.Time) >= from && s.Local(x.Time) < to);
			}
			else
			{
				var from = s.Parse(c["from"], "yyyy-MM-dd");
				var to = s.Parse(c["to"], "yyyy-MM-dd") ?? from;
				if (from != null)
					rows = rows.Where(x => s.Local(x.Time).Date >= from && s.Local(x.Time).Date <= to);
				var kw = (c["keywords"] ?? "").Trim().ToLowerInvariant();
				if (kw != "")
					rows = rows.Where(x => new[] { x.Firstname + " " + x.Lastname, x.Lastname + " " + x.Firstname, x.PartyName, x.Tel, x.Email, x.Code }
						.Any(f => (f ?? "").ToLowerInvariant().Contains(kw)));
			}
			if (c["include_cancel"] != "1")
				rows = rows.Where(x => x.Base != 50);
			rows = c["order_direction"] == "DESC" ? rows.OrderByDescending(x => x.Time) : rows.OrderBy(x => x.Time);
			return Ok(new { rows = rows.Take(c.Int("limit", 300)).Select(x => s.RsvnJson(x)).ToList() });
		}

		static object View(Ctx c)
		{
			var x = Find(c);
			return x == null ? NoRsvn() : Ok(c.S.RsvnJson(x, c["get_check"] == "1"));
		}

		static object Confirm(Ctx c)
		{
			if (ForEdit(c, false, out var x) is object no)
				return no;
			if (!x.Live)
				return Fail("reservation_id", "invalid", "Only a booking that stands can be confirmed.");
			x.Status = 30 + x.Arrival;
			Touch(c.S, x);
			return Ok(new { status = c.S.StatusNow(x), msg = "The reservation is confirmed.", last_update = x.Updated });
		}

		static object Cancel(Ctx c)
		{
			if (ForEdit(c, false, out var x) is object no)
				return no;
			if (x.Base == 50 || x.Arrival >= 7)
				return Fail("reservation_id", "invalid", "This reservation cannot be cancelled.");
			x.Status = 50 + x.Arrival;
			Touch(c.S, x);
			return Ok(new { message = "The reservation is cancelled.", status = x.Status, last_update = x.Updated });
		}

		/// <summary>Moves to table[0]; exchangable=0, so a table booked at that time is refused.</summary>
		static object MoveTable(Ctx c)
		{
			State s = c.S;
			if (ForEdit(c, false, out var x) is object no)
				return no;
			var t = c.R.Tables.FirstOrDefault(y => y.Id == c.List("table").FirstOrDefault());
			if (t == null)
				return Fail("table", "invalid", "Please choose a table.");
			if (Seats(t) < x.Guests + x.Children)
				return Fail("table", "not_enough", $"Table {t.Name} seats {Seats(t)}.", 3);
			if (s.Rsvns.Any(y => y.Rid == x.Rid && y.Id != x.Id && y.Live && y.Arrival < 8 && y.Tables.Contains(t.Id) && Math.Abs(y.Time - x.Time) < c.R.TurnoverSec))
				return Fail("table", "occupied", $"Table {t.Name} is booked at that time.", 4);
			var touched = x.Tables.Append(t.Id).Distinct().ToList();
			x.Tables = new List<string> { t.Id };
			Touch(s, x);
			return Ok(new
			{
				msg = $"Moved to table {t.Name}.",
				related_tables = touched.ToDictionary(id => id, id => new { reservations = s.Day(c.R, s.Day(x.Time)).Where(y => y.Live && y.Tables.Contains(id)).Select(y => s.RsvnJson(y)).ToList() }),
			});
		}

		static object Timeslots(Ctx c)
		{
			State s = c.S;
			var day = s.Parse(c["reservation_date"], "yyyy-MM-dd");
			if (day == null)
				return Fail("reservation_date", "invalid", "The date is not valid.");
			int limit = s.Conf("reservation_guest_limit");
			return Ok(c.R.Periods.Select(p =>
			{
				long start = s.PeriodStart(p, day.Value);
				var (f, t) = s.Span(p);
				int left = p.TotalCovers - s.InPeriod(c.R, p, start).Where(x => x.Live).Sum(x => x.Guests);
				return new
				{
					name = p.Name, period_id = p.Id, work_date = day.Value.ToString("yyyy-MM-dd"),
					slots = Enumerable.Range(0, (t - f) / 900).Select(i => start + i * 900L).Select(ts => new
					{
						unix_ts = ts, ts = (int)s.Local(ts).TimeOfDay.TotalSeconds, time = s.Local(ts).ToString("HH:mm"),
						status = ts < s.Now ? 2 : left <= 0 ? 3 : 1, min_cover = 1, max_cover = left > 0 ? Math.Min(left, limit > 0 ? limit : left) : (int?)null,
					}).ToList(),
				};
			}).ToList());
		}

		static Dictionary<string, int> CoverCounts(State s, IEnumerable<Rsvn> list)
		{
			return s.CoverGroups.ToDictionary(g => g.Id.ToString(), g => list.Where(x => InGroup(g, x.Guests)).Sum(x => x.Guests));
		}

		/// <summary>Bookings and covers of the period and of those seated at the time, by cover group.</summary>
		static object Allotment(Ctx c)
		{
			State s = c.S;
			long at = At(c);
			if (at == 0)
				return Fail("selected-time", "empty", "Please choose a time.", 1);
			var p = s.PeriodAt(c.R, at);
			int skip = c.Int("reservation_id");
			var live = s.Day(c.R, s.Day(at)).Where(x => x.Live && x.Id != skip).ToList();
			var inPeriod = live.Where(x => p != null && s.PeriodAt(c.R, x.Time) == p).ToList();
			var atTime = live.Where(x => x.Time <= at && at < x.Time + c.R.TurnoverSec).ToList();
			return Ok(new
			{
				reservation_info = new { reservation_ts = at, period_name = p?.Name ?? "" },
				allotments = new Dictionary<string, object>
				{
					["1"] = new
					{
						period_reserved_count = inPeriod.Count, period_reserved_cover = inPeriod.Sum(x => x.Guests),
						reserved_count = atTime.Count, reserved_cover = atTime.Sum(x => x.Guests),
						cover_info = new
						{
							field_info = s.CoverGroups.Select(g => new { id = g.Id, lower_bound = g.LowerBound, upper_bound = g.UpperBound, name = g.Name }),
							period_data = CoverCounts(s, inPeriod), at_time_data = CoverCounts(s, atTime),
						},
					},
				},
			});
		}

		/// <summary>The guest with this phone number from earlier reservations, their counts and coming bookings.</summary>
		static object Guest(Ctx c)
		{
			State s = c.S;
			string tel = c["tel"] ?? "", area = c["area_code"] ?? "";
			if (tel == "")
				return Fail("tel", "empty", "Please enter the phone number.", 1);
			var all = s.Rsvns.Where(x => x.Rid == c.R.Id && x.Tel == tel && (area == "" || x.AreaCode == "" || x.AreaCode == area)).OrderBy(x => x.Time).ToList();
			var last = all.LastOrDefault();
			var past = all.Where(x => x.Time < s.Now && x.Base != 50).ToList();
			var future = all.Where(x => x.Time >= s.Now && x.Live).ToList();
			return Ok(new
			{
				client_info = new
				{
					salutation = last?.Salutation ?? s.Conf("default_salutation"), firstname = last?.Firstname ?? "", lastname = last?.Lastname ?? "",
					area_code = last?.AreaCode ?? area, tel, email = last?.Email ?? "",
					rsvns_data = c["get_rsvn_data"] == "1" ? future.Select(x => s.RsvnJson(x)).ToList() : null,
				},
				previous_reservations_count = past.Count,
				arrival_count = past.Count(x => x.Arrival == 2 || x.Arrival >= 7),
				no_show_count = past.Count(x => s.StatusNow(x) % 10 == 1),
				active_reservations_count = future.Count,
				cancel_reservations_count = all.Count(x => x.Base == 50),
			});
		}
	}
}
