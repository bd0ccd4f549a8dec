/*
 * Runs the reservation jobs end to end by driving the app with scripted commands and checking the
 * rendered screen text, toasts and the simulated server state. Each test first books reservations
 * through Book, which can take a status and a time, usually before SignIn so that the data is
 * there when the app loads. It then issues commands such as menu, tap, type and answer through Run
 * and asserts on Screen or Env.State. Rows are found with Row, and its result is the position
 * passed to "tap listview". Count reads numbers off the dashboard.
 */
using System.Linq;
using lanlaVo.cs.db;
using lanlaVo.cs.services.utils;
using lanlaVo.server;
using Xunit;

namespace lanlaVo.Tests
{
	// The reservation jobs: J8-J11, J13-J15, J17, J20, and a tapped notification.
	public class ReservationJobTests : AppTest
	{
		/// <summary>
		/// Picks the single screen line that holds the id followed by a space, takes the text
		/// inside its first pair of quotes and parses the first word of it. A line ending in "12
		/// records" gives 12. Single throws if no line or more than one line matches.
		/// </summary>
		int Count(string id) => int.Parse(Screen.Split('\n').Single(l => l.Contains(id + " ")).Split('"')[1].Split(' ')[0]);

		[Fact]
		public void J8_DashboardStatistics()
		{
			SignIn();
			// The totals are read before booking, so the checks compare differences and do not
			// depend on reservations made by other tests.
			int records = Count("value_total_rsvns_count"), guests = Count("value_total_rsvns_guests_count");
			Book("StatJ8");
			// The dashboard does not update itself after a booking, so it has to be refreshed
			// before it is read again.
			Run("tap menu_refresh");
			Assert.Equal(records + 1, Count("value_total_rsvns_count"));
			// The +2 relies on Book giving a party of two guests by default.
			Assert.Equal(guests + 2, Count("value_total_rsvns_guests_count"));
		}

		[Fact]
		public void J9_TentativeRequestAlert()
		{
			// Status 80 is the tentative request that the sign-in alert reports, so it has to be
			// booked before signing in.
			Book("AlertJ9", 80);
			SignIn();
			See("New tentative reservation from Mr. ");
		}

		[Fact]
		public void J10_BrowseReservations_CancelledOnlyWhenAsked()
		{
			Book("ListJ10");
			// Status 50 is the cancelled state, as J15 asserts after a cancel.
			Book("GoneJ10", 50);
			SignIn();
			Run("menu Reservation list");
			Row("Mr. ListJ10");
			Assert.DoesNotContain("GoneJ10", Screen);
			Run("tap menu_display_cancelled");
			Row("Mr. GoneJ10");
			// The cancelled toggle is stored as config value "1", so it persists beyond this
			// screen.
			Assert.Equal("1", DbHelper.GetConfigValue(IConfigManager.DISPLAY_CANCELLED_RSVNS));
			// A keyword searched from a day's tab opens the search tab.
			Run("tap global_search", "type search_src_text ListJ10", "submit search_src_text");
			// Submitting the keyword from a day's tab switches the list to the search tab, which
			// shows the keyword.
			See("#3 - TextView \"ListJ10\"");
			Row("Mr. ListJ10");
		}

		[Fact]
		public void J11_PrintAndExportTheList()
		{
			SignIn();
			Run("menu Reservation list", "tap menu_print");
			// The regex allows any prefix before the language and list suffix of the file name.
			Assert.Matches(@"log: printed: .*_en_reservation\.pdf", Screen);
			Run("tap menu_export");
			Assert.Matches(@"log: intent to another app: android\.intent\.action\.EDIT .*_en_reservation\.xlsx", Screen);
		}

		[Fact]
		public void J13_ViewAReservation()
		{
			var x = Book("ViewJ13");
			SignIn();
			Run("menu Reservation list");
			Run("tap listview " + Row("Mr. ViewJ13"), "tap action_view");
			See("== ReservationViewActivity");
			See("confirm_code_val TextView \"" + x.Code + "\"");
			See("lastname_val TextView \"Mr. ViewJ13\"");
		}

		[Fact]
		public void J14_ConfirmAReservation()
		{
			var x = Book("ConfirmJ14");
			SignIn();
			Run("menu Reservation list");
			Run("tap listview " + Row("Mr. ConfirmJ14"), "tap action_confirm", "answer action_pos");
			See("toast: The reservation is confirmed.");
			// Status 30 is the confirmed state.
			Assert.Equal(30, x.Status);
		}

		[Fact]
		public void J15_CancelAReservation()
		{
			var x = Book("CancelJ15");
			SignIn();
			Run("menu Reservation list");
			Run("tap listview " + Row("Mr. CancelJ15"), "tap action_cancel", "answer action_pos");
			See("toast: The reservation is cancelled.");
			Assert.DoesNotContain("CancelJ15", Screen);
			Assert.Equal(50, x.Status);
		}

		[Fact]
		public void J17_ApproveAReservationRequest()
		{
			// A request booked for tomorrow evening stays in the future, so the enquiry list still
			// shows it.
			var x = Book("RequestJ17", 80, Tomorrow(19));
			SignIn();
			Run("menu Reservation enquiry");
			Run("tap listview " + Row("Mr. RequestJ17"), "tap action_approve");
			See("The tentative reservation has been approved.");
			// Reads the status back from the server state by id rather than from the booking
			// object.
			Assert.Equal(20, Env.State.Rsvns.Single(y => y.Id == x.Id).Status);
		}

		[Fact]
		public void J20_CheckOut()
		{
			var x = Book("OutJ20", 27);
			// The state is locked because the server side reads and writes it as well. The check's
			// id is its count plus one, and it is stored on x so that the total can be found
			// later.
			lock (Env.State)
				Env.State.Checks.Add(new Check { Id = x.CheckId = Env.State.Checks.Count + 1, Rid = 11, RsvnId = x.Id, Guests = 2, Tables = { "104" }, In = x.Time });
			SignIn();
			Run("menu Reservation list");
			Run("tap listview " + Row("Mr. OutJ20"), "tap action_checkout", "type input_total_spent 420", "answer action_pos");
			// The double space in the toast text is kept exactly as the app renders it.
			See("toast: Mr. OutJ20  checked out.");
			Assert.Equal(28, x.Status);
			Assert.Equal(420, Env.State.Checks.Single(c => c.Id == x.CheckId).Total);
		}

		[Fact]
		public void PushNotification_OpensTheRequest()
		{
			var x = Book("PushJ", 80, Tomorrow(19));
			SignIn();
			// Simulates a tapped push about a new tentative request. It should open the booking
			// form filled with that reservation.
			Run("notify tom_type=tom_lite_notification tom_action=new_rsvn_tentative reservation_id=" + x.Id);
			See("== MakeReservationActivity");
			See("input_lastname EditText \"PushJ\"");
		}
	}
}
