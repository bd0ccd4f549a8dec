/*
 * Backs the settings screen: restaurant choice, display language and meal periods, saved together
 * through SaveCommand. The constructor uses the enterprise flag to decide which parts can be
 * edited: enterprise setups may pick a restaurant, and the others edit periods. For editable
 * periods it builds three default slots and places each locally saved period onto the free slot it
 * overlaps most. Saving writes the restaurant id and language locally at once. It then either
 * posts the enabled periods to the server and restarts on success, or restarts directly. Listeners
 * follow the request through the OnStart, OnComplete and OnSuccess events.
 */
using System;
using System.Net.Http;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Localization;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.ui.list;
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.app.utils.localization;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.view_models.auth;
using lanlaVo.cs.view_models.user;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.db;

namespace lanlaVo.cs.view_models.utils
{
    public class SettingsVModel : BaseViewModel
    {
        /// <summary>
        /// Collects server errors and shows them when the save request fails.
        /// </summary>
        public AbstractErrorHandler ErrorHandler = null;
        /// <summary>
        /// Three slots in the order lunch, af_tea, dinner, unless saved periods replace them; empty
        /// when periods are not editable.
        /// </summary>
        public List<Period> Periods = null;
        /// <summary>
        /// Starts empty here; DoSaveAction posts only the rows with IsEnable set.
        /// </summary>
        public List<SignUpFormPeriodVModel> PeriodVModels = null;

        /// <summary>
        /// Raised from the save request's callbacks with the view model as both sender and
        /// argument.
        /// </summary>
        public event EventHandler<IMvxViewModel> OnStart;
        public event EventHandler<IMvxViewModel> OnComplete;
        public event EventHandler<JObject> OnSuccess;

        public bool EditPeriodsEnabled { get; private set; }
        public bool SelectRestaurantEnabled { get; private set; }

        private OptionsListItem _selected_restaurant = null;

        private bool _is_loading = false;
        public bool Enabled
        {
            // Read as the inverse of the loading flag.
            get { return !_is_loading; }
            set { IsLoading = value; }
        }

        public OptionsListItem SelectedRestaurant
        {
            get
            {
                return _selected_restaurant;
            }
            set
            {
                // Only the name property is announced; a binding to SelectedRestaurant itself gets
                // no change notice.
                _selected_restaurant = value;
                RaisePropertyChanged(() => SelectedRestaurantName);
            }
        }

        public string SelectedRestaurantName
        {
            get
            {
                return SelectedRestaurant != null ? SelectedRestaurant.Name : null;
            }
        }

        public bool IsLoading
        {
            get
            {
                return _is_loading;
            }
            set
            {
                // Also announces Enabled, because Enabled is computed from the same field.
                _is_loading = value;
                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => Enabled);
            }
        }

        /* Constructors */

        public SettingsVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            PeriodVModels = new List<SignUpFormPeriodVModel>();
            ErrorHandler = Mvx.Resolve<AbstractErrorHandler>();

            AbstractCommonActions common_actions = Mvx.Resolve<AbstractCommonActions>();

            // Seeds the selection from the app-wide restaurant, so the screen opens on the current
            // one.
            GlobalSelectedRestaurant selected_restaurant = Mvx.Resolve<GlobalSelectedRestaurant>();
            if (selected_restaurant != null)
            {
                SelectedRestaurant = new OptionsListItem(selected_restaurant.Name, Convert.ToString(selected_restaurant.Id));
            }

            // Restaurant selection is offered only to enterprise setups, and then only when the
            // stored list has more than one entry. One available restaurant gives false, while a
            // missing or empty stored value leaves it true.
            SelectRestaurantEnabled = common_actions.IsEnterprise();
            if (SelectRestaurantEnabled)
            {
                string available_restaurants_val = DbHelper.GetConfigValue("_available_restaurants");
                if (!String.IsNullOrEmpty(available_restaurants_val))
                {
                    JArray available_restaurant_list = JArray.Parse(available_restaurants_val);
                    SelectRestaurantEnabled = available_restaurant_list.Count > 1;
                }
            }

