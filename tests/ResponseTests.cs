/*
 * Each test feeds a canned reply, or a real request to the test server, through the response code
 * and records which callback fired. Done turns the three callbacks into one awaitable (kind, JSON)
 * pair. SignIn uses Send, so later requests in the same test carry the session it opens. Dialogs,
 * shown pages and closed pages are read back from core, the test double set up by CoreTest.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.view_models.auth;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using Xunit;

namespace lanlaVo.Tests
{
	// How every reply of the server is read (ResponseHandler) and sent again when the user confirms.
	public class ResponseTests : CoreTest
	{
		/// <summary>
		/// Waits until one of the callbacks in Done has fired.
		/// </summary>
		static (string, JObject) Handle(string body, HttpStatusCode status = HttpStatusCode.OK) => Reply(body, status).Wait();

		static TaskCompletionSource<(string, JObject)> Reply(string body, HttpStatusCode status = HttpStatusCode.OK)
		{
			var done = new TaskCompletionSource<(string, JObject)>();
			var response = new HttpResponseMessage(status) { Content = new StringContent(body) };
			// Nothing is called on the handler after it is built. The outcome of handling the
			// response arrives only through the callbacks made by Done.
			new ResponseHandler(RequestType.GET, null, Urls.AdminPreload, new HttpClient(), response, null, Done(done));
			return done;
		}

		[Fact]
		public void SuccessErrorAndPlainReplies_ReachTheirCallbacks()
		{
			// A success reply whose data is an object passes that object on unchanged.
			Assert.Equal("{\"a\":1}", Handle("{\"result\":\"success\",\"data\":{\"a\":1}}").Item2.ToString(Newtonsoft.Json.Formatting.None));
			// Array data is wrapped as {"list": [...]}, so callers always receive a JObject.
			Assert.Equal("{\"list\":[1,2]}", Handle("{\"result\":\"success\",\"data\":[1,2]}").Item2.ToString(Newtonsoft.Json.Formatting.None));
			// A reply with no result key is handed over whole as a success.
			Assert.Equal("{\"a\":1}", Handle("{\"a\":1}").Item2.ToString(Newtonsoft.Json.Formatting.None));
			// An empty body still counts as success, with an empty object rather than null.
			var (kind, json) = Handle("");
			Assert.Equal(("success", 0), (kind, json.Count));
			// A failing HTTP status gives error with null JSON, even when the body says success.
			Assert.Equal(("error", (JObject)null), Handle("{\"result\":\"success\"}", HttpStatusCode.InternalServerError));
			// A body that is not JSON, such as a proxy's HTML page, also gives error with null
			// JSON.
			Assert.Equal(("error", (JObject)null), Handle("<html>proxy</html>"));
			(kind, json) = Handle("{\"result\":\"error\",\"errors\":{\"lastname\":{\"count\":1,\"errors\":{\"empty\":{\"msg\":\"m\",\"type\":1}}}}}");
			// An error reply passes on its errors object, keyed by field, so forms can show each
			// message.
			Assert.Equal("error", kind);
			Assert.Equal("m", (string)json["lastname"]["errors"]["empty"]["msg"]);
		}

		[Fact]
		public void DenialShowsItsDialog_AndClosingItClosesThePage()
		{
			// A denial ends through onComplete, with no JSON, after showing one fixed dialog.
			Assert.Equal(("complete", (JObject)null), Handle("{\"result\":\"request_denied\",\"data\":{\"msg\":\"no\"}}"));
			Assert.Equal("Request denied: You do not have access to this function.", core.Dialogs.Single());
			Assert.Equal(0, core.Closed);
			// Closing the dialog closes the open page, and only then.
			core.Open.requestClose();
			Assert.Equal(1, core.Closed);
		}

		[Fact]
		public void LoginActionOpensSignIn_SelectListActionAsksAndPassesThePick()
		{
			var login = Reply("{\"result\":\"action\",\"data\":{\"require_action\":\"login\",\"msg\":\"m\"}}");
			Env.Until(() => core.Shown.Any());
			// A login action shows the sign-in page and leaves the request unfinished.
			Assert.False(login.Task.IsCompleted);
			Assert.Equal(typeof(LoginVModel), core.Shown.Single().ViewModelType);

			var reply = Reply("{\"result\":\"action\",\"data\":{\"require_action\":\"select_list\",\"title\":\"Pick\",\"v2_options\":[" +
				"{\"type\":\"cat\",\"children\":[{\"name\":\"A\",\"value\":\"1\"},{\"name\":\"B\",\"value\":\"2\"}]},{\"name\":\"C\",\"value\":\"3\"}]}}");
			// The list dialog opens asynchronously, so the test polls for it.
			Env.Until(() => core.Last<Options>() != null);
			var list = core.Last<Options>();
			Assert.Equal("Pick", list.Title);
			// Options of type "cat" contribute their children, so the two levels flatten to A, B,
			// C.
			Assert.Equal(new[] { "A", "B", "C" }, list.Items.Select(i => i.Name));
			Assert.False(reply.Task.IsCompleted);
			// Picking index 1 (B) and confirming finishes the request with B's value "2" as
			// selected_value.
			list.DoSelectedItem(list.Items[1]);
			list.ConfirmSelection();
			var (kind, data) = reply.Wait();
			Assert.Equal("success", kind);
			Assert.Equal("2", (string)data["selected_value"]);
		}

		// A warning (or a warnings_v2 list) asks first; NO ends the request, YES sends the form again
		// with confirm=1, which the server needs to book a table already booked at that time.
		[Fact]
		public void WarningAsksFirst_YesSendsAgainWithConfirm_NoEndsIt()
		{
			var form = new Dictionary<string, object>
			{
				["selected-date"] = "2031-03-03", ["selected-time"] = "12:30", ["lastname"] = "Wong", ["contact_tel"] = "61234567",
				["guest_count"] = "2", ["assign_tables"] = new List<string> { "201" },
			};
			// The count is taken first so the last assertion counts only bookings this test adds.
			int before = Env.State.Rsvns.Count;
			// Signs in, sets the answer the yes/no dialog will get, then feeds a reply whose text
			// finishes the quoted result itself.
			string Ask(string data, YesNoChoice answer)
			{
				SignIn("host", "host1234");
				core.Answer = answer;
				var done = new TaskCompletionSource<(string, JObject)>();
				var reply = new HttpResponseMessage { Content = new StringContent("{\"result\":\"" + data + "}") };
				// Each call gets its own copy of the form, so all three start from the same
				// fields.
				new ResponseHandler(RequestType.POST, null, Urls.ReservationSave, new HttpClient(), reply, new Dictionary<string, object>(form), Done(done));
				return done.Wait().Item1;
			}
			Assert.Equal("complete", Ask("warning\",\"data\":{\"msg\":\"Full. Continue?\"}", YesNoChoice.No));
			Assert.Equal(new[] { "Full. Continue? (closed)" }, core.Dialogs);
			// Answering No adds no booking.
			Assert.Equal(before, Env.State.Rsvns.Count);
			Assert.Equal("success", Ask("warning\",\"data\":{\"msg\":\"Full. Continue?\"}", YesNoChoice.Yes));
			// A warnings_v2 list inside a success reply also asks first.
			Assert.Equal("success", Ask("success\",\"data\":{\"warnings_v2\":{\"type\":\"t\",\"data\":[]}}", YesNoChoice.Yes));
			// One dialog for each of the three calls.
			Assert.Equal(3, core.Dialogs.Count);
			// Two new bookings of table 201, from the two Yes answers.
			Assert.Equal(2, Env.State.Rsvns.Skip(before).Count(x => x.Tables.Contains("201") && x.Lastname == "Wong"));
		}

		// Parameters reach the server as given: a list of numbers, and those of an absolute address, which may hold a query of its own.
		[Fact]
		public void ParametersAreSent_ListsOfNumbersAndToAbsoluteAddresses()
		{
			// A list becomes indexed keys, table[0] and table[1], followed by json=1.
			Assert.StartsWith("table[0]=201&table[1]=202&json=1", NetworkAction.getQueryString(new Dictionary<string, object> { ["table"] = new List<int> { 201, 202 } }));
			SignIn("host", "host1234");
			string guest = Urls.getUrl(Urls.AdminReservationGetGuest);
			// An absolute address is used as given.
			var (kind, data) = Send(guest, new Dictionary<string, object> { ["tel"] = "61234567" }).Wait();
			Assert.Equal(("success", "61234567"), (kind, (string)data["client_info"]["tel"]));
			(kind, data) = Send(guest + "?tel=61234567", new Dictionary<string, object> { ["area_code"] = "852" }).Wait();
			// A query already in the address is kept, and the form's parameter is added to it.
			Assert.Equal(("61234567", "852"), ((string)data["client_info"]["tel"], (string)data["client_info"]["area_code"]));
		}

		/// <summary>
		/// TrySetResult lets only the first callback to fire set the outcome; later ones are
		/// ignored.
		/// </summary>
		public static ResponseActionables Done(TaskCompletionSource<(string, JObject)> done) => new ResponseActionables
		{
			onSuccess = (vm, client, msg, json, text) => done.TrySetResult(("success", json)),
			onError = (vm, client, msg, json, text) => done.TrySetResult(("error", json)),
			onComplete = (vm, client, msg) => done.TrySetResult(("complete", null)),
		};

		/// <summary>Sends as the screens do (a new sender each time, as resolving INetworkAction gives).</summary>
		public static TaskCompletionSource<(string, JObject)> Send(string url, Dictionary<string, object> form = null, RequestType method = RequestType.GET)
		{
			var done = new TaskCompletionSource<(string, JObject)>();
			// A fresh INetworkAction is resolved on each call.
			Mvx.Resolve<INetworkAction>().execute(method, null, url, form ?? new Dictionary<string, object>(), Done(done));
			return done;
		}

		/// <summary>
		/// Fails the test at once if sign-in does not succeed.
		/// </summary>
		public static void SignIn(string user, string password) =>
			Assert.Equal("success", Send(Urls.AdminLogin, new Dictionary<string, object> { ["corporate"] = "demo", ["username"] = user, ["password"] = password }, RequestType.POST).Wait().Item1);
	}
}
