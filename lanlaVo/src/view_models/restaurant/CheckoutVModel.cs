/*
 * Backs a checkout dialog for one table check. Init records the table id, name and check id and
 * stamps the checkout time. DoCheckout then parses the subtotal and sends the checkout through
 * CheckHelper with a set of response callbacks. The start, complete and success handlers from the
 * caller are wrapped so that any missing one is skipped, and on success the view model shows a
 * toast and closes itself. Server errors go through the error handler that Init resolves, so Init
 * must run before a failed response is handled. A second small class adds a total-spent value to
 * the yes/no dialog.
 */
using MvvmCross.Core.Navigation;

namespace lanlaVo.cs.view_models.restaurant
{
	using System;
	using System.Net.Http;
	using app.opt.datetime;
	using app.opt.helpers.datetime;
	using app.opt.ui;
	using app.opt.ui.handlers;
	using app.opt.utils;
	using app.opt.view_models;
	using app.opt.view_models.messaging;
	using MvvmCross.Core.ViewModels;
	using MvvmCross.Platform;
	using Newtonsoft.Json.Linq;
	using network.utils;
	using helpers.restaurant;

	public class CheckoutVModel : BaseViewModel
	{
		public string InitTableId;
		public int InitChkId;
		public bool Dependent = false;

		private DateTimeOffset _checkout_time;

		/// <summary>
		/// The setter also raises change notices for the hour and minute texts, because both are
		/// computed from this value and store nothing of their own.
		/// </summary>
		public DateTimeOffset CheckoutTime
		{
			get{ return _checkout_time; }
			set { 
				_checkout_time = value; RaisePropertyChanged(() => CheckoutTime); 
				RaisePropertyChanged(() => CheckoutTimeHr); RaisePropertyChanged(() => CheckoutTimeMin);
			}
		}

		public String CheckoutTimeHr {
			get { return DateTimeHelper.ToString (CheckoutTime, "hh"); }
		}

		public String CheckoutTimeMin {
			get { return DateTimeHelper.ToString (CheckoutTime, "mmtt"); }
		}

		public Table SelectedTable {
			get;
			set;
		}

		public Table _selected_table;

		/// <summary>
		/// Shows "--" only while no table is set; Init always sets one.
		/// </summary>
		public String SelectedTableName {
			get { return SelectedTable == null ? "--" : SelectedTable.Name; }
		}

		public AbstractErrorHandler ErrorHandler;

		public override string GetName() { return string.Empty; }

		public string SubTotal{get;set;} = "0";

		public CheckoutVModel (IMvxNavigationService navigationService) : base (navigationService)
		{
		}

		/// <summary>
		/// Builds the selected table only from the passed id and name, so SelectedTableName shows
		/// init_table_name even if it differs from the server's record.
		/// </summary>
		public void Init (bool dependent, string init_table_id, string init_table_name, int init_table_check_id)
		{
			CheckoutTime = OPTDateTime.Now;
			this.InitTableId = init_table_id;
			this.InitChkId = init_table_check_id;
			this.Dependent = dependent;

			Table t = new Table ();
			t.Id = init_table_id;
			t.Name = init_table_name;

			SelectedTable = t;
			ErrorHandler = Mvx.Resolve<AbstractErrorHandler>();

		}

		public override void Start ()
		{
			base.Start ();
		}

		/// <summary>
		/// Any of the three handlers may be null. On success the caller's handler runs first, then
		/// the toast is shown and then the dialog closes.
		/// </summary>
		public void DoCheckout (Action<IMvxViewModel,HttpClient> start_handler, Action<IMvxViewModel,HttpClient,HttpResponseMessage> complete_handler, Action<IMvxViewModel,HttpClient,HttpResponseMessage,JObject> success_handler)
		{
			var actions = new ResponseActionables () {
				onStart = delegate(IMvxViewModel view_model, HttpClient client) {
					if(start_handler != null) start_handler(view_model, client);
				},
				onComplete = delegate(IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) {
					if(complete_handler != null) complete_handler(view_model, client, msg);
				},
				onSuccess = delegate(IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json,string str) {
					if(success_handler != null) success_handler(view_model, client, msg, json);

					// show a toast to indicate success
					IMessageDisplay md = Mvx.Resolve<IMessageDisplay> ();

					String desc = (String)json ["table_desc"];
					md.showToast (TextHelper.GetDisplayText ("msg_checkout_success", "", "", desc));
					// close this dialog
					Close(this);
				},
				onError = delegate(IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json,string str) {
					// Errors in the response JSON are loaded into the handler resolved in Init and
					// then shown; unlike success, this path does not close the dialog.
					Mvx.Resolve<IErrorCreator>().ProcessErrors(ErrorHandler, json);
					ErrorHandler.showErrors();
				}
			};

			double final_amt = 0;
			// An empty SubTotal leaves final_amt at 0 and the checkout is sent without an amount;
			// text that is not a number is shown as an error and nothing is sent.
			if (!double.TryParse (this.SubTotal, out final_amt) && !string.IsNullOrEmpty (this.SubTotal)) {
				Mvx.Resolve<IMessageDisplay> ().ShowErrorDialog (TextHelper.GetDisplayText ("msg_error"), TextHelper.GetDisplayText ("label_total_spent"));
				return;
			}
			// For example, a SubTotal of "25" parses to 25.0 and is sent with the check id from
			// Init and the current CheckoutTime.
			CheckHelper.CheckOut (this, InitChkId, CheckoutTime, final_amt, actions);
		}
	}

	/// <summary>
	/// A yes/no dialog that also carries a total spent amount.
	/// </summary>
	public class CheckoutYesNoDialogVModel : YesNoDialogVModel
	{
		public CheckoutYesNoDialogVModel (IMvxNavigationService navigationService) : base(navigationService) {
		}

		public double TotalSpent{get;set;}
	}
}
