/*
 * Drives the promotions and settings screens against the server's State. Offer adds an offer
 * straight into that State, dated tomorrow in the restaurant's time, before the app lists or
 * approves it. Approval and restaurant switching sign in as manager and make a pick from the
 * options list before reaching the menu.
 */
using System;
using System.Linq;
using lanlaVo.cs.db;
using lanlaVo.cs.services.utils;
using lanlaVo.server;
using Xunit;

namespace lanlaVo.Tests
{
	// The offers (J22-J24, reached by the menu's promotions entry) and the settings (J25).
	public class OfferJobTests : AppTest
	{
		static Benefit Offer(int percent)
		{
			lock (Env.State)
			{
				var b = new Benefit { Id = Env.State.Benefits.Count + 1, Rid = 11, From = Env.State.Local(Env.State.Now).Date.AddDays(1), TimeFrom = 14400, TimeTo = 25200, Covers = 10, Value = percent, Status = 2 };
				Env.State.Benefits.Add(b);
				return b;
			}
		}

		[Fact]
		public void J22_ListOffers()
		{
			Offer(37);
			SignIn();
			Run("menu Promotions");
			// Row throws when no listed row holds the text, so this line is the assertion.
			Row("37%");
		}

		[Fact]
		public void J23_CreateAnOffer()
		{
			SignIn();
			int before = Env.State.Benefits.Count;
			Run("menu Promotions", "tap action_add", "tap action_next");
			// With no time range chosen yet, Next stays disabled.
			See("action_next Button \"Next\" disabled");
			Run("tap time_from", "time 12:00", "tap time_to", "time 15:00", "tap action_next", "type count 10", "tap action_next",
				"type count 23", "tap action_next");
			See("action_next Button \"Submit for approval\"");
			Run("tap action_next");
			See("== BenefitListActivity");
			// Single fails unless this job added exactly one offer.
			var b = Env.State.Benefits.Skip(before).Single();
			// The status is the 2 that Offer also gives; J24's approval turns it into 1.
			Assert.Equal((10, 23d, 2), (b.Covers, b.Value, b.Status));
		}

		[Fact]
		public void J24_ApproveAnOffer()
		{
			var b = Offer(41);
			SignIn("manager", "welcome1");
			Run("pick options_recycler_view 0", "tap action_confirm", "menu Promotions");
			// Row reads the screen shown before this Run starts, so the row index comes from the
			// promotions list. Approve is tapped twice, and the manager's password answers the
			// prompt.
			Run("tap listview " + Row("41%"), "tap action_approve", "tap action_approve", "answer welcome1");
			See("toast: The offer is published.");
			Assert.Equal(1, b.Status);
			Run("back", "menu Promotions");
			See("\"41%\"\n    status_img MvxImageView vtext_published");
		}

		[Fact]
		public void J25_SettingsLanguage()
		{
			SignIn();
			Run("menu Settings", "pick language_selection_spinner 1", "tap action_save");
			// Picking entry 1 stores "tc", and the dashboard title comes back in that language
			// after saving.
			See("== DashboardActivity \"概覽\"");
			Assert.Equal("tc", DbHelper.GetConfigValue(IConfigManager.DISPLAY_LANGUAGE));
		}

		[Fact]
		public void Settings_SwitchRestaurant()
		{
			SignIn("manager", "welcome1");
			Run("pick options_recycler_view 0", "tap action_confirm", "menu Settings", "tap selected_restaurant_name");
			Run("pick options_recycler_view 1", "tap action_confirm");
			See("selected_restaurant_name TextView \"Garden Tea House\"");
			Run("tap action_save");
			See("== DashboardActivity");
			// Saving moves the newest session to the restaurant picked at row 1, id 12.
			Assert.Equal(12, Env.State.Sessions.Last().Rid);
		}
	}
}
