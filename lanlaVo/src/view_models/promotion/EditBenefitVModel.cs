/*
 * Drives a five-step wizard for editing a benefit. The date range, time range, covers, offer and
 * confirm step objects each receive this view model as their parent, and their order in Items
 * fixes their positions 0 to 4. All navigation runs through ShowItem, which moves the error
 * subscription from the old step to the new one, notifies the view through ShowItemAction and
 * records the furthest unlocked step in MaxStep. The dates, times, covers and offer value are held
 * here, and on the last step Save posts them to the server together with the confirm step's
 * approval fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MvvmCross.Core.ViewModels;
using MvvmCross.Localization;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;


using System.Windows.Input;
using Acr.UserDialogs;
using Newtonsoft.Json;
using System.Net.Http;
using lanlaVo.cs.network.utils;
using Newtonsoft.Json.Linq;

using lanlaVo.cs.helpers.people;

using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.app.opt.utils;
using System.Linq.Expressions;

using lanlaVo.cs.app.opt.view_models;

using lanlaVo.cs.app.opt.view_models.messaging;

using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.datetime;

namespace lanlaVo.cs.view_models.promotion
{
	public class EditBenefitVModel : BaseViewModel
	{
        /// <summary>
        /// Optional callback that receives the server JSON after a successful save. It runs after
        /// navigation to the benefit list has been requested.
        /// </summary>
        public Action<JObject> OnSuccessHandler;


        private EditBenefitDateRangeVModel DateRangeVModel;
        private EditBenefitTimeRangeVModel TimeRangeVModel;
        private EditBenefitCoverVModel CoverVModel;
        private EditBenefitOfferVModel OfferVModel;
        private EditBenefitConfirmVModel ConfirmVModel;

        /// <summary>
        /// Positions in this list are the step indices used everywhere else: CurrentStep01 to 05
        /// and ShowStep01 to 05 refer to indices 0 to 4.
        /// </summary>
        public List<AbEditBenefitStep> Items;

        /// <summary>
        /// Resolved from the Mvx container; Save clears it when a request starts and fills and
        /// shows it on error.
        /// </summary>
        public AbstractErrorHandler ErrorHandler;

        /// <summary>
        /// -1 means no step has been shown yet; every step-dependent getter checks for this before
        /// indexing Items.
        /// </summary>
        public int CurrentPos = -1;
        /// <summary>
        /// Called before CurrentPos is updated, so while it runs CurrentPos still holds the
        /// previous position.
        /// </summary>
        public Action<int> ShowItemAction;

        /// <summary>
        /// Highest position RequestSwitchToPage may jump forward to. It only grows and is capped at
        /// 4.
        /// </summary>
        public int MaxStep = -1;

        public void ShowItem(int pos)
        {

            // Clamps into the valid range: with 5 items, pos 7 becomes min(7, 4) = 4, and pos -1
            // becomes max(-1, 0) = 0.
            pos = Math.Max(Math.Min(pos, Items.Count - 1), 0);

            if (CurrentPos != pos)
            {
                // Guards the first call, when CurrentPos is still -1 and there is no previous step
                // to unsubscribe.
                if (CurrentPos >= 0 && Items.Count > CurrentPos)
                {
                    Items[CurrentPos].UnsubscribeError();
                }

                if (ShowItemAction != null)
                {
                    ShowItemAction(pos);
                }

                // The following line unlocks one step past the new position, at most 4. The first
                // ShowItem(0) gives max(-1, min(1, 4)) = 1, and reaching position 3 gives 4.
                CurrentPos      = pos;

                // less equal tat max
                MaxStep = Math.Max(MaxStep, Math.Min(CurrentPos + 1, 4));

                // Only the visible step keeps an error subscription, so HasError and ErrorMessage
                // reflect that step alone.
                Items[CurrentPos].SubscribeError();
            }


            // Raised even when the position is unchanged, so ShowItem(CurrentPos) refreshes the
            // navigation bindings.
            this.RaisePropertyChanged(() => HasNext);
            this.RaisePropertyChanged(() => HasPrev);

            this.RaisePropertyChanged(() => NextStepText);

            this.RaisePropertyChanged(() => CurrentStep01);
            this.RaisePropertyChanged(() => CurrentStep02);
            this.RaisePropertyChanged(() => CurrentStep03);
            this.RaisePropertyChanged(() => CurrentStep04);
            this.RaisePropertyChanged(() => CurrentStep05);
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
                // NextEnabled and PrevEnabled depend on this flag, so they are re-raised here to
                // update the buttons during a save.
                _is_loading = value;
                this.RaisePropertyChanged(() => IsLoading);
                this.RaisePropertyChanged(() => NextEnabled);
                this.RaisePropertyChanged(() => PrevEnabled);
            }
        }

        /// <summary>
        /// These five flags change only through ShowItem, which raises them all after every call.
        /// </summary>
        public bool CurrentStep01 {
            get
            {
                return CurrentPos == 0;
            }
        }

        public bool CurrentStep02 {
            get
            {
                return CurrentPos == 1;
            }
        }

        public bool CurrentStep03 {
            get
            {
                return CurrentPos == 2;
            }
        }

        public bool CurrentStep04 {
            get
            {
                return CurrentPos == 3;
            }
        }

        public bool CurrentStep05 {
            get
            {
                return CurrentPos == 4;
            }
        }




        /// <summary>
        /// Start and end both begin at construction time, so HasNoEndDate starts as false.
        /// </summary>
        private DateTimeOffset _start_date = OPTDateTime.Now;
        public DateTimeOffset StartDate
        {
            get
            {
                return _start_date;
            }
            set
            {
                _start_date = value;
                this.RaisePropertyChanged(() => StartDate);
            }
        }

        private DateTimeOffset? _end_date = OPTDateTime.Now;
        public DateTimeOffset? EndDate
        {
            get
            {
                return _end_date;
            }
            set
            {
                _end_date = value;
                this.RaisePropertyChanged(() => EndDate);
                this.RaisePropertyChanged(() => HasNoEndDate);
            }
        }

        public bool HasNoEndDate {
            get
            {
                return !EndDate.HasValue;
            }

            // True clears EndDate. False restores a one-day range by copying StartDate. Either way
            // the EndDate setter raises HasNoEndDate.
            set
            {
                if (value)
                {
                    EndDate = null;
                }
                else
                {
                    EndDate = StartDate;
                }
            }
        }

        /// <summary>
        /// Both times stay null until the time step sets them; Save formats whatever value is
        /// present.
        /// </summary>
        private DateTimeOffset? _start_time = null;
        public DateTimeOffset? StartTime
        {
            get
            {
                return _start_time;
            }
            set
            {
                _start_time = value;
                this.RaisePropertyChanged(() => StartTime);
            }
        }

        private DateTimeOffset? _end_time = null;
        public DateTimeOffset? EndTime
        {
            get
            {
                return _end_time;
            }
            set
            {
                _end_time = value;
                this.RaisePropertyChanged(() => EndTime);
            }
        }

        private int _covers = 0;
        public int Covers
        {
            get
            {
                return _covers;
            }
            set
            {
                _covers = value;
                this.RaisePropertyChanged(() => Covers);
            }
        }


        private int _offer_value = 0;
        public int OfferValue
        {
            get
            {
                return _offer_value;
            }
            set
            {
                _offer_value = value;
                this.RaisePropertyChanged(() => OfferValue);
            }
        }


        public string ErrorMessage
        {
            get
            {
                // Before the first ShowItem, or after the steps are cleared, this returns an empty
                // message instead of indexing Items.
                if (CurrentPos >= 0 && Items.Count > CurrentPos)
                {
                    return Items[CurrentPos].ErrorMessage;
                }
                return string.Empty;
            }
        }


        public bool PrevEnabled
        {
            get
            {
                return !IsLoading;
            }
        }

        public bool NextEnabled
        {
            get
            {
                // Next is blocked while saving, while the visible step reports an error, or while
                // that step is loading its own data.
                return !IsLoading && !HasError && !IsPageLoading;
            }
        }

        public bool HasError
        {
            get
            {
                return CurrentPos >= 0 && Items.Count > CurrentPos && Items[CurrentPos].HasError;
            }
        }

        public bool IsPageLoading
        {
            get
            {
                return CurrentPos >= 0 && Items.Count > CurrentPos && Items[CurrentPos].IsLoading;
            }
        }

        public EditBenefitVModel(IMvxNavigationService navigationService): base(navigationService)
		{
            // Each step gets this instance as its parent so it can work with the shared values and
            // the navigation held here.
            DateRangeVModel = new EditBenefitDateRangeVModel(navigationService, this);
            TimeRangeVModel = new EditBenefitTimeRangeVModel(navigationService, this);
            CoverVModel = new EditBenefitCoverVModel(navigationService, this);
            OfferVModel = new EditBenefitOfferVModel(navigationService, this);
            ConfirmVModel = new EditBenefitConfirmVModel(navigationService, this);

            Items = new List<AbEditBenefitStep>(){
                DateRangeVModel, TimeRangeVModel, CoverVModel, OfferVModel, ConfirmVModel
            };

            // The handler is resolved once here and reused by every Save.
            ErrorHandler = Mvx.Resolve<AbstractErrorHandler>();
		}

        public override string GetName()
        {
            return string.Empty;
        }

		public override void Start ()
		{
			base.Start ();
            
		}

        public override void ViewCreated()
        {
            base.ViewCreated();            

            // The first step is shown only now, so before this point CurrentPos is -1 and MaxStep
            // is -1.
            ShowItem(0);            
        }

        /// <summary>
        /// When the view is finishing, clears the steps and drops them. Afterwards the
        /// step-dependent getters see an empty list, and Save skips the approval fields because
        /// ConfirmVModel is null.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            // A destroy that is not finishing keeps the steps and the current position, and
            // returns after the base call.
            if (!viewFinishing)
            {
                return;
            }

            Items.Clear();
            DateRangeVModel = null;
            TimeRangeVModel = null;
            CoverVModel = null;
            OfferVModel = null;
            ConfirmVModel = null;
        }

        public bool HasPrev
        {
            get
            {
                return CurrentPos > 0;
            }
        }

        public bool HasNext
        {
            get
            {
                // With 5 items, position 3 gives 4 < 5 (true) and position 4 gives 5 < 5 (false).
                return CurrentPos + 1 < Items.Count;
            }
        }

        public string NextStepText
        {
            get
            {
                // On the last step the button reads "publish now" only when the confirm step is
                // idle and its password-verified check is set; otherwise it reads "submit for
                // approval".
                if (CurrentPos == Items.Count - 1)
                {
                    return TextHelper.GetDisplayText(
                        (!ConfirmVModel.IsLoading && ConfirmVModel.HasPwdVerifiedChecked) ? "action_publish_now" : "action_submit_for_approval",
                        ""
                    );
                }                
                return TextHelper.GetDisplayText("action_next", "");
            }
        }

        private void NextStep()
        {
            // On the last step, Next saves instead of moving, which matches the label from
            // NextStepText.
            if (CurrentPos == Items.Count - 1)
            {
                Save();
            }
            else
            {
                ShowItem(CurrentPos + 1);
            }
            
        }

        private void PrevStep()
        {
            // At position 0 the clamp in ShowItem keeps the wizard on step 0, which still
            // refreshes the bindings.
            ShowItem(CurrentPos - 1);
        }


        private void Save()
        {
            // INetworkAction calls these callbacks during the request.
            ResponseActionables actionable = new ResponseActionables()
            {
                onStart = (IMvxViewModel view_model, HttpClient client) =>
                {
                    IsLoading = true;
                    // Raises every property so the whole form reflects the loading state, not only
                    // the two button states.
                    this.RaiseAllPropertiesChanged();

                    ErrorHandler.clearErrors();
                },
                onComplete = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) =>
                {
                    IsLoading = false;                    
                },
                onSuccess = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg,  JObject json, string str) =>
                {
                    // Navigation is requested first; the optional handler then receives the
                    // response JSON.
                    ShowViewModel<BenefitListVModel>();

                    if (OnSuccessHandler != null)
                    {
                        OnSuccessHandler(json);
                    }
                },
                onError = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    // Errors from the response are turned into entries in ErrorHandler and
                    // displayed.
                    IErrorCreator creator = Mvx.Resolve<IErrorCreator>();
                    creator.ProcessErrors(ErrorHandler, json);

                    ErrorHandler.showErrors();
                }
            };

            lanlaVo.cs.services.utils.INetworkAction action = Mvx.Resolve<lanlaVo.cs.services.utils.INetworkAction>();


            Dictionary<string, object> datum = new Dictionary<string, object>() {};

            // The start date is always sent. The end date is sent only when one is set, so an
            // open-ended benefit omits "date_to".
            datum.Add("date_from", DateTimeHelper.ToString(StartDate, DateTimeHelper.DEFAULT_DB_DATE_FORMAT));
            if (EndDate.HasValue)
            {
                datum.Add("date_to", DateTimeHelper.ToString(EndDate, DateTimeHelper.DEFAULT_DB_DATE_FORMAT));
            }

            datum.Add("time_from", DateTimeHelper.ToString(StartTime, DateTimeHelper.DEFAULT_TIME_24_FORMAT));
            datum.Add("time_to", DateTimeHelper.ToString(EndTime, DateTimeHelper.DEFAULT_TIME_24_FORMAT));

            // Numbers are sent as their string form, for example Covers 12 is sent as "12".
            datum.Add("covers_count", Convert.ToString(Covers));
            datum.Add("offer_value", Convert.ToString(OfferValue));

            // After a finishing ViewDestroy the confirm step is null, and then both approval keys
            // are left out.
            if (ConfirmVModel != null)
            {
                // Approval needs both the right and the verified-password check. In that case
                // "is_approved" is "1" and "cmpwd" carries the password; otherwise only
                // "is_approved" = "0" is sent.
                bool has_approval = ConfirmVModel.HasApprovalRight && ConfirmVModel.HasPwdVerifiedChecked;
                string approval_password = has_approval ? ConfirmVModel.Password : string.Empty;


                datum.Add("is_approved", has_approval ? "1" : "0");
                if (has_approval)
                {
                    datum.Add("cmpwd", approval_password);
                }
            }



            action.execute(
                lanlaVo.cs.services.utils.RequestType.POST, this, "admin/promotion/benefit/edit_agent_benefit/",
                datum, actionable, null
            );
        }








        private void ShowStep01()
        {
            RequestSwitchToPage(0);
        }

        private void ShowStep02()
        {
            RequestSwitchToPage(1);
        }

        private void ShowStep03()
        {
            RequestSwitchToPage(2);
        }

        private void ShowStep04()
        {
            RequestSwitchToPage (3);
        }

        private void ShowStep05()
        {
            RequestSwitchToPage(4);
        }

        public void RequestSwitchToPage(int pos)
		{
			// Going back is always allowed. Going forward, or reselecting the current step, needs
			// NextEnabled and a target no higher than MaxStep. Example: at step 0 with MaxStep 1,
			// index 1 opens but index 2 is ignored.
			if( pos < CurrentPos || ( NextEnabled && pos <= MaxStep ) ) {
				ShowItem (pos);
			}
		}		





		// define command
		#region RequestNext
		private IMvxCommand _requestNextCommand;
		public ICommand RequestNext {
			get {
				// Created on first access and cached, so every binding receives the same command
				// instance.
				_requestNextCommand = _requestNextCommand ?? new MvxCommand(NextStep);
				return _requestNextCommand;
			}
		}
		#endregion RequestNext


		#region RequestPrev
		private IMvxCommand _requestPrevCommand;
		public ICommand RequestPrev {
			get {
				_requestPrevCommand = _requestPrevCommand ?? new MvxCommand(PrevStep);
				return _requestPrevCommand;
			}
		}
		#endregion RequestPrev



		#region RequestShowStepFirst
		private IMvxCommand _requestShowStepFirst;
		public ICommand RequestShowStepFirst {
			get {
				_requestShowStepFirst = _requestShowStepFirst ?? new MvxCommand(ShowStep01);
				return _requestShowStepFirst;
			}
		}
		#endregion RequestShowStepFirst


		#region RequestShowStepSecond
		private IMvxCommand _requestShowStepSecond;
		public ICommand RequestShowStepSecond {
			get {
				_requestShowStepSecond = _requestShowStepSecond ?? new MvxCommand(ShowStep02);
				return _requestShowStepSecond;
			}
		}
		#endregion RequestShowStepSecond



		#region RequestShowStepThird
		private IMvxCommand _requestShowStepThird;
		public ICommand RequestShowStepThird {
			get {
				_requestShowStepThird = _requestShowStepThird ?? new MvxCommand(ShowStep03);
				return _requestShowStepThird;
			}
		}
		#endregion RequestShowStepThird

		#region RequestShowStepForth
		private IMvxCommand _requestShowStepForth;
		public ICommand RequestShowStepForth {
			get {
				_requestShowStepForth = _requestShowStepForth ?? new MvxCommand(ShowStep04);
				return _requestShowStepForth;
			}
		}
		#endregion RequestShowStepForth

		#region RequestShowStepFifth
		private IMvxCommand _requestShowStepFifth;
		public ICommand RequestShowStepFifth {
			get {
				_requestShowStepFifth = _requestShowStepFifth ?? new MvxCommand(ShowStep05);
				return _requestShowStepFifth;
			}
		}
		#endregion RequestShowStepFifth

	}
}
