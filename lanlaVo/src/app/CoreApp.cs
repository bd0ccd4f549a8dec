/*
 * Configures the MvvmCross IoC container at startup and chooses the first view model. Convention
 * scans register this assembly's types ending in Service as lazy singletons, types ending in
 * Action as a new instance per resolve, and types starting with Global from the assembly of
 * GlobalAvailableRestaurants under their own type. Explicit registrations follow the scans. A
 * later registration for the same interface replaces an earlier one, so this order decides which
 * implementation wins.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Json;
using MvvmCross.Plugins.Network.Rest;
using MvvmCross.Localization;
using lanlaVo.cs.view_models;
using System;
using Newtonsoft.Json.Linq;
using Acr.UserDialogs;
using lanlaVo.cs.services;
using lanlaVo.cs.app.utils;
using System.Reflection;
using lanlaVo.cs.app.utils.localization;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using lanlaVo.cs.services.person;
using lanlaVo.cs.services.reservation;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.services.auth;

namespace lanlaVo.cs.app
{
    public class CoreApp : MvxApplication
    {
        public override void Initialize()
        {

            //Service and Action classes
            CreatableTypes()
                .EndingWith("Service")
                .AsInterfaces()
                .RegisterAsLazySingleton();

            // Dynamic registration builds a fresh instance on every resolve, so Action objects
            // keep no state between uses.
            CreatableTypes()
                .EndingWith("Action")
                .AsInterfaces()
                .RegisterAsDynamic();

            // These types are registered by concrete type rather than by interface, so callers
            // resolve the class itself. One shared instance is built on first resolve.
            CreatableTypes(typeof(GlobalAvailableRestaurants).GetTypeInfo().Assembly)
                .StartingWith("Global")
                .AsTypes()
                .RegisterAsLazySingleton();

            /// Override MvvmCross default service
            /// Calculation Service
            Mvx.RegisterType<ICalculation, Calculation>();
            Mvx.RegisterType<IMvxRestClient, MvxRestClient>();
            Mvx.RegisterType<IMvxJsonConverter, MvxJsonConverter>();
            Mvx.RegisterType<IMvxBundle, MvxBundle>();
            Mvx.RegisterType<IMvxLanguageBinder, OPTLanguageBinder>();

            Mvx.LazyConstructAndRegisterSingleton<ISalutationService, SalutationService>();
            Mvx.LazyConstructAndRegisterSingleton<IRsvnChannelService, RsvnChannelService>();
            Mvx.LazyConstructAndRegisterSingleton<ITableService, TableService>();
            Mvx.LazyConstructAndRegisterSingleton<IPeriodService, PeriodService>();
            Mvx.LazyConstructAndRegisterSingleton<IAuthService, AuthService>();

            // The factory delays reading UserDialogs.Instance until the first resolve.
            Mvx.RegisterSingleton<IUserDialogs>(() => UserDialogs.Instance);

            // Set start point
            Mvx.RegisterSingleton<IMvxAppStart>(new MvxAppStart<PreloadVModel>());

            /*** Observer and Network Changes ***/
            CrossConnectivity.Current.ConnectivityChanged += (s, e) =>
            {
            };
        }

    }
}
