/*
 * Shows a reservation for checking, as a thin front over a ReservationConfirmVModel that Init
 * creates. Almost every property reads and writes straight through to that inner model, so the
 * form data lives there. Init must run before the properties are used: only the ReservationId and
 * Channel getters cope with a null inner model, returning 0 and 1. Init converts the Unix
 * timestamp to local time and the comma-separated preference string into Preference objects. The
 * guest and child counts passed in are kept apart as InitGuestCount and InitChildCount, while
 * GuestCount and ChildCount come from the inner model's counter view models.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Localization;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.helpers;
using lanlaVo.cs.helpers.restaurant;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.datetime;
using lanlaVo.cs.services.person;
using lanlaVo.cs.services.reservation;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.services.utils;

namespace lanlaVo.cs.view_models.reservation
{
    public class ReservationCheckVModel : BaseViewModel
    {
        /// <summary>
        /// Null until Init builds it through NavigationHelper.MakeViewModel.
        /// </summary>
        public ReservationConfirmVModel ConfirmVModel;

        /// <summary>
        /// Counts as passed to Init; they are not pushed into ConfirmVModel, whose own counts come
        /// from its attached counters.
        /// </summary>
        private int _init_guest_count;
        private int _init_child_count;

        public int ReservationId
        {   get { return ConfirmVModel?.ReservationId ?? 0; }
            set
            {
                // Throws NullReferenceException if Init has not yet created ConfirmVModel, even
                // though the getter copes with that case.
                ConfirmVModel.ReservationId = value;
            }
        }

        public DateTimeOffset SelectedTime 
        { get { return ConfirmVModel.SelectedTime; }
            set
            {
                ConfirmVModel.SelectedTime = value;
                // Raises the change for this wrapper's property; the inner setter raises
                // ArrivalDate and ArrivalTime on the inner model.
                RaisePropertyChanged(() => SelectedTime);
            }
        }

        public int InitGuestCount
        {   get { return _init_guest_count; }
            set { _init_guest_count = value; }
        }

        /// <summary>
        /// Read-only; reflects the inner guest counter and is 0 when no counter is attached.
        /// </summary>
        public int GuestCount
        {   get { return ConfirmVModel.GuestCount; }
        }

        public int InitChildCount
        {   get { return _init_child_count; }
            set { _init_child_count = value; }
        }

        public int ChildCount
        {   get { return ConfirmVModel.ChildCount; }
        }

        public int SalutationId 
        {   get { return ConfirmVModel.Salutation; }
            set
            {
                ConfirmVModel.Salutation = value;
            }
        }

        public string Lastname
        {   get { return ConfirmVModel.Lastname; }
            set
            {
                ConfirmVModel.Lastname = value;
            }
        }

        public string Firstname
        {   get { return ConfirmVModel.Firstname; }
            set
            {
                ConfirmVModel.Firstname = value;
            }
        }

        public string ContactPhone
        {   get { return ConfirmVModel.ContactPhone; }
            set
            { ConfirmVModel.ContactPhone = value; }
        }

        public string Email
        {   get { return ConfirmVModel.Email; }
            set
            {
                ConfirmVModel.Email = value;
            }
        }

        public string PartyName
        {   get { return ConfirmVModel.PartyName; }
            set
            {
                ConfirmVModel.PartyName = value;
            }
        }

        public string AdditionalRequest
        {
            get { return ConfirmVModel.AdditionalRequest; }
            set
            {
                ConfirmVModel.AdditionalRequest = value;
            }
        }

        /// <summary>
        /// Each Preference is projected to its Value string, in the inner model's order; the array
        /// is empty when no preference matched.
        /// </summary>
        public string[] Preferences
        {   get
                {
                    var str_pref_values = new List<string>();
                    foreach(var item in ConfirmVModel.Preferences)
                    {   str_pref_values.Add(item.Value); }

                    return str_pref_values.ToArray();
                }
        }

        /// <summary>
        /// Falls back to 1 without an inner model, the same value as Init's default channel.
        /// </summary>
        public int Channel
        {   get { return ConfirmVModel?.Channel ?? 1 ; }
            set
            {
                ConfirmVModel.Channel = value;
            }
        }

        public ReservationCheckVModel(IMvxNavigationService navigationService) : base (navigationService)
        {   }

        /// <summary>
        /// The text arguments may be null, except preferences, which defaults to an empty string
        /// that yields no preferences.
        /// </summary>
        public void Init(int reservation_id, long selected_time, int guest_count, int child_count, 
            int salutation_id, string lastname, string firstname, string contact_phone, string email,
            string additional_request = null, string preferences = "", string party_name = null, int channel = 1,
            string tables_assigned = "", string table_name = null)
        {
            // This must come first, since every assignment below goes through ConfirmVModel.
            ConfirmVModel = (ReservationConfirmVModel)NavigationHelper.MakeViewModel(typeof(ReservationConfirmVModel), new {});

            ReservationId = reservation_id;
            SelectedTime = DateTimeHelper.UnixTimeStampToLocalDateTime(selected_time);
            InitGuestCount = guest_count; InitChildCount = child_count;
            SalutationId = salutation_id;
            Lastname = lastname;
            Firstname = firstname;
            ContactPhone = contact_phone;
            Email = email;
            AdditionalRequest = additional_request;
            // Called on the inner model directly because this wrapper has no Preferences setter.
            ConfirmVModel.SetPrefValues(preferences);
            PartyName = party_name;
            Channel = channel;
            // The table fields are set straight on the inner model; TablesAssigned later becomes
            // the assign_tables list when the reservation is saved.
            ConfirmVModel.TablesAssigned = tables_assigned;
            ConfirmVModel.TableName = table_name;
        }

        public override string GetName() { return string.Empty; }
    }
}
