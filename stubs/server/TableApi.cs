// The restaurant server's tables: floor plan and table status, check-in and check-out, and the day's statistics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace lanlaVo.server
{
	public static partial class Api
	{
		/// <summary>get_tables, tables_info (datetime, reservation_id left out) and the floor plan (now).</summary>
		static object TablesAt(Ctx c)
		{
			var at = c.S.Parse(c["datetime"], "yyyy-MM-dd HH:mm:ss");
			return Ok(c.S.Sections(c.R, at == null ? c.S.Now : c.S.Unix(at.Value), c.Int("reservation_id")));
		}

		static object CheckInfo(Ctx c)
		{
			State s = c.S;
			var x = Find(c);
			if (x == null && c.Int("reservation_id") > 0)
				return NoRsvn();
			var ids = x != null && x.Tables.Count > 0 ? x.Tables : c.List("table_id");
			var data = x == null ? new Dictionary<string, object>() : s.RsvnJson(x, true);
			data["tables"] = c.R.Tables.Where(t => ids.Contains(t.Id)).ToDictionary(t => t.Id, t => s.TableJson(c.R, t, s.Now));
			return Ok(data);
		}

		static object CheckReply(State s, Check ck, Rsvn x)
		{
			return new
			{
				table_desc = ck.AltDesc ?? s.TableNames(s.Restaurants.First(r => r.Id == ck.Rid), ck.Tables), check_id = ck.Id, reservation_id = ck.RsvnId,
				reservation_status = x == null ? 0 : s.StatusNow(x), checkin_timestamp = ck.In, checkout_timestamp = ck.Out, last_update = x?.Updated ?? s.Now,
			};
		}

		/// <summary>Opens a check on free tables (or a typed table); a reservation checked in gets arrival status 7.</summary>
		static object CheckIn(Ctx c)
		{
			State s = c.S;
			Restaurant r = c.R;
			var e = new Errs();
			var x = Find(c);
			if (x == null && c.Int("reservation_id") > 0)
				return NoRsvn();
			if (x != null && (!x.Live || x.Arrival >= 7))
				e.Add("reservation_id", "invalid", "This reservation cannot be checked in.");
			var tables = c.List("tables").ToList();
			string alt = tables.Count == 0 ? c["alt_table_desc"] : null;
			var named = r.Tables.FirstOrDefault(t => t.Name.Equals(alt ?? "", StringComparison.OrdinalIgnoreCase));
			if (named != null)
			{
				tables.Add(named.Id);
				alt = null;
			}
			if (tables.Count == 0 && string.IsNullOrWhiteSpace(alt))
				e.Add("tables", "empty", "Please choose a table.", 1);
			foreach (var id in tables)
				if (!r.Tables.Any(t => t.Id == id))
					e.Add("tables", "invalid", $"There is no table {id}.");
				else if (s.OpenCheck(r, id) != null)
					e.Add("tables", "occupied", $"Table {s.TableNames(r, new[] { id })} is taken.", 4);
			if (c.Int("guest_count") < 1)
				e.Add("guest_count", "not_enough", "At least 1 guest checks in.", 3);
			if (e.Any)
				return Fail(e);
			var when = s.Parse(c["checkin_time"], "yyyy-MM-dd HH:mm:ss");
			var ck = new Check
			{
				Id = s.Checks.Count + 1, Rid = r.Id, RsvnId = x?.Id ?? 0, Tables = tables, AltDesc = alt, In = when == null ? s.Now : s.Unix(when.Value),
				Guests = c.Int("guest_count"), Children = c.Int("child_count"), Salutation = c.Int("salutation", x?.Salutation ?? 0),
				Firstname = c["firstname"] ?? x?.Firstname ?? "", Lastname = c["lastname"] ?? x?.Lastname ?? "", Tel = c["tel"] ?? x?.Tel ?? "",
			};
			s.Checks.Add(ck);
			if (x != null)
			{
				x.Status = x.Base + 7;
				x.CheckId = ck.Id;
				if (x.Tables.Count == 0)
					x.Tables = tables;
				Touch(s, x);
			}
			return Ok(CheckReply(s, ck, x));
		}

		static object CheckOut(Ctx c)
		{
			State s = c.S;
			var ck = s.Checks.FirstOrDefault(k => k.Id == c.Int("check_id") && k.Rid == c.R.Id);
			if (ck == null || ck.Status != 20)
				return Fail("check_id", "invalid", "No open check has this id.");
			var when = s.Parse(c["checkout_time"], "yyyy-MM-dd HH:mm:ss");
			ck.Out = Math.Max(ck.In, when == null ? s.Now : s.Unix(when.Value));
			ck.Status = 30;
			if (double.TryParse(c["total_amount"], NumberStyles.Float, CultureInfo.InvariantCulture, out var total))
				ck.Total = total;
			var x = s.Rsvns.FirstOrDefault(y => y.Id == ck.RsvnId);
			if (x != null)
			{
				x.Status = x.Base + 8;
				Touch(s, x);
			}
			return Ok(CheckReply(s, ck, x));
		}

		/// <summary>Today's figures, or with type=2 those of the period and moment of time; both with charts.</summary>
		static object Statistics(Ctx c)
		{
			State s = c.S;
			Restaurant r = c.R;
			long now = s.Now;
			var when = c["type"] == "2" ? s.Parse(c["time"], "yyyy-MM-dd HH:mm:ss") : null;
			if (c["type"] == "2" && when == null)
				return Fail("time", "invalid", "The time is not valid.");
			long at = when == null ? now : s.Unix(when.Value);
			var day = s.Day(r, s.Day(at)).Where(x => x.Live || x.Base == 50).ToList();
			var live = day.Where(x => x.Live).ToList();
			var cxl = day.Where(x => x.Base == 50).ToList();
			Func<IEnumerable<Rsvn>, int> covers = list => list.Sum(x => x.Guests);
			var charts = new
			{
				party_size = s.CoverGroups.ToDictionary(g => g.Id.ToString(), g => new { name = g.Name, value = live.Count(x => InGroup(g, x.Guests)) }),
				rsvn_distribution = live.GroupBy(x => x.Time - x.Time % 3600).OrderBy(g => g.Key).ToDictionary(g => g.Key.ToString(), g => g.Count()),
			};
			var p = s.PeriodAt(r, at);
			if (when == null)
			{
				var checks = s.Checks.Where(k => k.Rid == r.Id && s.Day(k.In) == s.Day(at)).ToList();
				var open = checks.Where(k => k.Status == 20).ToList();
				var upcoming = live.Where(x => x.Time >= now && x.Arrival < 7).ToList();
				var hour = upcoming.Where(x => x.Time < now + 3600).ToList();
				p = p ?? r.Periods.FirstOrDefault(q => s.PeriodStart(q, s.Local(at).Date) > at);
				return Ok(new
				{
					all_reservation_count = day.Count, all_guest_count = covers(day),
					total_cancel_reservation_count = cxl.Count, total_cancel_guest_count = covers(cxl),
					total_upcoming_reservation_count = upcoming.Count, total_upcoming_guest_count = covers(upcoming),
					total_next_hour_reservation_count = hour.Count, total_next_hour_reservation_guest_count = covers(hour),
					total_reservation_count = live.Count, total_guest_count = covers(live), period_max_covers_count = p?.TotalCovers ?? 0,
					current_checkin_from_rsvn = open.Where(k => k.RsvnId > 0).Sum(k => k.Guests), current_checkin_from_walkin = open.Where(k => k.RsvnId == 0).Sum(k => k.Guests),
					date_checkin_from_rsvn_cover = checks.Where(k => k.RsvnId > 0).Sum(k => k.Guests), date_checkin_from_walkin_cover = checks.Where(k => k.RsvnId == 0).Sum(k => k.Guests),
					charts,
				});
			}
			var inPeriod = day.Where(x => p != null && s.PeriodAt(r, x.Time) == p).ToList();
			Func<Rsvn, bool> seated = x => x.Time <= at && at < x.Time + r.TurnoverSec;
			return Ok(new
			{
				current_period_id = p?.Id ?? 0, current_period_name = p?.Name ?? "", work_date = s.Day(at),
				rsvn_count_within_time = live.Count(seated), rsvn_cover_count_within_time = covers(live.Where(seated)),
				rsvn_count_within_period = inPeriod.Count(x => x.Live), rsvn_cover_count_within_period = covers(inPeriod.Where(x => x.Live)),
				canceled_rsvns_at_time = cxl.Count(seated), canceled_guests_at_time = covers(cxl.Where(seated)),
				period_cancel_reservation_count = inPeriod.Count(x => x.Base == 50), period_cancel_reservation_guest_count = covers(inPeriod.Where(x => x.Base == 50)),
				total_reservation_count = live.Count, total_guest_count = covers(live),
				charts,
			});
		}
	}
}
