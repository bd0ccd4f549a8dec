/*
 * View model for the reservation list: it holds the keyword, selected period and
 * cancelled-reservation toggle, and pushes each change to subviews through the RefreshFilter
 * delegate and the OnFilterRefresh event. The toggle is stored as a config row and read back in
 * the constructor. Export builds a server URL from dates, the chosen restaurant, period and
 * filters, sets the PDF or Excel file name as it does so, and downloads the file with the stored
 * session cookies. IsGettingFile is true from the start of a download until it completes, is
 * cancelled or fails.
 */
using System;
using lanlaVo.cs.view_models.restaurant;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using lanlaVo.cs.app.opt.view_models;
using MvvmCross.Platform;
using lanlaVo.cs.db;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.services.restaurant;
using System.Collections.Generic;
using lanlaVo.cs.app.opt.helpers.datetime;
using System.Net;
using lanlaVo.cs.network.cookie;
using lanlaVo.cs.app.opt.utils;

using Plugin.DownloadManager.Abstractions;
using Plugin.DownloadManager;
using System.Linq;

namespace lanlaVo.cs.view_models.reservation
{
	public class ReservationListVModel : BaseViewModel
	{

		/// <summary>
		/// Raised with this view model as both sender and argument whenever the keyword, period or
		/// cancelled toggle changes.
		/// </summary>
		public event EventHandler<ReservationListVModel> OnFilterRefresh;
		public Action<Object, IDownloadFile> ProcessExportedFile;
		public Action<Object, IDownloadFile> ProcessExportedExcelFile;
		public Action<Period> RefreshFilter;
		public string Keyword {
			get {
				return this._keyword;
			}
			set {
				this._keyword = value;
				this.RaisePropertyChanged(() => Keyword);

				// The event fires on every assignment, even when the new keyword equals the old
				// one.
				if (this.OnFilterRefresh != null) {
					this.OnFilterRefresh.Invoke(this, this);
				}
			}
		}
		private string _keyword = "";

		public string PdfFilename = "tmp.pdf";
		public string ExcelFilename = "tmp.xlsx";
		Period _selected_period;

		public Period SelectedPeriod {
			get {
				return this._selected_period;
			}
			set {
				this._selected_period = value;

				// pass down to reservation subview vm
				if (this.RefreshFilter != null) {
					// Subscribers are told of the new period even if it is the same object, which
					// lets callers force a refresh by re-assigning it.
					this.RefreshFilter(this._selected_period);
				}

				// refresh filter subview vm
				if (this.OnFilterRefresh != null) {
					this.OnFilterRefresh.Invoke(this, this);
				}
			}
		}

		bool _is_getting_file;
		public bool IsGettingFile
        {
			get
            {
				return this._is_getting_file;
            }
			private set
			{
				this._is_getting_file = value;
				RaisePropertyChanged(() => IsGettingFile);
			}
        }

		public bool DisplayCalcelledRsvns
		{
			get
			{
				return this.display_cancelled_rsvns;
			}
			set
            {
				var old_val = this.display_cancelled_rsvns;
				this.display_cancelled_rsvns = value;
				var conf_mgr = MvvmCross.Platform.Mvx.Resolve<lanlaVo.cs.services.utils.IConfigManager>();
				// Stored as "1" or "0" on every set, before the change check, so the saved value
				// always matches the property.
				DbHelper.Replace(new DbFConfig("_display_cxl_rsvns", display_cancelled_rsvns ? "1" : "0"));
				RaisePropertyChanged(() => DisplayCalcelledRsvns);

				if (old_val != this.display_cancelled_rsvns)
                {
					// Re-assigning the period to itself runs both refresh paths in its setter so
					// the list reloads with or without cancelled entries.
					this.SelectedPeriod = this.SelectedPeriod;
                }
			}

		}

		public ReservationListVModel(IMvxNavigationService navigationService) : base(navigationService)
		{
			// A missing or empty config value means off; any stored value other than "0" turns the
			// display on.
			var val = DbHelper.GetConfigValue("_display_cxl_rsvns") ?? "0";
			if (string.IsNullOrEmpty(val))
            {
				val = "0";
            }
			this.DisplayCalcelledRsvns = !val.Equals("0");
		}

		bool display_cancelled_rsvns;

		public void SelectPeriod(Period period)
		{
			this.SelectedPeriod = period;
		}

		List<lanlaVo.cs.view_models.restaurant.Period> _periods_with_all_label;
		public List<lanlaVo.cs.view_models.restaurant.Period> PeriodsWithAllOption
        {
            get
            {
				// Built once and cached, so later changes from the period service are not picked
				// up by this list.
				if (this._periods_with_all_label == null)
				{
					var service = Mvx.Resolve<lanlaVo.cs.services.restaurant.IPeriodService>();
					var of_restaurant = service.GetAllPeriods();
					this._periods_with_all_label = new List<lanlaVo.cs.view_models.restaurant.Period>();
					this._periods_with_all_label.AddRange(of_restaurant);

					// Id 0 marks the leading "all" entry, ahead of the restaurant's own periods.
					var all_period = new lanlaVo.cs.view_models.restaurant.Period()
					{
						Id = 0,
						Name = TextHelper.GetDisplayText("label_all", "", "", new object[0])
					};
					this._periods_with_all_label.Insert(0, all_period);

				}
				return this._periods_with_all_label;
			}
        }

		public override string GetName()
		{
			return "reservation_list";
		}

		protected override void InitFromBundle(IMvxBundle parameters)
		{
			base.InitFromBundle(parameters);
		}

		public override void Start()
		{
			base.Start();
		}

