/*
 * The tests drive view models directly, or load them through MvvmCross as navigation would. They
 * then check the enabled flags, ranges and dialogs each screen applies around sending. The sign-up
 * and domain tests also reach the test server and check the saved state afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.db;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.view_models.auth;
using lanlaVo.cs.view_models.promotion;
using lanlaVo.cs.view_models.reservation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Xunit;

namespace lanlaVo.Tests
{
	// The checks the screens make before and after they send (J2, J4, J5, J12, J23).
	public class ValidationTests : CoreTest
	{
		/// <summary>
		/// Loading through IMvxViewModelLoader passes the bundle to the view model as its
		/// navigation parameters, the way a screen is opened.
		/// </summary>
		public static T Open<T>(IDictionary<string, string> bundle = null) where T : IMvxViewModel =>
			(T)Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(typeof(T), new MvxBundle(bundle), null), null);

		// Next stays dimmed until the page's fields are filled; submit needs both passwords and the
		// agreement, not equal ones; Next copies the e-mail to the username; the server's first error
		// picks the page shown; a good form is saved and its SMS code then verifies the account.
		[Fact]
		public void SignUpGatesEachPage_ShowsThePageOfTheFirstError_ThenVerifiesFourDigits()
		{
			var form = new SignUpVModel(null);
			// The pages are taken in display order, so pages[0], [1] and [2] are the first, second
			// and third steps.
			var pages = form.PageOrders.Select(id => form.PagesVModel[id]).ToArray();
			IMvxPagedViewModel shown = null;
			// Records the page that Next navigates to instead of showing it.
			form.ForwardPageNavigator = page => shown = page;
			pages[0].Firstname = "Ada";
			pages[0].Lastname = "Lee";
			pages[0].ContactPhone = "61234567";
			pages[0].Email = "ada@example.com";
			// Next stays disabled until the confirmation e-mail is filled.
			Assert.False(pages[0].EnabledFirstNextBtn);
			pages[0].EmailConfirm = "ada@example.com";
			Assert.True(pages[0].EnabledFirstNextBtn);
			pages[0].NextCommand.Execute(null);
			Assert.Same(pages[1], shown);
			// Next copies the e-mail into the third page's username.
			Assert.Equal("ada@example.com", pages[2].Username);
			Assert.False(pages[1].EnabledSecondNextBtn);
			pages[1].RestaurantName = "Ada's";
			Assert.True(pages[1].EnabledSecondNextBtn);
			pages[2].Password = "secret1";
			pages[2].ConfirmPassword = "secret2";
			// Differing passwords do not disable submit; only the missing agreement does.
			Assert.False(pages[2].SubmitActionEnabled);
			pages[2].IsAgree = true;
			Assert.True(pages[2].SubmitActionEnabled);

			var done = new System.Threading.Tasks.TaskCompletionSource<bool>();
			// Either action finishes the wait: true for success, false for a scroll to an error.
			form.AutoScrollToErrorAction = () => done.TrySetResult(false);
			form.SuccessAction = () => done.TrySetResult(true);
			pages[2].SubmitCommand.Execute(null);
			Assert.False(done.Wait());
			// The server's password error picks page index 2.
			Assert.Equal(2, form.ScrollToPage);
			Assert.Equal("An error occurred.: The passwords differ.", core.Dialogs.Single());

			done = new System.Threading.Tasks.TaskCompletionSource<bool>();
			pages[2].ConfirmPassword = "secret1";
			pages[2].SubmitCommand.Execute(null);
			Assert.True(done.Wait());
			var user = Env.State.Users.Single(u => u.Username == "ada@example.com");

			var verify = Open<VerifySmsVModel>(new Dictionary<string, string> { ["username"] = user.Username });
			// The user's code, read from the server state, is split into its four digits.
			var code = user.Code.Select(c => c.ToString()).ToArray();
			verify.Code1 = code[0];
			verify.Code2 = code[1];
			verify.Code3 = code[2];
			// Submit stays off until all four digits are entered.
			Assert.False(verify.SubmitEnable);
			verify.Code4 = code[3];
			Assert.True(verify.SubmitEnable);
			verify.SendVCode.Execute(null);
			// The verification finishes asynchronously; the second step appearing marks its end.
			Env.Until(() => verify.Step2Visible);
			Assert.True(user.Active);
		}

		[Fact]
		public void CoverCountsNeverGoBelowZero_AndTheCheckerCanRefuse()
		{
			// The cover starts at 1.
			var cover = new EditCoverVModel(null);
			cover.Init("guest_count", 1);
			cover.MinusCover.Execute(null);
			cover.MinusCover.Execute(null);
			// A second minus leaves the cover at 0, not -1.
			Assert.Equal(0, (int)cover.Value);
			cover.AddCover.Execute(null);
			// A checker that refuses Add blocks the next add, so the value stays at 1.
			cover.Checker = (vm, op) => op != EditCoverVModel.Operator.Add;
			cover.AddCover.Execute(null);
			Assert.Equal(1, (int)cover.Value);
		}

		// Each promotion step refuses Next on its own range: start from today, end not before start,
		// both times, covers above 0, offer from 1 to 100.
		[Fact]
		public void PromotionStepsRefuseOutOfRangeValues()
		{
			var edit = new EditBenefitVModel(null);
			bool Refused(AbEditBenefitStep step)
			{
				// ViewAppeared runs the step's check; HasError reports the result.
				step.ViewAppeared();
				return step.HasError;
			}
			// Yesterday is before today, so the start date is refused.
			edit.StartDate = OPTDateTime.Today.AddDays(-1);
			Assert.True(Refused(edit.Items[0]));
			edit.StartDate = OPTDateTime.Today.AddDays(2);
			edit.EndDate = OPTDateTime.Today.AddDays(1);
			Assert.True(Refused(edit.Items[0]));
			// An open end date is accepted.
			edit.EndDate = null;
			Assert.False(Refused(edit.Items[0]));
			// An end time without a start time is refused.
			edit.EndTime = OPTDateTime.Today;
			Assert.True(Refused(edit.Items[1]));
			edit.StartTime = OPTDateTime.Today;
			Assert.False(Refused(edit.Items[1]));
			// Covers not yet set are refused.
			Assert.True(Refused(edit.Items[2]));
			edit.Covers = 1;
			Assert.False(Refused(edit.Items[2]));
			Assert.True(Refused(edit.Items[3]));
			// 101 is above the 1-to-100 range and is refused; 100 is accepted.
			edit.OfferValue = 101;
			Assert.True(Refused(edit.Items[3]));
			edit.OfferValue = 100;
			Assert.False(Refused(edit.Items[3]));
		}

		// The prompt starts from the saved address; only https://<name>.welvevio.example/ is kept.
		[Fact]
		public void ChangeDomainKeepsOnlyTheServersPattern()
		{
			var login = Open<LoginVModel>();
			core.Prompt = "https://east.welvevio.example/";
			login.ChangeDomain.Execute(null);
			// An address matching the pattern becomes the live prefix.
			Assert.Equal("https://east.welvevio.example/", Urls.PREFIX);
			core.Prompt = "https://east.other.example/";
			login.ChangeDomain.Execute(null);
			core.Prompt = "http://east.welvevio.example/";
			login.ChangeDomain.Execute(null);
			// Each prompt opens with the address saved before it: the built-in default first, then
			// the accepted one twice, because both later entries were refused.
			Assert.Equal(new[] { Urls._PREFIX_ENTERPRISE, "https://east.welvevio.example/", "https://east.welvevio.example/" }, core.Dialogs);
			Assert.Equal("https://east.welvevio.example/", DbHelper.GetConfigValue(IConfigManager.CUSTOM_URL));
		}
	}
}
