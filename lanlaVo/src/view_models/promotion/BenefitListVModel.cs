/*
 * Loads a list of benefit entries from the server and exposes them as a bindable collection of
 * item view holders. Start calls Load. Load cancels any request still pending and builds a handler
 * whose start, complete and success callbacks drive IsLoading, InitLoaded and Items. It then sends
 * a GET through the INetworkAction service. On success the list is rebuilt from the arrays found
 * under the "agents" object of the response. RequestNew opens the benefit editor, and ShowActions
 * hands a tapped item to a callback the view supplies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.WeakSubscription;

using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.view_models.auth;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.auth;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.auth;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.view_holders.promotion;

using Newtonsoft.Json.Linq;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace lanlaVo.cs.view_models.promotion {
    public class BenefitListVModel : BaseViewModel
    {
        /// <summary>
        /// Created once in the constructor and then cleared and refilled in place, so views bound
        /// to this instance keep seeing the same collection.
        /// </summary>
        private ObservableCollection<AbBenefitItemViewHolder> _items;

        public ObservableCollection<AbBenefitItemViewHolder> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// Handler of the most recent request, kept so the next Load can cancel it before replacing
        /// it.
        /// </summary>
        private ResponseActionables response_handler;

        /// <summary>
        /// Set to true by the completion callback of a request; its setter raises no change
        /// notification.
        /// </summary>
        private bool init_loaded = false;

        public bool InitLoaded
        {
            get { return init_loaded; }
            set { init_loaded = value; }
        }

        private bool is_loading = false;

        public bool IsLoading
        {
            get { return is_loading; }
            set
            {
                is_loading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public BenefitListVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            Initization();
        }

        public override string GetName()
        {
            return "benefit_list";
        }

        public override void Start()
        {
            base.Start();
            Load();
        }

        void Initization()
        {
            Items = new ObservableCollection<AbBenefitItemViewHolder>();
        }

        public void Load()
        {
            // A request that is still running is cancelled first, so only the newest handler keeps
            // working on the list.
            if (response_handler != null && !response_handler.isCancelled)
            {
                response_handler.cancel();
            }

            response_handler = new ResponseActionables()
            {
                onStart = delegate (IMvxViewModel view_model, System.Net.Http.HttpClient client)
                {
                    IsLoading = true;
                    // Refreshes every binding, not just IsLoading, when a request begins.
                    RaiseAllPropertiesChanged();
                },
                onComplete = delegate (IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg)
                {
                    IsLoading = false;
                    InitLoaded = true;
                },
                onSuccess = delegate (IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg, JObject json, string str)
                {
                    // Cleared before refilling so that repeated loads replace the list rather than
                    // appending duplicates.
                    Items.Clear();

                    // Walks each property of the "agents" object, and only array values contribute
                    // items. For example, {"agents":{"a":[x,y],"b":[z]}} yields three holders in
                    // the order x, y, z, while a non-array value such as "c":5 is skipped.
                    foreach (KeyValuePair<string, JToken> kvp in JsonHelper.getJSONObject(json, "agents"))
                    {
                        string name = kvp.Key;
                        if (kvp.Value is JArray)
                        {
                            JArray arr = kvp.Value as JArray;
                            int count = arr.Count;
                            for (int i = 0; i < count; i++)
                            {
                                JObject obj = arr[i] as JObject;
                                // A holder is resolved from the MvvmCross container for each array
                                // element and given the model built from that element.
                                AbBenefitItemViewHolder holder = Mvx.Resolve<AbBenefitItemViewHolder>();
                                holder.Item = Benefit.MakeModel(obj);
                                Items.Add(holder);
                            }
                        }
                    }
                    // Notifies all bindings once, after the whole list has been rebuilt.
                    RaiseAllPropertiesChanged();
                }
            };

            // GET with an empty parameter set. This view model and the handler are passed so the
            // service can run the callbacks above.
            Mvx.Resolve<INetworkAction>().execute(RequestType.GET, this, "admin/promotion/benefit/agent_list/", new Dictionary<string, object>(), response_handler);
        }

        private IMvxCommand _requestNewCommand;

        public ICommand RequestNew
        {
            get
            {
                // Created on first access and reused afterwards, and it navigates to
                // EditBenefitVModel.
                _requestNewCommand = _requestNewCommand ?? new MvxCommand(() => ShowViewModel<EditBenefitVModel>());
                return _requestNewCommand;
            }
        }

        /// <summary>
        /// Assigned by the view. When it is null, ShowActions does nothing.
        /// </summary>
        public Action<AbBenefitItemViewHolder> ShowActionsAction { set; get; }

        private MvxCommand<AbBenefitItemViewHolder> _showActionsCommand;

        public ICommand ShowActions
        {
            get
            {
                _showActionsCommand = _showActionsCommand ?? new MvxCommand<AbBenefitItemViewHolder>(DoShowActions);
                return _showActionsCommand;
            }
        }

        private void DoShowActions(AbBenefitItemViewHolder view_holder)
        {
            ShowActionsAction?.Invoke(view_holder);
        }
    }
}
