/*
 * Checks which actions the reservation view offers from the status and from how far the reserved
 * time lies from now. Offers builds reservation JSON with that status and a time hoursFromNow
 * away, opens ReservationViewVModel with it as rsvn_data and joins the enabled actions in a fixed
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.view_models.reservation;
using Xunit;

namespace lanlaVo.Tests
{
	// What a reservation offers (J13-J15, J19, J20): from its status (tens the booking, units the
	// arrival) and how far its time is from now.
	public class ReservationTests : CoreTest
	{
		static string Offers(int status, double hoursFromNow)
		{
			long at = DateTimeOffset.UtcNow.AddHours(hoursFromNow).GetUnixSeconds();
			var json = "{\"id\":1,\"status\":" + status + ",\"reserved_time\":" + at + ",\"guest_count\":2,\"lastname\":\"Wong\"}";
			var view = ValidationTests.Open<ReservationViewVModel>(new Dictionary<string, string> { ["rsvn_data"] = json });
			var offers = new[] { (view.CanEdit, "edit"), (view.CanConfirm, "confirm"), (view.CanCancel, "cancel"), (view.CanCheckin, "checkin"), (view.CanCheckOut, "checkout") };
			return string.Join(",", offers.Where(o => o.Item1).Select(o => o.Item2));
		}

		[Fact]
		public void ActionsFollowTheStatusAndTheSixHourCheckinWindow()
		{
			Assert.Equal("edit,confirm,cancel,checkin", Offers(20, 1));
			// Seven hours ahead lies outside the six-hour window, so checkin drops out while edit,
			// confirm and cancel remain.
			Assert.Equal("edit,confirm,cancel", Offers(20, 7));
			Assert.Equal("edit,cancel,checkin", Offers(30, -1));
			// Status 27 after arrival allows only checkout.
			Assert.Equal("checkout", Offers(27, -1));
			Assert.Equal("", Offers(21, -1));
			Assert.Equal("", Offers(50, 1));
			Assert.Equal("edit", Offers(80, 1));
		}
	}
}
