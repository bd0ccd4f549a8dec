/*
 * Bootstraps the Android side of an MvvmCross app; MvvmCross calls these overrides during startup.
 * CreateApp fills the Mvx IoC container with Android implementations of the shared abstractions
 * and then returns the core app. The other overrides supply a custom presenter, trace, value
 * converter and binding targets, and extra view assemblies. InitializeLastChance runs afterwards.
 * It registers the resource text provider, picks the display language from stored config or the
 * device locale, and then loads the DownloadCache plugin.
 */
using System.Collections.Generic;
using System.Reflection;

using Android.Content;
using Android.Runtime;
using Android.Text.Format;
using Android.Util;
using Android.Views;
using Android.Widget;

using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Localization;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;

using lanlaVo.cs.app;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.helpers.utils.localization;
using lanlaVo.cs.app.opt.services;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.app.opt.ui.list;
using lanlaVo.cs.app.opt.view.messaging;
using lanlaVo.cs.app.utils;
using lanlaVo.cs.app.utils.localization;
using lanlaVo.cs.db;
using lanlaVo.cs.db.connection;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.services.chat;
using lanlaVo.cs.services.chat.auth;
using lanlaVo.cs.services.datetime;
using lanlaVo.cs.services.events.phone;
using lanlaVo.cs.services.reservation;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.services.utils.print;
using lanlaVo.cs.view_holders.promotion;
using lanlaVo.cs.view_holders.reservation;
using lanlaVo.cs.view_holders.restaurant;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.Droid.cs.app.opt;
using lanlaVo.Droid.cs.app.opt.core.presenter;
using lanlaVo.Droid.cs.app.opt.helpers;
using lanlaVo.Droid.cs.app.opt.helpers.messaging;
using lanlaVo.Droid.cs.app.opt.helpers.utils.localization;
using lanlaVo.Droid.cs.app.opt.services;
using lanlaVo.Droid.cs.app.opt.ui.handlers;
using lanlaVo.Droid.cs.app.opt.ui.list;
using lanlaVo.Droid.cs.app.opt.ui.spinner;
using lanlaVo.Droid.cs.app.opt.ui.web;
using lanlaVo.Droid.cs.db.connection;
using lanlaVo.Droid.cs.services.bindings;
using lanlaVo.Droid.cs.services.chat;
using lanlaVo.Droid.cs.services.chat.auth;
using lanlaVo.Droid.cs.services.chat.listener;
using lanlaVo.Droid.cs.services.datetime;
using lanlaVo.Droid.cs.services.events.phone;
using lanlaVo.Droid.cs.services.reservation;
using lanlaVo.Droid.cs.services.utils;
using lanlaVo.Droid.cs.services.utils.print;
using lanlaVo.Droid.cs.view_holders.promotion;
using lanlaVo.Droid.cs.view_holders.reservation;
using lanlaVo.Droid.cs.view_holders.restaurant;
using lanlaVo.Droid.cs.views_fragments.reservation;
using lanlaVo.Droid.cs.views_fragments.restaurant;
using lanlaVo.Droid.cs.views_fragments.restaurant.tables;
using lanlaVo.resources;

using Com.Github.Sundeepk.Compactcalendarview;

