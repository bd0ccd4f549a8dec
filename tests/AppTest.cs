using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using lanlaVo.cs.db;
using lanlaVo.cs.db.connection;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.app.utils.localization;
using lanlaVo.cs.network.cookie;
using lanlaVo.cs.services.utils;
using lanlaVo.server;
using MvvmCross.Localization;
using MvvmCross.Platform;
using Xunit;
using Xunit.Sdk;

namespace lanlaVo.Tests
{
	/// <summary>
	/// A job run as the program runs it: the app booted through the host (its Setup runs once a process, as on a phone) on cleared data, its
	/// network at the replacement server (Env), the screen used as a user would.
	/// </summary>
	public abstract class AppTest
	{
		protected readonly AndroidHost.Phone Phone = new AndroidHost.Phone { SettleMillis = 250 };
		protected string Screen;
		readonly System.Collections.Generic.List<string> crashes = new System.Collections.Generic.List<string>();

		protected AppTest()
		{
			_ = Env.State;
			if (Mvx.CanResolve<AbstractDbConn>())
			{
				// Setup ran for an earlier test: clear the data, then store again what its last step stores.
				DbHelper.GetConn().DeleteAll<DbFConfig>();
				DbHelper.Replace(new DbFConfig(IConfigManager.DISPLAY_LANGUAGE, "en"));
				((OPTResxTextProvider)Mvx.Resolve<IMvxTextProvider>()).setCurrentLanguage("en");
			}
			else
				File.Delete(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "welvevio.db"));
			CookieStore.ClearCookies();
			Screen = Phone.Boot();
		}

		/// <summary>Runs the commands in turn; the screen after the last.</summary>
		protected string Run(params string[] commands)
		{
			foreach (var command in commands)
			{
				Screen = Phone.Run(command);
				crashes.AddRange(Screen.Split('\n').Where(line => line.StartsWith("! ")).Select(line => command + ": " + line));
			}
			return Screen;
		}

		protected void SignIn(string user = "host", string password = "host1234", string corporate = "demo") =>
			Run("type input_corporate " + corporate, "type input_username " + user, "type input_password " + password, "tap action_login");

		/// <summary>Unix seconds of that hour tomorrow, the restaurant's time.</summary>
		protected static long Tomorrow(int hour) => Env.State.Unix(Env.State.Local(Env.State.Now).Date.AddDays(1).AddHours(hour));

		/// <summary>A booking at Harbour Grill, made on the server (in a quarter of an hour unless given; status 80 a request).</summary>
		protected static Rsvn Book(string lastname, int status = 20, long at = 0)
		{
			var s = Env.State;
			lock (s)
			{
				var x = new Rsvn
				{
					Id = s.Rsvns.Count + 1, Rid = 11, Salutation = 1, Lastname = lastname, AreaCode = "852", Tel = "6" + s.Code(7, "0123456789"), Guests = 2,
					Status = status, Type = status == 80 ? 3 : 1, Time = at > 0 ? at : s.Now + 900, Created = s.Now, Updated = s.Now, Code = s.Code(6, "ABCDEFGHJK"),
				};
				s.Rsvns.Add(x);
				return x;
			}
		}

		/// <summary>Fails, showing the screen, when the text is not on it.</summary>
		protected void See(string text)
		{
			if (!Screen.Contains(text))
				throw new XunitException("\"" + text + "\" is not on the screen:\n" + Screen + string.Join("\n", crashes));
		}

		/// <summary>The row of the shown list that holds the text.</summary>
		protected int Row(string text)
		{
			int row = -1;
			foreach (var line in Screen.Split('\n'))
			{
				var m = Regex.Match(line, @"^\s*#(\d+) ");
				if (m.Success)
					row = int.Parse(m.Groups[1].Value);
				else if (row >= 0 && line.Contains(text))
					return row;
			}
			throw new XunitException(text + " is not listed:\n" + Screen);
		}
	}
}
