/*
 * Runs the sign-in and account jobs on the app that AppTest boots, which opens on the login
 * screen. Each job checks two things: the screen text, through See, and the replacement server's
 * shared State, such as its sessions, users and restaurants. J5 seeds an unverified user into that
 * State before signing in, and J6 reads the code the server stored for the newest session.
 */
using System.Linq;
using lanlaVo.cs.db;
using lanlaVo.cs.services.utils;
using lanlaVo.server;
using Xunit;

namespace lanlaVo.Tests
{
	// The jobs of the sign-in screen and the account: J1-J7.
	public class AuthJobTests : AppTest
	{
		[Fact]
		public void J1_SignIn()
		{
			See("== LoginActivity");
			Run("tap action_login");
			See("input_corporate EditText (Corporate code) error=\"Please enter the corporate.\"");
			// Taken just before signing in, so the check below demands exactly one new server
			// session from this sign-in.
			int sessions = Env.State.Sessions.Count;
			SignIn();
			See("== DashboardActivity");
			Assert.Equal(sessions + 1, Env.State.Sessions.Count);
		}

		[Fact]
		public void J2_ChangeServerDomain()
		{
			Run("tap action_change_domain", "answer https://east.welvevio.example/");
			Assert.Equal("https://east.welvevio.example/", DbHelper.GetConfigValue(IConfigManager.CUSTOM_URL));
			SignIn();
			See("== DashboardActivity");
		}

		[Fact]
		public void J3_ForgotPassword()
		{
			Run("tap action_forget_password", "type input_username host", "tap action_submit");
			See("A message to reset your password has been sent to host.");
		}

		[Fact]
		public void J4_SignUpARestaurant()
		{
			Run("tap action_sign_up", "type input_firstname Ada", "type input_lastname Lee", "type input_contact_phone 61112222",
				"type input_email ada.j4@example.com", "type input_email_confirm ada.j4@example.com", "tap first_next_btn",
				"type input_restaurant_name Ada's", "tap second_next_btn", "type input_username ada.j4@example.com",
				"type input_password secret1", "type input_confirm_password secret1", "tap input_agree", "tap action_submit");
			See("== VerifySmsActivity");
			See("Enter the verification code sent to ada.j4@example.com");
			Assert.Contains(Env.State.Restaurants, r => r.Name == "Ada's");
		}

		// An account signed up but not verified is sent to the code screen when it signs in.
		[Fact]
		public void J5_VerifySignUpBySms()
		{
			// Active is false, so sign-in leads to the code screen. The digits typed below, 4, 3,
			// 2 and 1, spell this user's Code. The lock matches the one Book takes on the shared
			// State.
			var user = new User { Id = 90, Corporate = "free", Username = "bo.j5", Password = "secret1", Restaurants = { 11 }, Active = false, Code = "4321" };
			lock (Env.State)
				Env.State.Users.Add(user);
			SignIn("bo.j5", "secret1", "free");
			See("== VerifySmsActivity");
			Run("type input_code1 4", "type input_code2 3", "type input_code3 2", "type input_code4 1", "tap action_submit");
			See("action_login Button");
			Assert.True(user.Active);
		}

		[Fact]
		public void J6_WhitelistTheDevice()
		{
			SignIn("frontdesk", "front1234");
			Run("type input_phone 93456789", "tap action_submit");
			// The newest session holds the code to type, one character per box, so it needs at
			// least four characters.
			var code = Env.State.Sessions.Last().Code;
			Run("type input_code1 " + code[0], "type input_code2 " + code[1], "type input_code3 " + code[2], "type input_code4 " + code[3], "tap action_submit");
			See("== DashboardActivity");
			Assert.False(Env.State.Sessions.Last().Pending);
		}

		[Fact]
		public void J7_LogOut()
		{
			SignIn();
			// Counted after sign-in, so logging out must remove exactly one session.
			int sessions = Env.State.Sessions.Count;
			Run("menu Log out");
			Assert.Equal(sessions - 1, Env.State.Sessions.Count);
			See("== LoginActivity");
		}
	}
}
