/*
 * Backs a caller lookup screen. Init settles the area code, resets the guest and calls Load, which
 * hands the request to GuestHelper.RetrieveGuest with start, success and completion callbacks. The
 * success callback fills the four counters, replaces the guest from client_info and rebuilds the
 * future reservation list kept in the embedded ReservationListPageVModel. The name, phone and
 * email properties read and write through the lazily created Guest, and assigning Guest refreshes
 * every binding at once. The add command runs GeneralAddAction by default to open booking with the
 * caller's phone, while the close command runs whatever RequestCloseAction holds.
 */
using System;
using System.Windows.Input;

using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;


using Newtonsoft.Json.Linq;

using lanlaVo.cs.view_holders.reservation;
using lanlaVo.cs.view_models.reservation;

using lanlaVo.cs.app.opt.view_models;

using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.helpers.person;

using lanlaVo.cs.app.opt.utils;

using lanlaVo.cs.services.utils;


using lanlaVo.cs.helpers.people;
using System.Collections.ObjectModel;
using System.Net.Http;

namespace lanlaVo.cs.view_models.person
{
    /// <summary>
    /// Caller lookup screen: loads the guest by phone number and shows their counts and future
    /// reservations.
    /// </summary>
    public class CallerInfoVModel: BaseViewModel
    {
        /// <summary>
        /// Stays null until Guest is first read or Init replaces it.
        /// </summary>
        private NormalGuest _guest = null;
        /// <summary>
        /// Created lazily, so the delegating properties below never dereference null. Assigning a
        /// guest refreshes all bindings.
        /// </summary>
        public NormalGuest Guest {
            get
            {
                if( _guest == null )
                {
                    _guest = new NormalGuest();
                }

                return _guest;
            }
            set
            {
                _guest = value;

                this.RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// The getter adds "+" but the setter stores the raw value, so reading and writing back
        /// would prepend another "+".
        /// </summary>
        public string AreaCode {
            get
            {
                // A stored "81" reads as "+81"; a null guest area code reads as "+" alone, because
                // concatenating null adds nothing.
                return "+" + this.Guest.AreaCode;
            }

            set
            {
                this.Guest.AreaCode = value;
            }
        }

        public int SalutationId
        {
            get
            {
                return this.Guest.SalutationId;
            }
            set
            {
                this.Guest.SalutationId = value;
            }
        }

        public string Firstname
        {
            get
            {
                return this.Guest.Firstname;
            }
            set
            {
                this.Guest.Firstname = value;
            }
        }

        public string Lastname
        {
            get
            {
                return this.Guest.LastName;
            }
            set
            {
                this.Guest.LastName = value;
            }
        }

        public string Tel
        {
            get
            {
                return this.Guest.Tel;
            }
            set
            {
                this.Guest.Tel = value;
            }
        }

        /// <summary>
        /// Raises no change notification of its own, so it refreshes only when Guest is assigned
        /// and every property is raised.
        /// </summary>
        public bool HasEmail {
            get
            {
                return !string.IsNullOrEmpty(this.Email);
            }
        }

        public string Email
        {
            get
            {
                return this.Guest.Email;
            }

            set
            {
                this.Guest.Email = value;
            }
        }

        /// <summary>
        /// Shows the localized unknown text when both names are empty.
        /// </summary>
        public string GuestName
        {
            get
            {
                if( string.IsNullOrEmpty(this.Lastname) && string.IsNullOrEmpty(this.Firstname) )
                {
                    return TextHelper.GetDisplayText("msg_unknown", "");
                }

                // Reached only when at least one name is non-empty, so the helper always receives
                // some name text.
                return PersonHelper.constructName(this.SalutationId, this.Lastname, this.Firstname);
            }
        }

        /// <summary>
        /// Each counter setter raises only its own property; Load sets all four from one response.
        /// </summary>
        private int _rsvn_count = 0;
        public int RsvnCount
        {
            get
            {
                return _rsvn_count;
            }
            set
            {
                _rsvn_count = value;
                this.RaisePropertyChanged(() => RsvnCount);
            }
        }

        private int _visit_count = 0;
        public int VisitCount
        {
            get
            {
                return _visit_count;
            }
            set
            {
                _visit_count = value;
                this.RaisePropertyChanged(() => VisitCount);
            }
        }

        private int _future_count = 0;
        public int FutureCount
        {
            get
            {
                return _future_count;
            }
            set
            {
                _future_count = value;
                this.RaisePropertyChanged(() => FutureCount);
            }
        }

        private int _noshow_count = 0;
        public int NoShowCount
        {
            get
            {
                return _noshow_count;
            }
            set
            {
                _noshow_count = value;
                this.RaisePropertyChanged(() => NoShowCount);
            }
        }


        public bool HasFutureReservations {
            get
            {
                // False both when the list view model has no collection and when the collection is
                // empty.
                return ( this.FutureReservations?.Count ?? 0 ) > 0;
            }
        }
        /// <summary>
        /// A public field, so replacing it raises nothing; FutureReservations and
        /// HasFutureReservations both read through it.
        /// </summary>
        public ReservationListPageVModel RsvnsListVModel;
        public ObservableCollection<AbReservationItemViewHolder> FutureReservations
        {
            get
            {
                // Yields null when RsvnsListVModel is null, which HasFutureReservations treats as
                // an empty list.
                return this.RsvnsListVModel?.Reservations;
            }

            set
            {
                // Assumes RsvnsListVModel was created, which the constructor does.
                this.RsvnsListVModel.Reservations = value;

                this.RaisePropertyChanged(() => FutureReservations);
                this.RaisePropertyChanged(() => HasFutureReservations);
            }
        }


        
        


        // Constructors

        public CallerInfoVModel(IMvxNavigationService navigationService) : base(navigationService) {

            // The embedded list is built with include_countable set to false.
            this.RsvnsListVModel = (ReservationListPageVModel) NavigationHelper.MakeViewModel(
                typeof(ReservationListPageVModel),
                new { include_countable = false }
            );

            // RequestAddAction is a public field, so a view can swap out this default before the
            // command runs.
            this.RequestAddAction = this.GeneralAddAction;
        }


        private bool _is_loading = false;
        public bool IsLoading
        {
            get
            {
                return _is_loading;
            }
            set
            {
                _is_loading = value;

                this.RaisePropertyChanged(() => IsLoading);
            }
        }


        /// <summary>
        /// An empty area code falls back to the configured default. The guest is reset before
        /// loading so data from an earlier caller is not shown.
        /// </summary>
        public void Init(string area_code, string tel)
        {
            if (string.IsNullOrEmpty(area_code))
            {
                // Convert.ToString turns a null config value into an empty string, so an unset
                // default leaves the area code empty.
                string defaultAreaCode = Convert.ToString(Mvx.Resolve<IConfigManager>().Get("default_area_code").GetValue());
                area_code = defaultAreaCode;
            }

            // Writing the field skips the Guest setter, and the AreaCode and Tel setters raise
            // nothing either, so bindings are refreshed only when Load assigns a new Guest.
            _guest = new NormalGuest();
            // Stored without "+", since only the AreaCode getter adds it.
            this.AreaCode = area_code;
            this.Tel = tel;


            // Load receives the plain area code, not the "+" form the property returns.
            this.Load(area_code, tel);
        }



        public override string GetName()
        {
            return string.Empty;
        }











        // private


        private void Load(string area_code, string tel)
        {
            // Every response is handled through these three callbacks; Load itself returns before
            // the data arrives.
            GuestHelper.RetrieveGuest(
                this, area_code, tel, true,
                () => {
                    this.IsLoading = true;
                },
                (JObject json, string str) => {
                    // 0 is passed as the fallback for each counter read.
                    int previous_reservations_count = JsonHelper.getInt(json, "previous_reservations_count", 0);
                    int arrival_count = JsonHelper.getInt(json, "arrival_count", 0);
                    int no_show_count = JsonHelper.getInt(json, "no_show_count", 0);
                    int active_reservations_count = JsonHelper.getInt(json, "active_reservations_count", 0);
                    int cancel_reservations_count = JsonHelper.getInt(json, "cancel_reservations_count", 0);



                    // previous_reservations_count feeds RsvnCount, arrival_count feeds VisitCount
                    // and active_reservations_count feeds FutureCount; for example, a response
                    // with arrival_count 4 shows 4 visits.
                    this.RsvnCount = previous_reservations_count;
                    this.VisitCount = arrival_count;
                    this.FutureCount = active_reservations_count;
                    this.NoShowCount = no_show_count;


                    // Without client_info, only the counters are updated and the guest and
                    // reservations stay as they were.
                    if( json["client_info"] is JObject )
                    {
                        JObject client_info = json["client_info"] as JObject;
                        // The Guest setter raises all properties, so names, email, HasEmail,
                        // GuestName, AreaCode and Tel refresh together.
                        this.Guest = NormalGuest.makeModel(client_info);



                        // The list is replaced only when rsvns_data is present. Each entry gets
                        // its own resolved view holder.
                        if( client_info["rsvns_data"] != null )
                        {
                            JArray rsvns_data = client_info["rsvns_data"] as JArray;

                            ObservableCollection<AbReservationItemViewHolder> items = new ObservableCollection<AbReservationItemViewHolder>();

                            // The entry count is read once, before the loop starts.
                            for( int i = 0, size = rsvns_data.Count; i < size; i++ )
                            {
                                JObject rsvn_data = rsvns_data[i] as JObject;

                                
                                // The reservation model is built from the entry's own JSON object.
                                Reservation rsvn = Reservation.makeReservationModel(rsvn_data);
                                var rsvn_vh = Mvx.Resolve<AbReservationItemViewHolder>();
                                rsvn_vh.Item = rsvn;
                                items.Add(rsvn_vh);
                            }


                            // The setter hands the new collection to the list view model and
                            // raises both list properties; three entries, for example, make
                            // HasFutureReservations true.
                            this.FutureReservations = items;
                        }

                    }

                    
                },
                (HttpResponseMessage msg) =>
                {
                    // Runs on completion regardless of outcome, so the loading flag is always
                    // cleared.
                    this.IsLoading = false;
                }
            );

        }



        /// <summary>
        /// Opens the booking screen prefilled with the raw area code from the guest, without the
        /// "+" that the AreaCode property adds.
        /// </summary>
        private void GeneralAddAction ()
        {
            IMvxBundle data = Mvx.Resolve<IMvxBundle>();
            data.Data["init_area_code"] = this.Guest.AreaCode;
            // Tel reads through to Guest.Tel, so both values come from the same guest.
            data.Data["init_tel"] = this.Tel;

            // The booking screen receives its initial phone through the init_area_code and
            // init_tel bundle keys.
            this.ShowViewModel<MakeReservationVModel>(data);
        }







        #region RequestClose
        private IMvxCommand _requestCloseCommand;
        public ICommand RequestClose {
            get {
                // Built on the first read and cached, so bindings get the same command each time.
                // RequestCloseAction is read only when the command runs, so assigning it later
                // still works, and while it is null the command does nothing.
                _requestCloseCommand = _requestCloseCommand ?? new MvxCommand(() =>
                    {
                        if (this.RequestCloseAction != null)
                        {
                            this.RequestCloseAction();
                        }
                    }
                );
                return _requestCloseCommand;
            }
        }

        /// <summary>
        /// Nothing in this class assigns it; the command stays inert until something outside sets
        /// it.
        /// </summary>
        public Action RequestCloseAction;
        #endregion RequestClose

        #region RequestAdd
        private IMvxCommand _addRecordCommand;
        public ICommand RequestAdd {
            get {
                // Follows the same lazy, cached pattern as RequestClose, with RequestAddAction
                // read at execution time.
                _addRecordCommand = _addRecordCommand ?? new MvxCommand(() =>
                    {
                        if (this.RequestAddAction != null)
                        {
                            this.RequestAddAction();
                        }
                    }
                );
                return _addRecordCommand;
            }
        }

        public Action RequestAddAction;
        #endregion RequestAdd
    }
}
