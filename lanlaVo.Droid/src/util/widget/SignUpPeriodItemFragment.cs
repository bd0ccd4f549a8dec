/*
 * Shows one period row bound to a view model built from the id, name, start and end times and
 * total covers given. The editable flag and background resource wait in fields until
 * OnViewCreated, which applies the background and enables or disables the period switch and cover
 * input.
 */
using System;
using Android.OS;
using Android.Views;
using lanlaVo.cs.view_models.auth;
using lanlaVo.Droid.cs.app.opt.core.fragment;

namespace lanlaVo.Droid.cs.util.widget
{
    /// <summary>
    /// One meal period on the settings screen: enabled or not and its covers, editable only when
    /// the period may be edited.
    /// </summary>
    public class SignUpPeriodItemFragment : BaseFragment<SignUpFormPeriodVModel>
    {
        /// <summary>
        /// When false, the row is still shown, but its two inputs cannot be changed.
        /// </summary>
        private bool is_editable;
        private int background_res_id;

        protected override int LayoutId => Resource.Layout.SignUpPeriodItemFragment;

        public static SignUpPeriodItemFragment NewInstance(int id, string name, DateTimeOffset from, DateTimeOffset to, int total_cover, bool is_editable, int background_res_id)
        {
            // total_cover becomes MaxCover; the same view model is both ViewModel and DataContext,
            // so bindings see it.
            var view_model = new SignUpFormPeriodVModel { Id = id, Name = name, StartTime = from, EndTime = to, MaxCover = total_cover };
            return new SignUpPeriodItemFragment
            {
                ViewModel = view_model,
                DataContext = view_model,
                is_editable = is_editable,
                background_res_id = background_res_id
            };
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            view.SetBackgroundResource(background_res_id);
            view.FindViewById(Resource.Id.period_enabled).Enabled = is_editable;
            view.FindViewById(Resource.Id.input_max_cover).Enabled = is_editable;
        }
    }
}
