using MvvmCross.Core.ViewModels;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.view_models.restaurant;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace lanlaVo.cs.helpers.reservation
{
    /// <summary>
    /// Callback set for loading timeslots. Callers replace only the delegates they need.
    /// </summary>
    public class TimeslotLoaderActionable
    {
        /// <summary>
        /// Called just before the timeslot request being called.
        /// </summary>
        public Action<IMvxViewModel> onStart;
        /// <summary>
        /// Called when every call being completed, regardless loading successful or not.
        /// </summary>
        public Action<IMvxViewModel> onComplete;
        /// <summary>
        /// Called upon succeessfull loading of the timeslot
        /// </summary>
        public Action<IMvxViewModel, List<MealPeriod>> onSuccess;
        /// <summary>
        /// Called upon failure load of the timeslot
        /// </summary>
        public Action<IMvxViewModel, HttpResponseMessage, JObject, string> onError;

        /// <summary>
        /// Every delegate starts as a no-op, so callers can invoke them without null checks unless
        /// one is later set to null.
        /// </summary>
        public TimeslotLoaderActionable()
        {
            onStart = (view_model) => { };
            onComplete = (view_model) => { };
            onSuccess = (view_model, periods) => { };
            onError = (view_model, msg, json, str) => { };
        }
    }
}
