/*
 * Loads the meal-period timeslots for one date with a GET to admin/reservation/timeslot/get/,
 * turning each entry of the response's list array into a MealPeriod before handing the whole list
 * to the caller. One ResponseActionables is kept per service instance, so a new load cancels the
 * pending one, and its completion callback clears it.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.app.opt.helpers.datetime;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.app.opt.helpers.json;

namespace lanlaVo.cs.helpers.reservation
{
    public class RsvnTimeslotService : IRsvnTimeslotService
    {
        ResponseActionables _handler;

        /// <summary>
        /// actionables and all four of its callbacks are invoked without null checks, so each must
        /// be set.
        /// </summary>
        public void loadByDate(IMvxViewModel view_model, int restaurant_id, DateTimeOffset dt, TimeslotLoaderActionable actionables)
        {
            // Cancelling first keeps at most one timeslot request per instance in flight.
            if (_handler != null)
            {
                _handler.cancel();
            }

            var net_action = Mvx.Resolve<INetworkAction>();

            _handler = new ResponseActionables()
            {
                onStart = (IMvxViewModel vm, HttpClient client) =>
                {
                    actionables.onStart.Invoke(vm);
                },
                onComplete = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg) =>
                {
                    actionables.onComplete.Invoke(vm);
                    // Clearing the field tells the next loadByDate there is nothing to cancel.
                    _handler = null;
                },
                onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    JArray ts_arr = JsonHelper.getJSONArray(json, "list");
                    List<MealPeriod> timeslots = new List<MealPeriod>();
                    foreach (JToken data in ts_arr)
                    {
                        // Entries of list are converted in order; each is cast with as JObject, so
                        // a non-object entry reaches MealPeriod.makeModel as null.
                        timeslots.Add(MealPeriod.makeModel(data as JObject));
                    }

                    actionables.onSuccess.Invoke(vm, timeslots);
                },
                onError = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    actionables.onError.Invoke(vm, msg, json, str);
                }
            };

            Dictionary<string, object> dicts = new Dictionary<string, object>();

            // The date is the only parameter, sent as reservation_date in the DB date format.
            dicts.Add("reservation_date", DateTimeHelper.ToString(dt, DateTimeHelper.DEFAULT_DB_DATE_FORMAT));

            net_action.execute(RequestType.GET, view_model, "admin/reservation/timeslot/get/", dicts, _handler);
        }
    }
}
