/*
 * Fetches preload data from the server and then routes the app to its next screen. startLoading
 * sends any stored notification token with a GET request. On success it rebuilds the local
 * configuration from the response, subscribes to a per-restaurant notification topic, marks
 * preloading done and calls ProceedNextStep. ProceedNextStep gives an optional IntermediateStep
 * the first turn, then any pending notification payload in DataToProcess, and only then
 * ProceedToDashboard. The static fields are shared by every instance, so a payload stored before
 * this view model exists is still picked up.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.utils.localization;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.services;
using lanlaVo.cs.services.chat;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.db;

namespace lanlaVo.cs.view_models
{
    public class PreloadVModel : BaseViewModel
    {
        /// <summary>
        /// Static, so once any preload succeeds it stays true for every instance; within this class
        /// it is set only in the success callback.
        /// </summary>
        public static bool HasPreloaded = false;
        /// <summary>
        /// Pending notification data; ProceedNextStep hands it to the notification service once and
        /// then sets it back to null.
        /// </summary>
        public static Dictionary<string, string> DataToProcess = null;
        public bool IntermediateStepFinished = false;
        /// <summary>
        /// Optional hook run before the dashboard; ProceedNextStep calls it again on each call
        /// until IntermediateStepFinished is true.
        /// </summary>
        public Action IntermediateStep = null;
        public Action ProceedToDashboard = null;

        /// <summary>
        /// Resolves the common actions service on every read rather than keeping a reference.
        /// </summary>
        public string VersionName
        {
            get
            {
                AbstractCommonActions common_actions = Mvx.Resolve<AbstractCommonActions>();
                return common_actions.GetVersionName();
            }
        }

        public PreloadVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public override string GetName()
        {
            return string.Empty;
        }

        public override void Start()
        {
            base.Start();
        }

        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
        }

        /// <summary>
        /// Builds the query data for the preload request; n_token is added only when a token is
        /// stored, so a missing or empty token sends no parameter at all.
        /// </summary>
        public void startLoading()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();

            IConfigManager config_manager = Mvx.Resolve<IConfigManager>();
            // A non-empty constant token overrides whatever token is stored, before the token is
            // read back below.
            if (!String.IsNullOrEmpty(OPTConstants.NKey))
            {
                config_manager.SetFcmToken(this, OPTConstants.NKey);
            }
            string n_token = config_manager.GetFcmToken();
            if (!String.IsNullOrEmpty(n_token))
            {
                data.Add("n_token", n_token);
            }

            NetworkAction.execute(RequestType.GET,
                this,
                "admin/data_preload/",
                data,
                new network.utils.ResponseActionables()
                {
                    onStart = (IMvxViewModel view_model, System.Net.Http.HttpClient client) =>
                    {
                    },
                    onComplete = (IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg) =>
                    {
                        
                    },
                    onSuccess = (IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg, JObject json, string str) =>
                    {
                        config_manager.Clear();
                        config_manager.SetAll((JObject)json, true);

                        GlobalSelectedRestaurant gres = Mvx.Resolve<GlobalSelectedRestaurant>();
                        // Convert.ToInt32 gives 0 for a null value and throws on non-numeric text.
                        // With corporate_id 5 and restaurant Id 12 the topic is
                        // corporate-5-restaurant-12.
                        int corporate_id = Convert.ToInt32(DbHelper.GetConfigValue("corporate_id"));
                        string topic = string.Format("corporate-{0:d}-restaurant-{1:d}", corporate_id, gres.Id);
                        INotificationService service = Mvx.Resolve<INotificationService>();
                        service.SubscribeTopic(topic);

                        HasPreloaded = true;

                        // In startLoading, routing continues only from this success callback;
                        // onStart and onComplete do nothing.
                        ProceedNextStep();                        

                        return;
                    }
                }
            );
        }

        public void ProceedNextStep()
        {
            AbstractChatService chat_service = Mvx.Resolve<AbstractChatService>();

            // Nothing here sets IntermediateStepFinished to true, so each call runs the step again
            // until other code sets the flag.
            if (IntermediateStep != null && !IntermediateStepFinished)
            {
                IntermediateStepFinished = false;
                IntermediateStep();
            }
            else
            {
                if (DataToProcess != null)
                {
                    INotificationService service = Mvx.Resolve<INotificationService>();
                    var loaded = service.HandleNotificationResult(DataToProcess);
                    // Cleared before the result is checked, so the same payload is never handled
                    // twice, even when handling returns false.
                    DataToProcess = null;
                    // A true result ends routing here and the dashboard is not opened.
                    if (loaded) return;
                }

                // With no ProceedToDashboard set, nothing further happens.
                if (ProceedToDashboard != null) ProceedToDashboard();
            }
        }
    }
}
