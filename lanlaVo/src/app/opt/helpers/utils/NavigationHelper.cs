using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Newtonsoft.Json;
using lanlaVo.cs.app.utils;
using lanlaVo.cs.services.auth;
using lanlaVo.cs.services.utils;
using System;

namespace lanlaVo.cs.app.opt.helpers.utils
{
    public class NavigationHelper
    {
        /// <summary>
        /// Show all Dialog within app
        /// </summary>
        /// <param name="view_model_type">ViewModel will be open by this class type</param>
        public static void ShowViewModel(Type view_model_type)
        {
            // Shorthand for a request with no view model parameters and no presentation hints.
            ShowViewModel(view_model_type, null, null);
        }

        /// <summary>
        /// Show all Dialog within app
        /// </summary>
        /// <param name="view_model_type">ViewModel will be open by this class type</param>
        /// <param name="bundle_params">Arguments params for ViewModel</param>
        /// <param name="bundle_presentations">Arguments params for view which is View object on platform</param>
        public static void ShowViewModel(Type view_model_type, IMvxBundle bundle_params, IMvxBundle bundle_presentations = null)
        {
            // The dispatcher comes from the MvvmCross container, so it must be registered before
            // any navigation call.
            var dispatcher = Mvx.Resolve<IMvxViewDispatcher>();
            // Both bundles may be null, and the request is then dispatched with no arguments.
            var request = new MvxViewModelRequest(view_model_type, bundle_params, bundle_presentations);
            dispatcher.ShowViewModel(request);
        }
        
        /// <summary>
        /// Build new ViewModel object by type and parameter values,
        /// Simple object construction without navigation
        /// </summary>
        /// <param name="ViewModelType">ViewMOdel Type</param>
        /// <param name="ParameterValuesObject">Parameters passing to construct</param>
        /// <returns>ViewModel object constructed</returns>
        public static IMvxViewModel MakeViewModel(Type ViewModelType, object ParameterValuesObject = null)
        {
            // A null parameter object leaves the bundle null, so the view model is loaded with no
            // init values.
            MvxBundle params_bundle = null;
            if (ParameterValuesObject != null)
            {
                // Only simple property values survive the conversion to a dictionary, because
                // bundles carry string-like values.
                params_bundle = new MvxBundle(ParameterValuesObject.ToSimplePropertyDictionary());
            }

            var request = new MvxViewModelRequest(ViewModelType, params_bundle, null);
            // Loads the view model without showing a view; the caller owns the returned instance.
            return Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
        }
    }
}
