/*
 * Builds a settings screen where the user picks a display language and a restaurant and, when
 * editing is enabled, edits periods. Before the layout is set, the stored language alias is read
 * from the config table and resolved to a DisplayLanguage, which seeds both the view model and the
 * spinner position. Restaurant choice runs through a selection UI whose callback stores the choice
 * and closes that UI's view model. Each period becomes a SignUpPeriodItemFragment whose view model
 * is collected in PeriodVModels.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.util.widget;
using lanlaVo.Droid.cs.views_fragments.restaurant;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.ui.list;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.view_models.auth;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.view_models.utils;
using System.Linq;
using lanlaVo.Droid.cs.views_fragments.restaurant.tables;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.Droid.cs.views.auth;
using lanlaVo.cs.utils;
using Plugin.DownloadManager;
using SQLite;
using Android.Content.PM;

namespace lanlaVo.Droid.cs.views.utils {
    /// <summary>
    /// Portrait only, keyboard hidden on entry, and SingleTop so that a launch while this activity
    /// is on top reuses the instance.
    /// </summary>
    [Activity(Label = "SettingsActivity", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden, LaunchMode = LaunchMode.SingleTop)]
    public class SettingsActivity : OPTBaseAndroidFragmentActivity<SettingsVModel> {

        private Spinner spinner = null;
        private TextView selected_restaurant_name = null;
        private bool is_spinner_initialed = false;

        protected override void OnViewModelSet() {
            var display_language_service = MvvmCross.Platform.Mvx.Resolve<IDisplayLanguageService>();
            // Reads the _display_language config row, whose Value is the alias passed to the
            // language service.
            DbFConfig display_language_db = DbFConfig.Get("_display_language");
            DisplayLanguage display_language_selection = display_language_service.GetDisplayLanguageByAlias(display_language_db.Value);

            // Assigned before SetContentView and the base call, so it is in place before any view
            // is created.
            ViewModel.SelectedDisplayLanguage = display_language_selection;

            SetContentView(Resource.Layout.layout_utils_activity_settings);
            base.OnViewModelSet();

            selected_restaurant_name = FindViewById<TextView>(Resource.Id.selected_restaurant_name);
            selected_restaurant_name.Click += (sender, evt) => {
                // The callback receives the selection UI's view model and the chosen item; the
                // item is stored even when vm is null, and only a non-null vm is closed.
                ViewModel.ShowRestaurantSelectionUI((vm, selected_item) => {
                    ViewModel.SelectedRestaurant = selected_item;
                    if (vm != null) {
                        vm.Close();
                    }
                });
            };
            var text_provider = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Localization.IMvxTextProvider>();

            // The action bar title is set only when a toolbar exists.
            if (toolbar != null) {
                SupportActionBar.Title = text_provider.GetText("", "", "title_settings");
            }
            Title = text_provider.GetText("", "", "title_view_reservation");

            spinner = FindViewById<Spinner>(Resource.Id.language_selection_spinner);
            // ORDER is used directly as the spinner position, and ItemSelected maps positions back
            // through ViewModel.DisplayLanguages, so ORDER is expected to equal the language's
            // index in that list.
            spinner.SetSelection(display_language_selection.ORDER);
            spinner.ItemSelected += (sender, args) => {
                DisplayLanguage selected_lang = null;
                if (args.Position >= 0) {
                    DisplayLanguage language = ViewModel.DisplayLanguages[args.Position];
                    // Only a different alias updates the view model, so selecting the language
                    // that is already chosen changes nothing.
                    if (ViewModel.SelectedDisplayLanguage == null || ViewModel.SelectedDisplayLanguage.ALIAS != language.ALIAS) {
                        selected_lang = language;
                        ViewModel.SelectedDisplayLanguage = selected_lang;
                    }
                }
            };
            
            // Periods are added only when editing is enabled, all in one transaction committed
            // after the loop.
            if (ViewModel.EditPeriodsEnabled) {
                var transaction = SupportFragmentManager.BeginTransaction();

                foreach (var period in ViewModel.Periods) {
                    var name = period.Name;
                    var id = period.Id;
                    // Ids above zero are passed as editable; zero or negative ids are passed as
                    // not editable.
                    var is_editable = id > 0;

                    var total_cover = period.TotalCover;

                    // Period bounds are stored as Unix timestamps and converted to local
                    // date-times for the fragment.
                    var from = DateTimeHelper.UnixTimeStampToLocalDateTime(period.TimeFromTs);
                    var to = DateTimeHelper.UnixTimeStampToLocalDateTime(period.TimeToTs);

                    var period_input_item = SignUpPeriodItemFragment.NewInstance(
                        id,
                        name,
                        from,
                        to,
                        total_cover,
                        is_editable,
                        2131034304
                    );
                    // Each fragment's view model is added to PeriodVModels, linking the settings
                    // view model to every period input.
                    ViewModel.PeriodVModels.Add(period_input_item.ViewModel);
                    // Cast to the support Fragment type that the support transaction takes.
                    transaction.Add(Resource.Id.period_selection_wrapper, (Android.Support.V4.App.Fragment)period_input_item);
                }

                transaction.Commit();
            }

            // Errors are shown in the toolbar_wrapper container.
            ViewModel.ErrorHandler.WRAPPER_ID = Resource.Id.toolbar_wrapper;
        }

        protected override void OnStart() {
            base.OnStart();
            // Unlike the check-in and check-out screens, there is no Dependent check: the up arrow
            // replaces the drawer indicator whenever both the drawer and the action bar exist.
            if (drawer != null && SupportActionBar != null) {
                drawer.ActionBarDrawerToggle.DrawerIndicatorEnabled = false;
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }
        }

        protected override void OnDestroy() {
            base.OnDestroy();
        }
    }
}
