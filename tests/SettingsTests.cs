/*
 * Checks that settings written to the local database are read back when the app starts again.
 * SetAll stores a server configuration, and a freshly registered Config stands in for a restart
 * that rereads the timezone and the restaurant. The second test drives SettingsVModel: the
 * restaurant picker is enabled only when more than one restaurant is available, and saving stores
 * the language, changes the request URLs and the text culture, and restarts the app once.
 */
using System;
using System.Linq;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.utils.localization;
using lanlaVo.cs.db;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.view_models.utils;
using MvvmCross.Localization;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using Xunit;

namespace lanlaVo.Tests
{
	// What is stored in the app's database and read back on the next start: the server's
	// configuration, the timezone the times are shown in, the language and restaurant (J25).
	public class SettingsTests : CoreTest
	{
		[Fact]
		public void ConfigurationSurvivesARestart_AndTimesFollowItsTimezone()
		{
			// The timezone defaults to 8 until a configuration says otherwise.
			Assert.Equal(8, OPTDateTime.Timezone);
			Mvx.Resolve<IConfigManager>().SetAll(JObject.Parse("{\"timezone\":\"5.5\",\"corporate_id\":3,\"restaurant\":{\"id\":11,\"name\":\"Harbour Grill\"}," +
				"\"confs\":{\"default_area_code\":\"853\",\"chat_enabled\":1}}"));
			// Keys nested under confs are stored under their own names, and the numeric flag 1 is
			// read back as "True".
			Assert.Equal(("3", "853", "True"), (DbHelper.GetConfigValue("corporate_id"), DbHelper.GetConfigValue("default_area_code"), DbHelper.GetConfigValue("chat_enabled")));

			Mvx.RegisterSingleton<IConfigManager>(new Config());
			// The new Config has read the stored "5.5" back as a fractional offset.
			Assert.Equal(5.5, OPTDateTime.Timezone);
			Assert.Equal(11, new GlobalSelectedRestaurant().Id);
			var shown = 1700000000L.UnixTimeStampToLocalDateTime();
			// 1700000000 is 22:13:20 UTC on 14 November 2023, and adding 5:30 gives 03:43:20 on
			// the 15th.
			Assert.Equal(new DateTimeOffset(2023, 11, 15, 3, 43, 20, TimeSpan.FromHours(5.5)), shown);
			// The same instant given in milliseconds converts to the same result.
			Assert.Equal(shown, 1700000000000L.UnixTimeStampToLocalDateTime());
			Assert.Equal(1700000000, shown.GetUnixSeconds());
			Assert.Equal(TimeSpan.FromHours(5.5), OPTDateTime.Today.Offset);
			// Today is midnight in the configured offset, not in UTC.
			Assert.Equal(TimeSpan.Zero, OPTDateTime.Today.TimeOfDay);
		}

		// The restaurant can be chosen only when there are several; saving stores the language, which
		// every later request path carries, switches the texts and restarts the app.
		[Fact]
		public void SavingStoresTheLanguageAndPicksTheRestaurant_ThenRestarts()
		{
			DbHelper.Replace(new DbFConfig(IConfigManager.AVAILABLE_RESTAURANTS, "[{\"value\":11,\"name\":\"Harbour Grill\"}]"));
			// With only one restaurant there is nothing to choose, so the picker stays disabled.
			Assert.False(ValidationTests.Open<SettingsVModel>().SelectRestaurantEnabled);
			DbHelper.Replace(new DbFConfig(IConfigManager.AVAILABLE_RESTAURANTS, "[{\"value\":11,\"name\":\"Harbour Grill\"},{\"value\":12,\"name\":\"Garden Tea House\"}]"));
			var settings = ValidationTests.Open<SettingsVModel>();
			Assert.True(settings.SelectRestaurantEnabled);
			settings.ShowRestaurantSelectionUI((list, item) => settings.SelectedRestaurant = item);
			var options = core.Last<Options>();
			Assert.Equal(new[] { "Harbour Grill", "Garden Tea House" }, options.Items.Select(i => i.Name));
			// The second item is the restaurant with value 12, which the assert after saving
			// expects.
			options.DoSelectedItem(options.Items[1]);
			options.ConfirmSelection();
			settings.SelectedDisplayLanguage = settings.DisplayLanguages.Single(l => l.ALIAS == "tc");
			settings.SaveCommand.Execute(null);
			Assert.Equal(12, Mvx.Resolve<GlobalSelectedRestaurant>().Id);
			Assert.Equal("tc", DbHelper.GetConfigValue(IConfigManager.DISPLAY_LANGUAGE));
			// The saved alias becomes part of the request path.
			Assert.EndsWith("/tc/auth/login/", Urls.getUrl(Urls.AdminLogin));
			// The alias "tc" selects the zh-HK culture for the texts.
			Assert.Equal("zh-HK", ((OPTResxTextProvider)Mvx.Resolve<IMvxTextProvider>()).CurrentLanguage.Name);
			Assert.Equal(1, core.Restarts);
		}
	}
}