namespace lanlaVo.Droid
{
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext) : base(applicationContext) 
        {
        }

        protected override IMvxApplication CreateApp()
        {
            // Both presenter interfaces map to the same class through RegisterType, so each
            // resolve builds a new presenter rather than sharing one.
            Mvx.RegisterType<IMvxAndroidViewPresenter, OPTAndroidViewPresenter>();
            Mvx.RegisterType<IMvxViewPresenter, OPTAndroidViewPresenter>();

            Mvx.LazyConstructAndRegisterSingleton<IDateTimeService, AndroidDateTimeService>();
            Mvx.LazyConstructAndRegisterSingleton<IErrorCreator, AndroidErrorCreator>();

            // Scans the whole assembly holding AndroidDateTimeService and binds each creatable
            // class whose name ends in "Service" to every interface it implements, as a lazy
            // singleton. AsInterfaces covers only interfaces, so mappings to abstract base classes
            // still need the explicit lines below.
            typeof(AndroidDateTimeService).Assembly.CreatableTypes()
                .EndingWith("Service").AsInterfaces().RegisterAsLazySingleton();

            // Same scan for classes whose names end in "Creator".
            typeof(AndroidDateTimeService).Assembly.CreatableTypes()
                .EndingWith("Creator").AsInterfaces().RegisterAsLazySingleton();

            // RegisterType gives a fresh instance on each resolve, so each dialog fragment,
            // selector, handler and view holder below is newly built per use instead of shared.
            Mvx.RegisterType<IMessageDisplay, AndroidMessageDisplay>();
            Mvx.RegisterType<IFactoryCheckinTbStatus, CheckinTableStatusDialogFragment>();
            Mvx.RegisterType<IFactoryYesNoViewModel, YesNoActionDialogFragment>();
            Mvx.RegisterType<IFactoryCheckoutYesNoViewModel, CheckoutYesNoActionDialogFragment>();
            Mvx.RegisterType<IFactoryYesNoListMsgItemViewModel, YesNoListMsgActionDialogFragment>();
            Mvx.RegisterType<IFactoryRsvnList, ReservationsListOfTableDialogFragment>();
            Mvx.RegisterType<IFactoryRsvnAssignTables, ReservationAssignTablesDialogFragment>();
            Mvx.RegisterType<IFactoryMakeRsvnAssignTables, MakeReservationTablesDialogFragment>();
            Mvx.RegisterType<AbstractDateSelector, AndroidDateSelector>();
            Mvx.RegisterType<AbstractTimeSelector, AndroidTimeSelector>();
            Mvx.RegisterType<AbstractErrorHandler, AndroidErrorHandler>();
            Mvx.RegisterType<AbstractErrorItem, AndroidErrorItemHandler>();
            Mvx.RegisterType<AbstractCommonActions, AndroidCommonActions>();
            Mvx.RegisterType<AbReservationItemViewHolder, AndroidReservationItemViewHolder>();
            Mvx.RegisterType<AbTableItemViewHolder, AndroidTableItemViewHolder>();
            Mvx.RegisterType<AbBenefitItemViewHolder, AndroidBenefitItemViewHolder>();
            Mvx.RegisterType<AbstractOptionsListVModel, AndroidOptionsListVModel>();

            // ConstructAndRegisterSingleton builds these at once, so their constructors run inside
            // CreateApp. ILocaleHelper must be ready here because InitializeLastChance resolves
            // it.
            Mvx.ConstructAndRegisterSingleton<ILocaleHelper, AndroidLocaleHelper>();
            Mvx.ConstructAndRegisterSingleton<IConfigManager, AndroidConfigManager>();
            Mvx.ConstructAndRegisterSingleton<AbstractDbConn, AndroidDbConn>();
            // These lazy singletons are built only on their first resolve and reused after that.
            Mvx.LazyConstructAndRegisterSingleton<AbstractPrintService, AndroidPrintService>();
            Mvx.LazyConstructAndRegisterSingleton<IPreferenceService, AndroidPreferenceService>();
            Mvx.LazyConstructAndRegisterSingleton<AbstractChatService, AndroidChatService>();
            Mvx.LazyConstructAndRegisterSingleton<AbRegistrationResponseListener, AndroidUserLoginListener>();
            Mvx.LazyConstructAndRegisterSingleton<AbUserLogoutResponseListener, AndroidUserLogoutListener>();
            // A per-resolve registration, unlike the chat singletons around it.
            Mvx.RegisterType<AbstractChatRegisterService, ChatRegisterService>();
            Mvx.ConstructAndRegisterSingleton<INotificationService, AndroidNotificationService>();
            Mvx.ConstructAndRegisterSingleton<AbstractCallStateEvtHandler, AndroidCallStateEvtHandler>();

            System.Console.WriteLine("Core app setup called");
            // MvvmCross takes this as the shared application object.
            return new CoreApp();
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // Builds the presenter from the extended view assembly list below, so it can see the
            // custom widget assemblies.
            return new OPTAndroidViewPresenter(AndroidViewAssemblies);
        }

        protected override IMvxTrace CreateDebugTrace()
        {
            // Replaces the default MvvmCross debug trace with the app's own.
            return new OPTrace();
        }

        protected override void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            base.FillValueConverters(registry);
            // AddOrOverwrite runs after the base fill, so this converter replaces any converter
            // already registered under "Language".
            registry.AddOrOverwrite("Language", new MvxLanguageConverter());
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            // Adds a custom "HeightMatchWidth" target for any View, and does so before the base
            // factories are filled.
            registry.RegisterCustomBindingFactory<View>("HeightMatchWidth", v => new HeightMatchWidthBinding(v));
            base.FillTargetFactories(registry);

            // The compat spinner selection bindings are registered after the base set.
            MvxCompatSpinnerSelectedItemIndexBinding.Register(registry);
            MvxCompatSpinnerSelectedItemBinding.Register(registry);
        }

        protected override IEnumerable<Assembly> ValueConverterAssemblies
        {
            get
            {
                // Returns the base list unchanged; no extra converter assemblies are added.
                var toReturn = base.ValueConverterAssemblies;
                return toReturn;
            }
        }

        protected override IEnumerable<Assembly> AndroidViewAssemblies
        {
            get
            {
                // Copies the base assemblies and then appends the ones holding custom widgets, so
                // layouts can name those widgets. No check is made for duplicates, so an assembly
                // shared by several of these types appears more than once.
                var toReturn = new List<Assembly>(base.AndroidViewAssemblies);
                toReturn.Add(typeof(RsvnPageListView).Assembly);
                toReturn.Add(typeof(OPTListView).Assembly);
                toReturn.Add(typeof(CompactCalendarView).Assembly);
                toReturn.Add(typeof(TbStatusGridView).Assembly);
                toReturn.Add(typeof(YesNoListMsgListView).Assembly);
                toReturn.Add(typeof(TableAutoCompleteInput).Assembly);
                toReturn.Add(typeof(OPTWebView).Assembly);
                return toReturn;
            }
        }

        protected override void InitializeLastChance()
        {
            // The Strings resource type is the only text source given to the provider.
            var oriTypes = new List<System.Type> { typeof(Strings) };

            // Registered before the cast below, which depends on the registered instance being an
            // OPTResxTextProvider.
            Mvx.RegisterSingleton<IMvxTextProvider>(new OPTResxTextProvider(oriTypes));

            var currLang = "";

            // A null result means no language has been stored yet, such as on the first launch.
            var langPref = DbFConfig.Get("_display_language");
            if (langPref != null)
            {
                currLang = langPref.Value;
            }
            else
            {
                string lang = Mvx.Resolve<ILocaleHelper>().GetDeviceLanguage();
                // The comparison is exact and case-sensitive. A device language of "zh" maps to
                // "tc", while "fr", "ja" or "ZH" all fall back to "en".
                string setLang = lang.Equals("zh") ? "tc" : "en";
                // Saves the chosen code so later launches take the stored branch and skip the
                // device check.
                DbHelper.Replace(new DbFConfig("_display_language", setLang));
                currLang = setLang;
            }

            var provider = (OPTResxTextProvider)Mvx.Resolve<IMvxTextProvider>();
            // Sets the language before the base initialization runs.
            provider.setCurrentLanguage(currLang);

            base.InitializeLastChance();

            // Makes sure the DownloadCache plugin is loaded once base initialization has finished.
            MvvmCross.Plugins.DownloadCache.PluginLoader.Instance.EnsureLoaded();
        }
    }
}
