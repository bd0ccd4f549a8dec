// The restaurant server's accounts: sign-up and SMS codes, sign-in, device whitelist, preload, push tokens, notifications.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace lanlaVo.server
{
	public static partial class Api
	{
		/// <summary>
		/// Handles account requests: each handler reads the request through Ctx, changes the shared
		/// state in c.S and answers with Ok, Fail or an Act naming the screen the app shows next.
		/// SignUp adds a restaurant and an inactive account whose 4-digit code is written to the
		/// console, and VerifySms must accept that code before Login gives the account a session.
		/// Login sends inactive accounts to sms_verify; when the account checks devices and the
		/// serial is not listed, the new session stays pending until WhitelistSend issues a code
		/// and WhitelistValidate adds the serial. Preload and SetToken store push tokens per device
		/// serial.
		/// </summary>
		const string Digits = "0123456789";

		/// <summary>No SMS can be sent here, so the code goes to the server's console.</summary>
		static string SendCode(string phone, string code)
		{
			Console.WriteLine($"[SMS to {phone}] Your verification code is {code}");
			return $"A verification code was sent to {phone}.";
		}

		static object Login(Ctx c)
		{
			var e = new Errs();
			foreach (var f in new[] { "corporate", "username", "password" })
				if (string.IsNullOrEmpty(c[f]))
					e.Add(f, "empty", $"Please enter the {f}.", 1);
			if (e.Any)
				return Fail(e);
			var u = c.S.Users.FirstOrDefault(x => x.Corporate.Equals(c["corporate"], StringComparison.OrdinalIgnoreCase)
				&& x.Username.Equals(c["username"], StringComparison.OrdinalIgnoreCase));
			if (u == null || u.Password != c["password"])
				return Fail("password", "invalid", "The corporate code, username or password is wrong.");
			if (!u.Active)
				return Act("sms_verify", new { username = u.Username });
			var sess = StartSession(c, u);
			if (u.VerifyDevice && !u.Devices.Contains(c["serial"] ?? ""))
			{
				sess.Pending = true;
				return Act("sms_verify_whitelist", new { stage = "input_phone" });
			}
			if (u.Restaurants.Count > 1)
				return Act("select_list", new
				{
					title = "Choose a restaurant",
					v2_options = u.Restaurants.Select(id => c.S.Restaurants.First(r => r.Id == id)).Select(r => new { name = r.Name, value = r.Id.ToString(), icon = r.Logo }),
				});
			return Ok(new { selected_value = sess.Rid.ToString() });
		}

		static object Logout(Ctx c)
		{
			c.S.Sessions.Remove(c.Sess);
			c.H.Response.Cookies.Delete(Cookie);
			return Ok(null);
		}

		static object PwdVerify(Ctx c)
		{
			return c["pwd"] == c.U.Password ? Ok(null) : Fail("pwd", "invalid", "The password is wrong.");
		}

		static object ForgetPassword(Ctx c)
		{
			var u = c.S.Users.FirstOrDefault(x => x.Username.Equals(c["username"] ?? "", StringComparison.OrdinalIgnoreCase));
			if (u == null)
				return Fail("username", "invalid", "No account has this username.");
			Console.WriteLine($"[Mail to {u.Username}] A link to reset your password.");
			return Ok(new { msg = "A link to reset the password was sent." });
		}

		/// <summary>Periods as the app posts them: JSON text [{id?,name,start_time,end_time,max_cover}]; null when not valid.</summary>
		static List<Period> ParsePeriods(State s, string json)
		{
			try
			{
				int next = s.Restaurants.SelectMany(r => r.Periods).Select(p => p.Id).DefaultIfEmpty(0).Max();
				var list = JsonNode.Parse(json ?? "[]").AsArray().Select(p => new Period
				{
					Id = (int?)p["id"] > 0 ? (int)p["id"] : ++next, Name = (string)p["name"], From = (string)p["start_time"],
					To = (string)p["end_time"], TotalCovers = (int)p["max_cover"],
				}).ToList();
				return list.All(p => !string.IsNullOrEmpty(p.Name) && s.Parse(p.From, "HH:mm") != null && s.Parse(p.To, "HH:mm") != null && p.TotalCovers > 0) ? list : null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		static object SignUp(Ctx c)
		{
			var e = new Errs();
			foreach (var f in new[] { "firstname", "lastname", "contact_phone", "email", "restaurant_name", "username", "password", "confirm_password" })
				if (string.IsNullOrWhiteSpace(c[f]))
					e.Add(f, "empty", "This field is required.", 1);
			if (!e.Any)
			{
				if (!c["email"].Contains('@'))
					e.Add("email", "invalid", "The email address is not valid.");
				if (c["email"] != c["email_confirm"])
					e.Add("email_confirm", "invalid", "The email addresses differ.");
				if (c["password"].Length < 6)
					e.Add("password", "invalid", "The password needs at least 6 characters.");
				if (c["password"] != c["confirm_password"])
					e.Add("confirm_password", "invalid", "The passwords differ.");
				if (c.S.Users.Any(u => u.Corporate == "free" && u.Username.Equals(c["username"], StringComparison.OrdinalIgnoreCase)))
					e.Add("username", "invalid", "This username is taken.");
			}
			var periods = ParsePeriods(c.S, c["periods"]);
			if (periods == null)
				e.Add("period", "invalid", "The meal periods are not valid.");
			if (e.Any)
				return Fail(e);
			var r = new Restaurant { Id = c.S.Restaurants.Max(x => x.Id) + 1, Name = c["restaurant_name"], Periods = periods };
			c.S.Restaurants.Add(r);
			// A new restaurant's owner gets the rights of the data file's first account.
			var user = new User
			{
				Id = c.S.Users.Max(x => x.Id) + 1, Corporate = "free", Username = c["username"], Password = c["password"],
				Name = c["firstname"] + " " + c["lastname"], Phone = (c["country_code"] ?? "") + c["contact_phone"],
				Restaurants = { r.Id }, AuthOps = new List<string>(c.S.Users[0].AuthOps), Active = false, Code = c.S.Code(4, Digits),
			};
			c.S.Users.Add(user);
			return Ok(new { username = user.Username, msg = SendCode(user.Phone, user.Code) });
		}

		static User Waiting(Ctx c)
		{
			return c.S.Users.FirstOrDefault(u => u.Corporate == "free" && !u.Active && u.Username.Equals(c["username"] ?? "", StringComparison.OrdinalIgnoreCase));
		}

		static object VerifySms(Ctx c)
		{
			var u = Waiting(c);
			if (u == null)
				return Fail("username", "invalid", "No account waits for a code.");
			if (u.Code != c["code"])
				return Fail("code", "invalid", "The code is wrong.");
			u.Active = true;
			u.Code = null;
			return Ok(new { msg = "Your account is active. Please sign in." });
		}

		static object ResendSms(Ctx c)
		{
			var u = Waiting(c);
			return u == null ? Fail("username", "invalid", "No account waits for a code.") : Ok(new { msg = SendCode(u.Phone, u.Code = c.S.Code(4, Digits)) });
		}

		/// <summary>get_verification checks the account's phone and sends a code; resend_verification sends a new one.</summary>
		static object WhitelistSend(Ctx c)
		{
			if (c.Path == "admin/get_verification" && string.IsNullOrEmpty(c["phone"]))
				return Fail("phone", "empty", "Please enter the phone number.", 1);
			if (c.Path == "admin/get_verification" && c["phone"] != c.U.Phone)
				return Fail("phone", "invalid", "This is not the phone number of the account.");
			if (c.Path == "admin/resend_verification" && c.Sess.Code == null)
				return Fail("code", "invalid", "Please enter the phone number first.");
			return Ok(new { msg = SendCode(c.U.Phone, c.Sess.Code = c.S.Code(4, Digits)) });
		}

		static object WhitelistValidate(Ctx c)
		{
			if (c.Sess.Code == null || c.Sess.Code != c["code"])
				return Fail("code", "invalid", "The code is wrong.");
			c.U.Devices.Add(c["mobile_serial"] ?? "");
			c.Sess.Pending = false;
			c.Sess.Code = null;
			return Ok(null);
		}

		static object TimingGroup(State s, Period p)
		{
			var (f, t) = s.Span(p);
			int from = s.UtcOfDay(f);
			return new { id = p.Id, abbreviation = p.Name, time_from_string = p.From, time_from = from, time_to_string = p.To, time_to = from + t - f, total_covers = p.TotalCovers };
		}

		static object Preload(Ctx c)
		{
			State s = c.S;
			Restaurant r = c.R;
			if (!string.IsNullOrEmpty(c["n_token"]))
				c.U.Tokens[c["serial"] ?? ""] = c["n_token"];
			return Ok(new
			{
				timezone = s.Timezone,
				corporate_id = c.U.Corporate == s.Corporate.Code ? s.Corporate.Id : 0,
				restaurant = new { id = r.Id, name = r.Name, logo = r.Logo, applozic_uid = r.ApplozicUid },
				confs = s.Confs,
				salutations = s.Salutations.Select(x => new { value = x.Value.ToString(), name = x.Name }),
				tables_list = r.Tables.Select(t => s.TableJson(r, t, s.Now, 0, false)),
				preferences = s.Preferences,
				timing_groups = r.Periods.Select(p => TimingGroup(s, p)),
				auth_ops = c.U.AuthOps,
				available_restaurants = c.U.Restaurants.Select(id => s.Restaurants.First(x => x.Id == id))
					.Select(x => new { value = x.Id, name = x.Name, logo = x.Logo, chat_enabled = x.ChatEnabled, applozic_uid = x.ApplozicUid }),
				user_info = new { id = c.U.Id, name = c.U.Name, timezone = s.Timezone },
				ads = s.Ads,
			});
		}

		static object SetToken(Ctx c)
		{
			if (string.IsNullOrEmpty(c["token"]))
				return Fail("token", "empty", "No token was given.", 1);
			c.U.Tokens[c["serial"] ?? ""] = c["token"];
			return Ok(new { devices = c.U.Tokens.Count });
		}

		static object Notifications(Ctx c)
		{
			var waiting = c.S.Rsvns.Where(x => x.Rid == c.R.Id && x.Base == 80).OrderByDescending(x => x.Created).ToList();
			var last = waiting.FirstOrDefault();
			return Ok(new
			{
				tentative_count_to_handle = waiting.Count,
				latest_tentative_rsvn_to_handle = last == null ? null : new { salutation = last.Salutation, firstname = last.Firstname, lastname = last.Lastname },
			});
		}

		static object ConfigSave(Ctx c)
		{
			var periods = ParsePeriods(c.S, c["periods"]);
			if (periods == null)
				return Fail("periods", "invalid", "The meal periods are not valid.");
			c.R.Periods = periods;
			return Ok(null);
		}

		static object JitInfo(Ctx c)
		{
			return Ok(new { jit_enabled = c.S.Confs["jit_enabled"]?.DeepClone(), jit_activated = c.S.Confs["jit_activated"]?.DeepClone() });
		}
	}
}