		public List<lanlaVo.cs.view_models.restaurant.Period> Periods
		{
			get
			{
				// Unlike PeriodsWithAllOption, this asks the service again on every read.
				var service = Mvx.Resolve<lanlaVo.cs.services.restaurant.IPeriodService>();
				var of_restaurant = service.GetAllPeriods();
				return of_restaurant;
			}
		}

		public void ToggleCancelDisplay()
        {
			this.DisplayCalcelledRsvns = !this.DisplayCalcelledRsvns;
		}

		string GetExportUrl(string base_url, string start, string end = "", Period period = null, List<string> filters = null)
		{
			string store_id = start;

			// With no end given, the export covers the single start value.
			if (string.IsNullOrEmpty(end))
			{
				end = store_id;
			}
			string locale = Urls.getLocale();

			string view_type = "reservation";

			var pdf_fn = new List<string>()
			{
				store_id,
				end, locale, view_type
			};

			// Distinct drops the repeated value when start and end match: start "s" and empty end
			// give "s_<locale>_reservation.pdf" rather than "s_s_<locale>_reservation.pdf".
			this.PdfFilename = string.Join("_", pdf_fn.Distinct()) + ".pdf";
			this.ExcelFilename = string.Join("_", pdf_fn.Distinct()) + ".xlsx";

			var periods = new List<string>();
			if(period != null) {
                periods.Add(Convert.ToString(period.Id));
            }

			var gravity = Mvx.Resolve<GlobalSelectedRestaurant>();
			string url = Urls.getUrl(base_url);
			var parameters = new Dictionary<string, object> {
				{"rid", Convert.ToString(gravity.Id) },
				{"start", store_id},
				{"end", end},
				{"lang", locale },
				{"view",  view_type},
				{"period", periods },
				{"pdf", "true" },
			};

			if(filters == null) {
				filters = new List<string>();
			}

			if (period != null)
			{
				int from = period.TimeFromTs;
				int to = period.TimeToTs;

				// A period that ends before it starts runs past midnight, so the end is moved into
				// the next day: from 79200 and to 7200 give to = 7200 + DAY_SECONDS.
				if (to < from)
				{
					to += DateTimeHelper.DAY_SECONDS;
				}

				// The time range is appended to the list the caller passed in, if there was one.
				filters.Add($"t|{from}-{to}");
			}

			// The "ft" parameter is sent only when at least one filter is present.
			if (filters.Count > 0)
			{
				parameters["ft"] = filters;
			}

			string url_query = services.utils.NetworkAction.getQueryString(parameters);
			return url + "?" + url_query;
		}

		public void ExportPdf(string start, string end = "", Period period = null, List<string> filters = null)
		{
			string url = GetExportUrl("admin/reservation/toPDF/", start, end, period, filters);

			// The session cookies are joined into one Cookie header, as "a=1; b=2", so the
			// download request uses the same session as the app.
			var cookies = CookieStore.getCookies();
			var arr = new List<string>();
			foreach (System.Net.Cookie cookie in cookies)
			{
				arr.Add(String.Format("{0}={1}", cookie.Name, cookie.Value));
			}
			var dm = CrossDownloadManager.Current;
			var file = dm.CreateDownloadFile(url, new Dictionary<string, string> {
				{ "Cookie", string.Join("; ", arr.ToArray()) },
				{ "filename", PdfFilename },
			});

			file.PropertyChanged += (sender, args) =>
			{
				// Only status changes matter; the callback runs before the flag is cleared, so
				// IsGettingFile is still true while the file is handled.
				if (args.PropertyName.Equals("Status"))
				{
					if (file.Status == DownloadFileStatus.COMPLETED)
					{
						this.ProcessExportedFile?.Invoke(sender, file);
					}
					switch (file.Status)
                    {
						case DownloadFileStatus.COMPLETED:
						case DownloadFileStatus.CANCELED:
						case DownloadFileStatus.FAILED:
							this.IsGettingFile = false;
							break;
                    }

					
				}
			};

			// Set before Start so the busy state is shown before any status change can clear it.
			this.IsGettingFile = true;

			dm.Start(file, true);
		}

		public void ExportExcel(string start, string end = "", Period period = null, List<string> filters = null)
		{
			// Same flow as ExportPdf, but it uses the Excel endpoint and file name and reports
			// through ProcessExportedExcelFile.
			string url = GetExportUrl("admin/reservation/toExcel/", start, end, period, filters);

			var cookies = CookieStore.getCookies();
			var arr = new List<string>();
			foreach (System.Net.Cookie cookie in cookies)
			{
				arr.Add(String.Format("{0}={1}", cookie.Name, cookie.Value));
			}
			var dm = CrossDownloadManager.Current;
			var file = dm.CreateDownloadFile(url, new Dictionary<string, string> {
				{ "Cookie", string.Join("; ", arr.ToArray()) },
				{ "filename", ExcelFilename },
			});

			file.PropertyChanged += (sender, args) =>
			{
				if (args.PropertyName.Equals("Status"))
				{
					if (file.Status == DownloadFileStatus.COMPLETED)
					{
						this.ProcessExportedExcelFile?.Invoke(sender, file);
					}
					switch (file.Status)
					{
						case DownloadFileStatus.COMPLETED:
						case DownloadFileStatus.CANCELED:
						case DownloadFileStatus.FAILED:
							this.IsGettingFile = false;
							break;
					}
				}
			};

			this.IsGettingFile = true;

			dm.Start(file, true);
		}

		public void ShowMakeRsvnVModel(IMvxBundle bundle)
		{
			// The bundle is handed unchanged to the make-reservation view model.
			base.ShowViewModel<MakeReservationVModel>(bundle);
		}

    }
}
