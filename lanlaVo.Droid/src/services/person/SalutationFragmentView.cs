/*
 * Fragment that shows a spinner of salutations from a SalutationSelector view model and keeps the
 * spinner and the view model's selection in step in both directions. NewInstance sets the view
 * model and data context directly on the fragment and attaches an empty argument bundle. The
 * parameterless overload builds a selector with the resolved navigation service. OnCreate
 * subscribes to SalutationChangedHandler to move the spinner to the matching row. OnCreateView
 * finds the spinner and writes the user's picks back to the view model.
 */
namespace lanlaVo.Droid.cs.services.person
{
    using System;

    using Android.App;
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    
    using MvvmCross.Platform;

    using lanlaVo.Droid.cs.app.opt.core;
    using lanlaVo.Droid.cs.app.opt.core.fragment;
    using lanlaVo.cs.services.person;
    using lanlaVo.cs.view_models.person;

    using DialogFragment = Android.Support.V4.App.DialogFragment;
    using Exception = System.Exception;

    public class SalutationFragmentView : BaseFragment<SalutationSelector>
    {
        protected override int LayoutId => Resource.Layout.SalutationFragmentLayout;

        private Spinner spinner;

        #region Constructors

        /// <summary>
        /// The view model is assigned to the instance itself; the argument bundle stays empty.
        /// </summary>
        public static SalutationFragmentView NewInstance(SalutationSelector salutation_selector)
        {
            SalutationFragmentView fragment = new SalutationFragmentView();
            {
                fragment.ViewModel = salutation_selector;
                fragment.DataContext = salutation_selector;
            }

            var bundle = new Bundle();
            {
                
            }
            fragment.Arguments = bundle;

            return fragment;
        }

        public static SalutationFragmentView NewInstance()
        {
            // Creates a fresh SalutationSelector each time, using the navigation service
            // registered with MvvmCross.
            return SalutationFragmentView.NewInstance(new SalutationSelector(Mvx.Resolve<MvvmCross.Core.Navigation.IMvxNavigationService>()));
        }

        /// <summary>
        /// Private, so instances come only from NewInstance.
        /// </summary>
        private SalutationFragmentView()
        {
        }

        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            base.ViewModel.SalutationChangedHandler += (sender, evt) => {
                // The spinner is only touched on the UI thread, so the update is posted there
                // whatever thread raised the event.
                this.Activity.RunOnUiThread(() => {
                    
                    ISalutationService sal_service = Mvx.Resolve<ISalutationService>();

                    int index = 0;
                    // Stays 0, the first row, when no salutation has the selected ID. Example: IDs
                    // 3, 7, 9 with 7 selected give index 1.
                    int selected_index = 0;

                    // find the right index
                    foreach (var salutation in base.ViewModel.Salutations)
                    {
                        // Salutations are matched by ID, not by reference.
                        if (salutation.ID == evt.SelectedSalutation.ID)
                        {
                            selected_index = index;
                            break;
                        }

                        index++;
                    }

                    // SetSelection raises ItemSelected below. The ID check there stops the same
                    // salutation from being written back to the view model.
                    this.spinner.SetSelection(selected_index);

                });
            };
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var result = base.OnCreateView(inflater, container, savedInstanceState);

            // mView is read after base.OnCreateView, which must have set it.
            this.spinner = mView.FindViewById<Spinner>(2131231278);

            this.spinner.ItemSelected += (sender, args) => {
                Salutation selected_salutation = null;

                // A negative position means no row is selected, and the view model is left as it
                // is.
                if (args.Position >= 0)
                {
                    // The spinner position indexes Salutations directly, so the spinner's rows
                    // must be in the same order as that list.
                    var tmp = base.ViewModel.Salutations[args.Position];

                    // just if there IS a new salutation selected
                    if (base.ViewModel.SelectedSalutation == null ||
                        base.ViewModel.SelectedSalutation.ID != tmp.ID)
                    {
                        selected_salutation = tmp;

                        base.ViewModel.SelectedSalutation = selected_salutation;
                    }
                }
            };

            return result;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
        }

    }
}
