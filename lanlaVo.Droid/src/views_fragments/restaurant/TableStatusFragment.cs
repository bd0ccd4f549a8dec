/*
 * Generic form of TableStatusFragment whose only addition is a factory that binds a view model of
 * type T, a reference type implementing IMvxViewModel, as both ViewModel and DataContext.
 */
using lanlaVo.Droid.cs.app.opt.core.fragment;

using MvvmCross.Core.ViewModels;

using lanlaVo.cs.view_models.restaurant;

using Android.Support.V4.App;

namespace lanlaVo.Droid.cs.views_fragments.restaurant
{
    public class TableStatusFragment<T> : TableStatusFragment where T : class, IMvxViewModel
    {
        public static TableStatusFragment<T> NewInstance(T view_model)
        {
            var fragment = new TableStatusFragment<T>();
            fragment.ViewModel = view_model;
            fragment.DataContext = view_model;
            // The arguments bundle stays empty, so the view model is set on this instance only.
            var args_bundle = new Android.OS.Bundle();
            fragment.Arguments = args_bundle;
            return fragment;
        }

        public TableStatusFragment() : base()
        {

        }
    }
}
