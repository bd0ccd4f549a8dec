// The restaurant server's state: the data file's accounts, restaurants, tables and periods, plus what requests add.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace lanlaVo.server
{
	public class Corporate { public int Id; public string Code; public string Name; }
	public class Table { public string Id; public string Name; public int Capacity; public int MaxCapacity; public int Type; public bool Blocked; }
	public class Period { public int Id; public string Name; public string From; public string To; public int TotalCovers; }
	public class Salutation { public int Value; public string Name; }
	public class CoverGroup { public int Id; public string Name; public int LowerBound; public int UpperBound; }

	public class Restaurant
	{
		public int Id; public string Name; public string Logo = ""; public string ApplozicUid = ""; public bool ChatEnabled;
		public int TurnoverSec = 7200;
		public Dictionary<string, List<Table>> Sections = new Dictionary<string, List<Table>>();
		public List<Period> Periods = new List<Period>();
		public IEnumerable<Table> Tables { get { return Sections.Values.SelectMany(t => t); } }
	}

	public class User
	{
		public int Id; public string Corporate; public string Username; public string Password; public string Name; public string Phone;
		public List<int> Restaurants = new List<int>();
		public List<string> AuthOps = new List<string>();
		public bool VerifyDevice; public List<string> Devices = new List<string>();
		public bool Active = true; public string Code;
		public Dictionary<string, string> Tokens = new Dictionary<string, string>();
	}

	public class Session { public string Id; public int UserId; public int Rid; public bool Pending; public string Code; }

	public class Rsvn
	{
		public int Id, Rid, Salutation, Guests, Children, Status = 20, Type = 1, Channel = 1, CheckId, UpdateCount, CreatorId;
		public string Firstname = "", Lastname = "", AreaCode = "", Tel = "", Email = "", PartyName = "", Request = "", Code, Note;
		public long Time, Created, Updated;
		public List<string> Tables = new List<string>(), Prefs = new List<string>();
		public Rsvn Copy() { return (Rsvn)MemberwiseClone(); }
		public int Base { get { return Status / 10 * 10; } }
		public int Arrival { get { return Status % 10; } }
		/// <summary>Waiting, reserved or confirmed: counted for covers and tables.</summary>
		public bool Live { get { return Base == 10 || Base == 20 || Base == 30; } }
	}

	public class Check
	{
		public int Id, Rid, RsvnId, Guests, Children, Status = 20, Salutation;
		public string AltDesc, Firstname = "", Lastname = "", Tel = "";
		public long In, Out;
		public double? Total;
		public List<string> Tables = new List<string>();
	}

	public class Benefit { public int Id, Rid, TimeFrom, TimeTo, Covers, Status; public double Value; public DateTime From; public DateTime? To; }

	public class State
	{
		public Corporate Corporate;
		public double Timezone = 8;
		public List<Restaurant> Restaurants = new List<Restaurant>();
		public List<User> Users = new List<User>();
		public List<Salutation> Salutations = new List<Salutation>();
		public JsonObject Preferences = new JsonObject();
		public JsonObject Confs = new JsonObject();
		public List<CoverGroup> CoverGroups = new List<CoverGroup>();
		public JsonArray Ads = new JsonArray();

		public List<Session> Sessions = new List<Session>();
		public List<Rsvn> Rsvns = new List<Rsvn>();
		public List<Check> Checks = new List<Check>();
		public List<Benefit> Benefits = new List<Benefit>();
		public Random Rand = new Random();

		public static State Load(string file)
		{
			var opts = new JsonSerializerOptions { IncludeFields = true, PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };
			var s = JsonSerializer.Deserialize<State>(File.ReadAllText(file), opts);
			foreach (var u in s.Users)
				u.Corporate = u.Corporate ?? s.Corporate.Code;
			return s;
		}

		public int Conf(string key) { return Confs[key] == null ? 0 : (int)Confs[key].AsValue().GetValue<double>(); }
		public string SalutationName(int id) { return Salutations.FirstOrDefault(x => x.Value == id)?.Name ?? ""; }
		public string Code(int digits, string chars) { return new string(Enumerable.Range(0, digits).Select(i => chars[Rand.Next(chars.Length)]).ToArray()); }

		#region Time: Unix seconds on the wire, wall-clock in the config timezone
		public long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }
		public DateTime Local(long t) { return DateTime.UnixEpoch.AddSeconds(t + Timezone * 3600); }
		public long Unix(DateTime local) { return (long)(local - DateTime.UnixEpoch).TotalSeconds - (long)(Timezone * 3600); }
		public string Day(long t) { return Local(t).ToString("yyyy-MM-dd"); }
		/// <summary>UTC seconds of the day for local seconds of the day, as timing groups and benefits carry them.</summary>
		public int UtcOfDay(int local) { return (int)((local - Timezone * 3600) % 86400 + 86400) % 86400; }

		public DateTime? Parse(string text, string format)
		{
			return DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : (DateTime?)null;
		}

		/// <summary>Local seconds of the day a period starts and ends (end past midnight gets +86400).</summary>
		public (int from, int to) Span(Period p)
		{
			int from = (int)Parse(p.From, "HH:mm").Value.TimeOfDay.TotalSeconds, to = (int)Parse(p.To, "HH:mm").Value.TimeOfDay.TotalSeconds;
			return (from, to <= from ? to + 86400 : to);
		}

		public Period PeriodAt(Restaurant r, long t)
		{
			int sod = (int)Local(t).TimeOfDay.TotalSeconds;
			return r.Periods.FirstOrDefault(p => { var (f, e) = Span(p); return (sod >= f && sod < e) || (sod + 86400 >= f && sod + 86400 < e); });
		}

		/// <summary>Unix seconds a period starts on a local day.</summary>
		public long PeriodStart(Period p, DateTime day) { return Unix(day.Date) + Span(p).from; }
		#endregion

		#region Queries
		public IEnumerable<Rsvn> Day(Restaurant r, string day) { return Rsvns.Where(x => x.Rid == r.Id && Day(x.Time) == day); }
		public IEnumerable<Rsvn> InPeriod(Restaurant r, Period p, long t) { return Day(r, Day(t)).Where(x => PeriodAt(r, x.Time) == p); }
		public Check OpenCheck(Restaurant r, string table) { return Checks.FirstOrDefault(c => c.Rid == r.Id && c.Status == 20 && c.Tables.Contains(table)); }
		public string TableNames(Restaurant r, IEnumerable<string> ids) { return string.Join(", ", ids.Select(id => r.Tables.FirstOrDefault(t => t.Id == id)?.Name ?? id)); }

		/// <summary>Status as shown now: a live booking not arrived becomes late, then no-show, as time passes.</summary>
		public int StatusNow(Rsvn x)
		{
			if (!x.Live || x.Arrival != 0)
				return x.Status;
			long late = Now - x.Time;
			return x.Base + (late > Conf("reservation_exceed_seconds_to_noshow") ? 1 : late > Conf("reservation_exceed_seconds_to_late") ? 5 : 0);
		}

		/// <summary>0 empty, 1 reserved, 2 checked in, 3 cleaning, 99 blocked, at time t.</summary>
		public int TableStatus(Restaurant r, Table t, long at, int skipRsvn)
		{
			var check = OpenCheck(r, t.Id);
			if (t.Blocked)
				return 99;
			if (check != null && at < Math.Max(Now, check.In + r.TurnoverSec))
				return 2;
			if (Checks.Any(c => c.Rid == r.Id && c.Status == 30 && c.Tables.Contains(t.Id) && c.In <= at && at < c.Out + Conf("table_cleanup_period")))
				return 3;
			return Rsvns.Any(x => x.Rid == r.Id && x.Id != skipRsvn && x.Live && x.Arrival < 7 && x.Tables.Contains(t.Id) && Math.Abs(x.Time - at) < r.TurnoverSec) ? 1 : 0;
		}
		#endregion

		#region JSON shapes the app parses (RSVN, CHECK, TABLE, SECTIONS)
		public Dictionary<string, object> RsvnJson(Rsvn x, bool withCheck = false)
		{
			var r = Restaurants.First(y => y.Id == x.Rid);
			var check = Checks.FirstOrDefault(c => c.Id == x.CheckId);
			var j = new Dictionary<string, object>
			{
				["id"] = x.Id, ["restaurant_id"] = x.Rid, ["salutation"] = x.Salutation, ["firstname"] = x.Firstname, ["lastname"] = x.Lastname,
				["party_name"] = x.PartyName, ["email"] = x.Email, ["tel"] = x.Tel, ["area_code"] = x.AreaCode,
				["reserved_time"] = x.Time, ["expected_departure_time"] = x.Time + r.TurnoverSec, ["created_time"] = x.Created, ["last_update"] = x.Updated,
				["work_date"] = Day(x.Time), ["guest_count"] = x.Guests, ["child_count"] = x.Children, ["status"] = StatusNow(x),
				["channel"] = x.Channel, ["reservation_type_id"] = x.Type, ["confirm_code"] = x.Code, ["table_ids"] = x.Tables,
				["tables"] = x.Tables.Select(id => TableNames(r, new[] { id })).ToList(), ["table_desc"] = TableNames(r, x.Tables),
				["additional_request"] = x.Request, ["preferences"] = x.Prefs, ["update_count"] = x.UpdateCount, ["creator_id"] = x.CreatorId,
				["creator_name"] = Users.FirstOrDefault(u => u.Id == x.CreatorId)?.Name ?? "", ["manual_assign"] = 1,
				["repeated_guest"] = x.Tel != "" && Rsvns.Any(y => y.Id != x.Id && y.Tel == x.Tel && y.Time < x.Time),
				["is_work_date_past"] = string.Compare(Day(x.Time), Day(Now)) < 0,
			};
			if (check != null)
				j["check_id"] = check.Id;
			if (check != null && withCheck)
				j["check"] = CheckJson(check);
			return j;
		}

		public object CheckJson(Check c)
		{
			var r = Restaurants.First(y => y.Id == c.Rid);
			var x = Rsvns.FirstOrDefault(y => y.Id == c.RsvnId);
			return new
			{
				id = c.Id, restaurant_id = c.Rid, checkin_time = c.In, checkout_time = c.Out, expected_checkout_time = c.In + r.TurnoverSec,
				guest_count = c.Guests, child_count = c.Children, status = c.Status, source = x == null ? 1 : 0, total_spent = c.Total,
				table_desc = c.AltDesc ?? TableNames(r, c.Tables), party_name = x?.PartyName ?? "",
				guest_info = c.Firstname + c.Lastname + c.Tel == "" ? null : new { salutation = c.Salutation, firstname = c.Firstname, lastname = c.Lastname, area_code = x?.AreaCode ?? "", tel = c.Tel, email = x?.Email ?? "" },
			};
		}

		public object TableJson(Restaurant r, Table t, long at, int skipRsvn = 0, bool details = true)
		{
			var next = Rsvns.Where(x => x.Rid == r.Id && x.Live && x.Arrival < 7 && x.Tables.Contains(t.Id) && x.Time > at).Select(x => x.Time).DefaultIfEmpty(at + r.TurnoverSec).Min();
			var check = OpenCheck(r, t.Id);
			return new
			{
				table_id = t.Id, name = t.Name, status = TableStatus(r, t, at, skipRsvn), is_actual = true, capacity = t.Capacity, max_capacity = t.MaxCapacity,
				type = t.Type, priority = 0, optimal_turnover_sec = r.TurnoverSec, available_turnover_sec = next - at,
				reservations = details ? Day(r, Day(at)).Where(x => x.Live && x.Tables.Contains(t.Id)).OrderBy(x => x.Time).Select(x => RsvnJson(x)).ToList() : null,
				check_info = details && check != null ? CheckJson(check) : null,
			};
		}

		public object Sections(Restaurant r, long at, int skipRsvn = 0)
		{
			return new
			{
				section_info = r.Sections.ToDictionary(s => s.Key, s => new { tables = s.Value.ToDictionary(t => t.Id, t => TableJson(r, t, at, skipRsvn)) })
			};
		}
		#endregion
	}
}
