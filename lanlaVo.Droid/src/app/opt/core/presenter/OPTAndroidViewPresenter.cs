/*
 * View presenter that picks a default presentation for fragment views that reach this override,
 * and otherwise defers to the AppCompat presenter.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Views.Attributes;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace lanlaVo.Droid.cs.app.opt.core.presenter
{
    public class OPTAndroidViewPresenter : MvxAppCompatViewPresenter
    {
        public OPTAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies) : base(androidViewAssemblies)
        {
        }

        public override MvxBasePresentationAttribute CreatePresentationAttribute(
            Type viewModelType,
            Type viewType)
        {
            // DialogFragment is tested first because it is itself a Fragment subclass; in the
            // reverse order, dialogs would be shown as plain fragments.
            if (viewType.IsSubclassOf(typeof(Android.Support.V4.App.DialogFragment)))
            {
                Console.WriteLine("PresentationAttribute not found for {0}. Assuming DialogFragment presentation",
                    viewType.Name);
                return new MvxDialogFragmentPresentationAttribute
                {
                    ViewType = viewType,
                    ViewModelType = viewModelType
                };
            }
            else if (viewType.IsSubclassOf(typeof(Android.Support.V4.App.Fragment)))
            {
                Console.WriteLine("PresentationAttribute not found for {0}. Assuming Fragment presentation",
                    viewType.Name);
                // Plain fragments are hosted by the view model type of the activity currently
                // shown.
                return new MvxFragmentPresentationAttribute(base.GetCurrentActivityViewModelType())
                { 
                    ViewType = viewType,
                    ViewModelType = viewModelType
                };
            }
            // Activities and all other view types get the base presenter's default.
            return base.CreatePresentationAttribute(viewModelType, viewType);
        }
    }
}
