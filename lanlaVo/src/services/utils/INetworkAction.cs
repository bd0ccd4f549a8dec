/*
 * Runs GET or POST requests for a view model and reports the outcome to ResponseActionables. The
 * body comes either from a parameter dictionary or from ready HttpContent.
 */
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.network.utils;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace lanlaVo.cs.services.utils
{
    public interface INetworkAction
    {
        /// <summary>
        /// The optional arguments are a custom yes/no handler, a retry count starting at 0, and
        /// extra headers.
        /// </summary>
        void execute(RequestType request_type, IMvxViewModel view_model, string url, 
            IDictionary<string, object> param_vals, ResponseActionables handler,
            Action<YesNoChoice> CustomYesNoChoiceHandler = null, int retry_count = 0, Dictionary<string, string> headers = null);

        void execute(RequestType request_type, IMvxViewModel view_model, string url,
            HttpContent content, ResponseActionables handler,
            Action<YesNoChoice> CustomYesNoChoiceHandler = null, int retry_count = 0, Dictionary<string, string> headers = null);
    }
}
