using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using lanlaVo.cs.db;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.network.cookie;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.view_models;
using lanlaVo.cs.view_models.auth;
using MvvmCross.Platform;
using Xunit;

namespace lanlaVo.Tests
{
	// Sign-in (J1), the session cookie kept and sent, the chosen restaurant sent, logout (J7).
	public class SessionTests : CoreTest
	{
		// The corporate code is kept even when sign-in fails, the username only when it succeeds; a
		// restaurant picked from the server's list is sent (rid) with the session on the next request.
		[Fact]
		public void SignInKeepsCodeThenUsername_AndTheSessionAndPickedRestaurantAreSent()
		{
			var login = ValidationTests.Open<LoginVModel>();
			var done = new TaskCompletionSource<bool>();
			login.finishLoadingEvt += sender => done.TrySetResult(true);
			login.CorporateCode = "demo";
			login.login("manager", "wrong1");
			done.Wait();
			Assert.Equal("An error occurred.: The corporate code, username or password is wrong.", core.Dialogs.Single());
			Assert.Equal("demo", DbHelper.GetConfigValue(IConfigManager.CORPORATE_CODE));
			Assert.Equal("", DbHelper.GetConfigValue(IConfigManager.LAST_USERNAME));

			login.login("manager", "welcome1");
			Env.Until(() => core.Last<Options>() != null);
			var list = core.Last<Options>();
			list.DoSelectedItem(list.Items.Single(i => i.Name == "Garden Tea House"));
			list.ConfirmSelection();
			Assert.Equal(typeof(PreloadVModel), core.Shown.Last().ViewModelType);
			Assert.Equal(12, Mvx.Resolve<GlobalSelectedRestaurant>().Id);
			Assert.Equal("manager", DbHelper.GetConfigValue(IConfigManager.LAST_USERNAME));

			var (kind, data) = ResponseTests.Send(Urls.AdminPreload).Wait();
			Assert.Equal("success", kind);
			Assert.Equal(12, (int)data["restaurant"]["id"]);
			Assert.Contains("lvsid", CookieStore.JsonValue);
		}

		// Cookies saved for one server address are not sent to another; logout ends the session on
		// the server and forgets the cookie.
		[Fact]
		public void CookiesGoOnlyToTheServerTheyCameFrom_AndLogoutForgetsThem()
		{
			ResponseTests.SignIn("host", "host1234");
			DbHelper.Replace(new DbFConfig(IConfigManager.CUSTOM_URL, "https://east.welvevio.example/"));
			var other = ResponseTests.Send(Urls.AdminPreload);
			Env.Until(() => core.Shown.Any());
			Assert.Equal(typeof(LoginVModel), core.Shown.Single().ViewModelType);
			Assert.False(other.Task.IsCompleted);

			DbHelper.Replace(new DbFConfig(IConfigManager.CUSTOM_URL, ""));
			ResponseTests.SignIn("host", "host1234");
			int sessions = Env.State.Sessions.Count;
			var done = new TaskCompletionSource<(string, Newtonsoft.Json.Linq.JObject)>();
			core.Logout(null, null, ResponseTests.Done(done));
			Assert.Equal("success", done.Wait().Item1);
			Assert.Equal(sessions - 1, Env.State.Sessions.Count);
			Assert.DoesNotContain("lvsid", CookieStore.JsonValue);
		}

		// A Set-Cookie's value, path, flags and expiry (Max-Age before Expires) survive the store;
		// expired cookies are not kept.
		[Fact]
		public void SetCookieValuesSurviveTheStore_ExpiredOnesAreDropped()
		{
			CookieStore.setCookies(new List<Cookie>
			{
				CookieHelper.ToCookie("a=1; Path=/p; Expires=Thu, 01 Jan 2015 00:00:00 GMT; Max-Age=3600; Secure; HttpOnly"),
				CookieHelper.ToCookie("b=2; Expires=Thu, 01 Jan 2015 00:00:00 GMT"),
			});
			var a = CookieStore.getCookies().Cast<Cookie>().Single();
			Assert.Equal(("a", "1", "/p", true, true), (a.Name, a.Value, a.Path, a.Secure, a.HttpOnly));
			Assert.InRange((a.Expires - DateTime.Now).TotalSeconds, 3590, 3601);
		}
	}
}
