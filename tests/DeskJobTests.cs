/*
 * Each test drives the booted app through phone commands: it signs in, taps and types on screens,
 * and reads the text of the screen it ends on. It then checks what the replacement server recorded
 * in Env.State, so every job is checked both on screen and in stored data.
 */
using System.Linq;
using Xunit;

namespace lanlaVo.Tests
{
	// Making a reservation (J12), a table checked in and out from the table status (J18), checking one in (J19), the caller info an incoming call opens, and a push token refreshed.
	public class DeskJobTests : AppTest
	{
		[Fact]
		public void J12_MakeAReservation()
		{
			SignIn();
			// The count taken before the job lets Skip(before).Single() pick out the new booking,
			// and it fails unless exactly one was added.
			int before = Env.State.Rsvns.Count;
			Run("tap action_add", "tap date_selector_wrapper", "date " + Env.State.Day(Tomorrow(12)), "tap period_items 4",
				"tap time_selector_wrapper", "tap period_items:1 2", "tap time_selector_wrapper", "tap period_items 4", "pick spinner 1",
				"type input_lastname MakeJ12", "type input_phone 91234567", "tap selected_table_info", "tap listview 1", "tap action_reserve");
			See("== ReservationCheckActivity");
			// The first action_reserve only opens the check screen; this second tap is what makes
			// the booking.
			Run("tap action_reserve");
			See("lastname_val TextView \"Ms. MakeJ12\"");
			See("arrival_time_val TextView \"12:30 PM\"");
			var x = Env.State.Rsvns.Skip(before).Single();
			// For example, a noon date plus the 1800-second step is the 12:30 PM arrival seen on
			// screen, and salutation 2 is what shows as "Ms.".
			Assert.Equal((Tomorrow(12) + 1800, 2, "91234567", "102"), (x.Time, x.Salutation, x.Tel, x.Tables.Single()));
		}

		[Fact]
		public void J18_TableStatus()
		{
			SignIn();
			Run("menu Table status");
			int row = Row("\"T2\"");
			// A single plus tap has to end at 3 guests, which the assert on check.Guests below
			// relies on.
			Run("tap listview " + row, "tap action_checkin", "tap guest_count_wrapper/action_plus", "type input_lastname SeatJ18", "tap action_checkin");
			See("toast: Checked in.");
			See("#" + row + " table_item_wrapper LinearLayout bg=#FFDF4949");
			See("action_checkin Button \"Check in\" dimmed");
			// "12.5.0" does not parse as an amount, so checkout must stop with a message; the next
			// step dismisses it and enters 120.
			Run("tap action_checkout", "type input_total_spent 12.5.0", "tap action_checkout");
			See("msg_val TextView \"Total spent\"");
			Run("tap action_ok", "type input_total_spent 120", "tap action_checkout");
			See("toast: T2 checked out.");
			See("action_checkout Button \"Check out\" dimmed");
			var check = Env.State.Checks.Single(c => c.Lastname == "SeatJ18");
			Assert.Equal(("202", 3, 30, 120.0), (check.Tables.Single(), check.Guests, check.Status, check.Total));
		}

		[Fact]
		public void J19_CheckIn()
		{
			// The booking is put on the server before sign-in, so it is already in the reservation
			// list when the list is opened.
			var x = Book("InJ19");
			SignIn();
			Run("menu Reservation list");
			Run("tap listview " + Row("Mr. InJ19"), "tap action_checkin", "tap selected_table_info", "tap listview 2", "tap action_checkin");
			See("toast: Checked in.");
			var check = Env.State.Checks.Single(c => c.RsvnId == x.Id);
			// Check-in must move the booking to status 27 and link it to the new check through
			// CheckId.
			Assert.Equal(("103", 27, check.Id), (check.Tables.Single(), x.Status, x.CheckId));
		}

		[Fact]
		public void Call_ShowsTheCallersHistory()
		{
			// The first booking is a day old with status 28, and the second is tomorrow and shares
			// its number, so the caller dialog has both history and an upcoming code to show.
			var x = Book("CallerJ21", 28, Env.State.Now - 86400);
			var next = Book("CallerJ21", 20, Tomorrow(19));
			next.Tel = x.Tel;
			SignIn();
			Run("call " + x.Tel);
			See("-- dialog");
			See("\"Mr. CallerJ21 \"\n      - TextView \"" + x.Tel + "\"\n      - TextView \"1\"\n      - TextView \"1\"\n      - TextView \"1\"\n      - TextView \"0\"");
			See(next.Code);
		}

		[Fact]
		public void Push_RefreshedTokenIsSentToTheServer()
		{
			SignIn();
			Firebase.Iid.FirebaseInstanceId.Instance.Refresh("push-token-1");
			Firebase.Iid.FirebaseInstanceId.Instance.Refresh("push-token-2");
			// The empty command only lets the app settle, so that the refreshed token can reach
			// the server before it is read; only the latest token of the two is checked.
			Run("");
			Assert.Contains("push-token-2", Env.State.Users.Single(u => u.Username == "host").Tokens.Values);
			// Leaving every screen checks that a refreshed token is still sent when no screen is
			// open.
			Run("back", "tap action_pos");
			See("== (no screen)");
			Firebase.Iid.FirebaseInstanceId.Instance.Refresh("push-token-3");
			Run("");
			Assert.Contains("push-token-3", Env.State.Users.Single(u => u.Username == "host").Tokens.Values);
		}
	}
}
