/*
 * Sends a sign-up form as a POST to free/register/sign_up/ through the INetworkAction resolved
 * from the IoC container. A static field holds the request in flight, and each new Submit first
 * calls cancel on any earlier one. Each wrapped callback forwards to the caller's handler, which
 * may be null.
 */
using lanlaVo.cs.network.utils;
using Acr.UserDialogs;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using lanlaVo.cs.services.utils;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace lanlaVo.cs.helpers.auth
{
    public class SignUpHelper
    {
        public static ResponseActionables submit_handler;

        public static void Submit(MvxViewModel view, Dictionary<string, object> vars, AbstractResponseActionables handler)
        {
            if (submit_handler != null)
            {
                submit_handler.cancel();
            }

            submit_handler = new ResponseActionables(handler)
            {
                onComplete = (view_model, client, msg) => {
                    // Clearing the field on completion keeps the next Submit from cancelling a
                    // request that has already finished.
                    submit_handler = null;
                    handler?.onComplete(view_model, client, msg);
                },
                onError = (view_model, client, msg, json, json_str) => {
                    handler?.onError(view_model, client, msg, json, json_str);
                },
                onStart = (view_model, client) => {
                    handler?.onStart(view_model, client);
                },
                onSuccess = (vm, client, msg, json, json_str) => {
                    handler?.onSuccess(vm, client, msg, json, json_str);
                }
            };

            Mvx.Resolve<INetworkAction>().execute(
                RequestType.POST,
                view,
                "free/register/sign_up/",
                vars,
                submit_handler
             );
        }
    }
}
