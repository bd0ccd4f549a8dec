// Stands in for the restaurant's reservation server the app calls over REST (shared/notes/jobs.md §5).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace lanlaVo.server
{
	/// <summary>
	/// Entry for the host and for tests: Build(args) gives the app (state from data.json beside
	/// the server unless dataFile is given; the State is a singleton in app.Services).
	/// </summary>
	public class Server
	{
		public static WebApplication Build(string[] args, string dataFile = null)
		{
			var builder = WebApplication.CreateBuilder(args);
			builder.Logging.SetMinimumLevel(LogLevel.Warning);
			var state = State.Load(dataFile ?? Path.Combine(AppContext.BaseDirectory, "data.json"));
			builder.Services.AddSingleton(state);
			var app = builder.Build();
			app.Map("/{locale}/{**path}", (HttpContext h, string locale, string path) => Api.Handle(state, h, locale, path));
			return app;
		}

		public static void Main(string[] args)
		{
			Build(args).Run();
		}
	}

	/// <summary>One request: its form values (query and body), session, user and restaurant.</summary>
	public class Ctx
	{
		public State S;
		public HttpContext H;
		public Session Sess;
		public User U;
		public Restaurant R;
		public string Path;
		public Dictionary<string, List<string>> P = new Dictionary<string, List<string>>();

		public string this[string key] { get { return P.TryGetValue(key, out var v) ? v[v.Count - 1] : null; } }
		public int Int(string key, int def = 0) { return int.TryParse(this[key], out var i) ? i : def; }
		public List<string> List(string key) { return P.TryGetValue(key + "[]", out var v) ? v : new List<string>(); }
		public bool Can(string op) { return U != null && U.AuthOps.Contains(op); }
	}

	/// <summary>The app's error object: {"field":{"count":n,"errors":{"key":{"msg","type"}}}}.</summary>
	public class Errs
	{
		public JsonObject J = new JsonObject();
		public bool Any { get { return J.Count > 0; } }

		public Errs Add(string field, string key, string msg, int type = 2)
		{
			if (!(J[field] is JsonObject f))
				J[field] = f = new JsonObject { ["count"] = 0, ["errors"] = new JsonObject() };
			f["errors"][key] = new JsonObject { ["msg"] = msg, ["type"] = type };
			f["count"] = f["errors"].AsObject().Count;
			return this;
		}
	}

	public static partial class Api
	{
		public const string RSVN_EDIT = "op.admin.reservation.manage.edit";
		const string Cookie = "lvsid";
		static readonly JsonSerializerOptions Out = new JsonSerializerOptions { DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull };

		static readonly Dictionary<string, Func<Ctx, object>> Routes = new Dictionary<string, Func<Ctx, object>>
		{
			["free/register/sign_up"] = SignUp,
			["free/register/verify_sms"] = VerifySms,
			["free/register/resend_sms"] = ResendSms,
			["auth/login"] = Login,
			["auth/logout"] = Logout,
			["auth/pwd_verify"] = PwdVerify,
			["auth/send_forget_password"] = ForgetPassword,
			["admin/data_preload"] = Preload,
			["admin/set_token"] = SetToken,
			["admin/get_notifications"] = Notifications,
			["admin/get_verification"] = WhitelistSend,
			["admin/resend_verification"] = WhitelistSend,
			["admin/validate_verification_code"] = WhitelistValidate,
			["admin/utils/config/save"] = ConfigSave,
			["admin/reservation/validate"] = Validate,
			["admin/reservation/save_reservation"] = Save,
			["admin/reservation/search"] = Search,
			["admin/reservation/view"] = View,
			["admin/reservation/confirm"] = Confirm,
			["admin/reservation/cancel"] = Cancel,
			["admin/reservation/move_table"] = MoveTable,
			["admin/reservation/timeslot/get"] = Timeslots,
			["admin/reservation/allotment_status"] = Allotment,
			["admin/reservation/retrieve_client"] = Guest,
			["admin/reservation/request_check_info"] = CheckInfo,
			["admin/reservation/toPDF"] = ExportPdf,
			["admin/reservation/toExcel"] = ExportExcel,
			["admin/restaurant/check/check_in"] = CheckIn,
			["admin/restaurant/check/check_out"] = CheckOut,
			["admin/restaurant/check/get_tables"] = TablesAt,
			["admin/restaurant/realTime/tables_info"] = TablesAt,
			["admin/restaurant/realTime/new_floor_plan"] = TablesAt,
			["admin/restaurant/realTime/statistics"] = Statistics,
			["admin/restaurant/jit/get_info"] = JitInfo,
			["admin/promotion/benefit/agent_list"] = Benefits,
			["admin/promotion/benefit/edit_agent_benefit"] = BenefitSave,
			["admin/promotion/benefit/approve"] = BenefitDecide,
			["admin/promotion/benefit/reject"] = BenefitDecide,
		};

		static readonly string[] WhitelistPaths = { "admin/get_verification", "admin/resend_verification", "admin/validate_verification_code" };

		public static async Task Handle(State s, HttpContext h, string locale, string path)
		{
			path = (path ?? "").TrimEnd('/');
			if ((locale != "en" && locale != "tc") || !Routes.TryGetValue(path, out var route))
			{
				h.Response.StatusCode = 404;
				return;
			}
			var c = new Ctx { S = s, H = h, Path = path };
			var pairs = h.Request.Query.ToList();
			if (h.Request.HasFormContentType)
				pairs.AddRange(await h.Request.ReadFormAsync());
			foreach (var kv in pairs)
				foreach (var v in kv.Value)
				{
					var m = Regex.Match(kv.Key, @"^(.+)\[\d*\]$");
					var keys = m.Success ? new[] { kv.Key, m.Groups[1].Value + "[]" } : new[] { kv.Key };
					foreach (var k in keys)
					{
						if (!c.P.ContainsKey(k))
							c.P[k] = new List<string>();
						c.P[k].Add(v);
					}
				}
			object reply;
			lock (s)
			{
				reply = Gate(c) ?? route(c);
			}
			if (reply is IResult file)
				await file.ExecuteAsync(h);
			else
				await h.Response.WriteAsync(JsonSerializer.Serialize(reply, Out));
		}

		/// <summary>
		/// Finds the session from the cookie; admin/ paths (and pwd_verify) need a signed-in one,
		/// and a device waiting for its whitelist code only reaches the whitelist calls. The
		/// restaurant is the last rid sent that the user may see, else the session's. The session
		/// cookie is set once, at sign-in.
		/// </summary>
		static object Gate(Ctx c)
		{
			var sid = c.H.Request.Cookies[Cookie];
			c.Sess = sid == null ? null : c.S.Sessions.FirstOrDefault(x => x.Id == sid);
			c.U = c.Sess == null ? null : c.S.Users.First(u => u.Id == c.Sess.UserId);
			if (!c.Path.StartsWith("admin/") && c.Path != "auth/pwd_verify")
				return null;
			if (c.Sess == null)
				return Act("login", new { msg = "Please sign in." });
			if (c.Sess.Pending && !WhitelistPaths.Contains(c.Path))
				return Act("sms_verify_whitelist", new { stage = c.Sess.Code == null ? "input_phone" : "input_code" });
			foreach (var rid in c.P.GetValueOrDefault("rid") ?? new List<string>())
				if (int.TryParse(rid, out var id) && c.U.Restaurants.Contains(id))
					c.Sess.Rid = id;
			c.R = c.S.Restaurants.First(r => r.Id == c.Sess.Rid);
			return null;
		}

		public static object Ok(object data) { return new { result = "success", data = data ?? new { } }; }
		public static object Fail(Errs e) { return new { result = "error", errors = e.J }; }
		public static object Fail(string field, string key, string msg, int type = 2) { return Fail(new Errs().Add(field, key, msg, type)); }
		public static object Warn(string msg) { return new { result = "warning", data = new { msg } }; }
		public static object Denied() { return new { result = "request_denied", data = new { msg = "You have no right to do this." } }; }

		public static object Act(string action, object extra)
		{
			var data = JsonSerializer.SerializeToNode(extra, Out).AsObject();
			data["require_action"] = action;
			return new { result = "action", data };
		}

		static Session StartSession(Ctx c, User u)
		{
			var sess = new Session { Id = Guid.NewGuid().ToString("N"), UserId = u.Id, Rid = u.Restaurants[0] };
			c.S.Sessions.Add(sess);
			c.H.Response.Cookies.Append(Cookie, sess.Id, new CookieOptions { Path = "/" });
			return sess;
		}
	}
}