            // Period editing is the mirror case: it is enabled exactly when the setup is not
            // enterprise.
            EditPeriodsEnabled = !common_actions.IsEnterprise();
            if (EditPeriodsEnabled)
            {
                // Default slots are second counts converted to local time for display. Lunch ends
                // 60 seconds before af_tea starts, and dinner starts one second after af_tea ends.
                Period lunch = new Period()
                {
                    Name = TextHelper.GetDisplayText("label_meal_period_lunch"),
                    TimeFromTs = 10800,
                    TimeToTs = 23340
                };
                lunch.TimeFromDesc = DateTimeHelper.ToString(DateTimeHelper.UnixTimeStampToLocalDateTime(lunch.TimeFromTs), DateTimeHelper.DEFAULT_TIME_12_FORMAT);
                lunch.TimeToDesc = DateTimeHelper.ToString(DateTimeHelper.UnixTimeStampToLocalDateTime(lunch.TimeToTs), DateTimeHelper.DEFAULT_TIME_12_FORMAT);

                Period af_tea = new Period()
                {
                    Name = TextHelper.GetDisplayText("label_meal_period_af_tea"),
                    TimeFromTs = 23400,
                    TimeToTs = 35999
                };
                af_tea.TimeFromDesc = DateTimeHelper.ToString(DateTimeHelper.UnixTimeStampToLocalDateTime(af_tea.TimeFromTs), DateTimeHelper.DEFAULT_TIME_12_FORMAT);
                af_tea.TimeToDesc = DateTimeHelper.ToString(DateTimeHelper.UnixTimeStampToLocalDateTime(af_tea.TimeToTs), DateTimeHelper.DEFAULT_TIME_12_FORMAT);

                Period dinner = new Period()
                {
                    Name = TextHelper.GetDisplayText("label_meal_period_dinner"),
                    TimeFromTs = 36000,
                    TimeToTs = 53940
                };
                dinner.TimeFromDesc = DateTimeHelper.ToString(DateTimeHelper.UnixTimeStampToLocalDateTime(dinner.TimeFromTs), DateTimeHelper.DEFAULT_TIME_12_FORMAT);
                dinner.TimeToDesc = DateTimeHelper.ToString(DateTimeHelper.UnixTimeStampToLocalDateTime(dinner.TimeToTs), DateTimeHelper.DEFAULT_TIME_12_FORMAT);

                Periods = new List<Period>() { lunch, af_tea, dinner };

                // Three or more saved periods replace the defaults outright, and the constructor
                // ends here.
                List<Period> saved_periods = Mvx.Resolve<IPeriodService>().GetAllPeriods();
                if (saved_periods.Count >= 3)
                {
                    Periods = saved_periods;
                    return;
                }

                // Default slots still free to be taken, keyed by their index in Periods.
                Dictionary<int, Period> defaults = new Dictionary<int, Period>();
                for (int i = 0, l = Periods.Count; i < l; i++)
                {
                    defaults[i] = Periods[i];
                }

                // Each saved period goes to the free slot it overlaps most, where overlap runs
                // from the later start to the earlier end. A saved period from 30000 to 40000
                // overlaps af_tea by 35999 minus 30000, which is 5999, and dinner by 40000 minus
                // 36000, which is 4000. It therefore takes af_tea's slot when WithinPeriod accepts
                // both.
                foreach (Period period in saved_periods)
                {
                    int? srch = null;
                    long srch_srv_ov_tm = 0;
                    foreach (KeyValuePair<int, Period> pair in defaults)
                    {
                        int inx = pair.Key;
                        Period item = pair.Value;
                        if (DateTimeHelper.WithinPeriod(item.TimeFromTs, item.TimeToTs, period.TimeFromTs, period.TimeToTs))
                        {
                            long fr = period.TimeFromTs < item.TimeFromTs ? item.TimeFromTs : period.TimeFromTs;
                            long to = period.TimeToTs > item.TimeToTs ? item.TimeToTs : period.TimeToTs;
                            long srv_ov_tm = to - fr;
                            // The test is strictly greater, so on equal overlap the slot met first
                            // in the dictionary keeps the match.
                            if (srch == null || (srv_ov_tm > srch_srv_ov_tm))
                            {
                                srch = inx;
                                srch_srv_ov_tm = srv_ov_tm;
                            } 
                        }
                    }

                    if (srch != null)
                    {
                        int _srch = (int)srch;

                        Period dflt = Periods[_srch];

                        Periods[_srch] = period;

                        // A taken slot leaves the pool, so two saved periods never share one; a
                        // saved period that matches no free slot is left out of Periods.
                        defaults.Remove(_srch);
                    }
                }

                // Slots whose Id is 0 are refilled from the remaining defaults, each time taking
                // the first key the dictionary yields.
                if (defaults.Count > 0)
                { 
                    for (int i = 0, l = Periods.Count; i < l; i++)
                    {
                        if (Periods[i].Id == 0 && defaults.Count > 0)
                        {
                            int _1st_inx = defaults.Keys.ElementAt(0);
                            Periods[i] = defaults[_1st_inx];
                            defaults.Remove(_1st_inx);
                        }
                    }
                }
            }
            else
            {
                // Enterprise setups get an empty list, so no periods are shown or posted.
                Periods = new List<Period>();
            }
        }

        public override string GetName()
        {
            return "action_settings";
        }

        public override void Start()
        {
            base.Start();
        }

        private DisplayLanguage _selected_display_language { get; set; }

        public DisplayLanguage SelectedDisplayLanguage
        {
            get { return _selected_display_language; }
            set
            {
                _selected_display_language = value;
                RaisePropertyChanged(() => SelectedDisplayLanguage);
            }
        }

        /// <summary>
        /// Empty string rather than null when no language is chosen.
        /// </summary>
        public string SelectedDisplayLanguageAlias
        {
            get
            {
                return SelectedDisplayLanguage != null ? SelectedDisplayLanguage.ALIAS : "";
            }
        }

        private MvxObservableCollection<DisplayLanguage> _display_languages { get; set; }

        public MvxObservableCollection<DisplayLanguage> DisplayLanguages
        {
            // Built once, on first read, from the language service; later reads return the same
            // collection, so languages added to the service afterwards do not appear.
            get
            {
                if (_display_languages == null)
                {
                    IDisplayLanguageService _display_language_svc = Mvx.Resolve<IDisplayLanguageService>();

                    _display_languages = new MvxObservableCollection<DisplayLanguage>();

                    List<DisplayLanguage> languages = _display_language_svc.GetAllDisplayLanguages();
                    foreach (DisplayLanguage language in languages)
                    {
                        _display_languages.Add(language);
                    }
                }
                return _display_languages;
            }
        }

        /// <summary>
        /// Builds option items from the stored _available_restaurants JSON array, reading name,
        /// value and logo from each entry, and shows them in a picker; with no stored value nothing
        /// is shown. The callback receives the picker and the confirmed item, and is skipped when
        /// null.
        /// </summary>
        public void ShowRestaurantSelectionUI(Action<AbstractOptionsListVModel, OptionsListItem> OnSelectedAction)
        {
            String available_restaurants_val = DbHelper.GetConfigValue("_available_restaurants");
            if (!String.IsNullOrEmpty(available_restaurants_val))
            {
                JArray available_restaurant_list = JArray.Parse(available_restaurants_val);
                ObservableCollection<OptionsListItem> items = new ObservableCollection<OptionsListItem>();
                for (int i = 0, l = available_restaurant_list.Count; i < l; i++)
                {
                    JObject value_obj = (available_restaurant_list[i] as JObject);

                    String name_val = JsonHelper.getString(value_obj, "name");
                    String id_val = JsonHelper.getString(value_obj, "value");
                    String logo_val = JsonHelper.getString(value_obj, "logo");

                    OptionsListItem item = new OptionsListItem(name_val, id_val, logo_val);
                    items.Add(item);
                }

                AbstractOptionsListVModel list_view_model = Mvx.Resolve<AbstractOptionsListVModel>();
                list_view_model.Title = TextHelper.GetDisplayText("title_select_restaurant");
                list_view_model.Items = items;
                list_view_model.OnConfirmSelected += (object sender, OptionsListItem selected_item) =>
                {
                    if (OnSelectedAction != null) OnSelectedAction(list_view_model, selected_item);
                };

                list_view_model.Show();
            }
        }

        private void SelectRestaurant(OptionsListItem item)
        {
            SelectedRestaurant = item;
        }

        /// <summary>
        /// Applies the restaurant and the language locally before any request, so both are written
        /// even if the period save later fails.
        /// </summary>
        private void DoSaveAction()
        {
            // Non-enterprise setups store restaurant id 0; enterprise setups use the selected
            // item's value, which Convert.ToInt32 must be able to parse.
            string selected_restaurant_val = "0";
            AbstractCommonActions common_actions = Mvx.Resolve<AbstractCommonActions>();
            if (common_actions.IsEnterprise())
            {
                selected_restaurant_val = SelectedRestaurant.Value;
            }

            GlobalSelectedRestaurant globalres = Mvx.Resolve<GlobalSelectedRestaurant>();
            globalres.Id = Convert.ToInt32(selected_restaurant_val);

            DbHelper.Replace(new DbFConfig("_display_language", SelectedDisplayLanguage.ALIAS));

            OPTResxTextProvider provider = (OPTResxTextProvider)Mvx.Resolve<IMvxTextProvider>();
            provider.setCurrentLanguage(SelectedDisplayLanguage.ALIAS);

            // EditPeriodsEnabled was set in the constructor as the negation of the enterprise
            // flag, so this branch is the non-enterprise path.
            if (EditPeriodsEnabled)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                JArray period_list = new JArray();

                for (int i = 0, l = PeriodVModels.Count; i < l; i++)
                {
                    SignUpFormPeriodVModel _data = PeriodVModels[i];
                    // Disabled rows are left out of the request entirely.
                    if (_data.IsEnable)
                    {
                        JObject period = new JObject();
                        period["id"] = _data.Id;
                        period["name"] = _data.Name;
                        // Start and end times are turned into Unix seconds, converted back to
                        // local time, and sent as 24-hour text.
                        period["start_time"] = DateTimeHelper.ToString(DateTimeHelper.UnixTimeStampToLocalDateTime(
                                    DateTimeHelper.GetUnixSeconds(_data.StartTime)), DateTimeHelper.DEFAULT_TIME_24_FORMAT);
                        period["end_time"] = DateTimeHelper.ToString(DateTimeHelper.UnixTimeStampToLocalDateTime(
                                    DateTimeHelper.GetUnixSeconds(_data.EndTime)), DateTimeHelper.DEFAULT_TIME_24_FORMAT);
                        period["max_cover"] = _data.MaxCover;
                        period_list.Add(period);
                    }
                }

                // The period array is sent as one JSON string under the periods key, not as nested
                // fields.
                data.Add("periods", period_list.ToString());

                NetworkAction.execute(RequestType.POST,
                    this,
                    "admin/utils/config/save/",
                    data,
                    new ResponseActionables()
                    {
                        onStart = (IMvxViewModel view_model, HttpClient client) =>
                        {
                            // IsLoading drives Enabled, so the screen reads as disabled while the
                            // request runs.
                            IsLoading = true;
                            if (OnStart != null) OnStart(view_model, view_model);
                        },
                        onComplete = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) =>
                        {
                            IsLoading = false;
                            if (OnComplete != null) OnComplete(view_model, view_model);
                        },
                        onSuccess = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                        {
                            // RestartApp is called before OnSuccess is raised.
                            Mvx.Resolve<AbstractCommonActions>().RestartApp();

                            if (OnSuccess != null) OnSuccess(view_model, json);
                        },
                        onError = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                        {
                            // Errors from the response JSON are loaded into ErrorHandler before it
                            // shows them.
                            IErrorCreator error_creator = Mvx.Resolve<IErrorCreator>();
                            error_creator.ProcessErrors(ErrorHandler, json);
                            ErrorHandler.showErrors();
                        }
                    }
                );

            }
            else
            {
                // With nothing to post, the app restarts straight away with the new language and
                // restaurant.
                common_actions.RestartApp();
            }
        }

        private IMvxCommand _saveCommand;
        public ICommand SaveCommand
        {
            get
            {
                // Created on first read and reused after that.
                _saveCommand = _saveCommand ?? new MvvmCross.Core.ViewModels.MvxCommand(DoSaveAction);
                return _saveCommand;
            }
        }
    }
}
