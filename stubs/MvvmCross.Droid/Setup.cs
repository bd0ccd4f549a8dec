// Stands in for MvvmCross.Droid.Platform and MvvmCross.Platform.Droid: the Android setup, the singleton that runs it once, and the current top activity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Platform.Droid.Platform
{
	public interface IMvxAndroidCurrentTopActivity
	{
		Activity Activity { get; }
	}

	// The Mvx activity last created or resumed, until it is destroyed; read from any thread.
	public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
	{
		static Activity _current;

		public Activity Activity => Volatile.Read(ref _current);

		internal static void Shown(Activity activity) => Volatile.Write(ref _current, activity);

		internal static void Gone(Activity activity) => Interlocked.CompareExchange(ref _current, null, activity);
	}
}

namespace MvvmCross.Droid.Platform
{
	public abstract class MvxAndroidSetup
	{
		IMvxApplication _app;

		protected MvxAndroidSetup(Context applicationContext) { ApplicationContext = applicationContext; }

		public Context ApplicationContext { get; }

		protected abstract IMvxApplication CreateApp();
		protected virtual IMvxTrace CreateDebugTrace() => null;
		protected virtual IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAppCompatViewPresenter(AndroidViewAssemblies);
		protected virtual IEnumerable<Assembly> AndroidViewAssemblies => new[] { GetType().Assembly };
		protected virtual IEnumerable<Assembly> ValueConverterAssemblies => new[] { _app.GetType().Assembly, GetType().Assembly }.Distinct();
		protected virtual void InitializeLastChance() { }

		// Every converter of ValueConverterAssemblies, named after its class less "ValueConverter" or "Converter".
		protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
		{
			foreach (var type in ValueConverterAssemblies.SelectMany(a => a.CreatableTypes()).Where(t => typeof(IMvxValueConverter).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null))
				registry.AddOrOverwrite(Regex.Replace(type.Name, "(Value)?Converter$", ""), (IMvxValueConverter)Activator.CreateInstance(type));
		}

		protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry) => MvxAndroidTargetBindings.Fill(registry);

		// The main-thread hook (at once on the main looper's thread, else posted to it), then CreateApp, the app's Initialize, the plugin bootstraps of the app's assembly, the navigation
		// services, the presenter, the converter and target binding registries, InitializeLastChance.
		public virtual void Initialize()
		{
			var handler = new Handler(Looper.MainLooper);
			MvxMainThread.Dispatch = action =>
			{
				if (Looper.MainLooper.IsCurrentThread) action();
				else handler.Post(action);
			};
			if (CreateDebugTrace() is IMvxTrace trace) Mvx.RegisterSingleton(trace);
			Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity());
			var converters = new MvxValueConverterRegistry();
			var targetFactories = new MvxTargetBindingFactoryRegistry();
			Mvx.RegisterSingleton<IMvxValueConverterRegistry>(converters);
			Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(targetFactories);

			_app = CreateApp();
			Mvx.RegisterSingleton(_app);
			_app.Initialize();
			foreach (var bootstrap in GetType().Assembly.CreatableTypes().Where(typeof(IMvxBootstrapAction).IsAssignableFrom))
				((IMvxBootstrapAction)Activator.CreateInstance(bootstrap)).Run();
			Mvx.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
			Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxViewDispatcher());
			Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
			Mvx.RegisterSingleton<IMvxNavigationSerializer>(new MvxNavigationSerializer());
			var presenter = CreateViewPresenter();
			Mvx.RegisterSingleton(presenter);
			Mvx.RegisterSingleton<IMvxViewPresenter>(presenter);
			FillValueConverters(converters);
			FillTargetFactories(targetFactories);
			InitializeLastChance();
		}
	}

	// Makes the app's setup (its one concrete MvxAndroidSetup) and runs it once, whoever asks first: the splash screen, an activity, a receiver.
	public class MvxAndroidSetupSingleton
	{
		static readonly object Gate = new object();
		static MvxAndroidSetupSingleton _instance;
		readonly MvxAndroidSetup _setup;
		bool _initialized;

		MvxAndroidSetupSingleton(MvxAndroidSetup setup) { _setup = setup; }

		public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
		{
			lock (Gate)
			{
				if (_instance != null) return _instance;
				var name = typeof(MvxAndroidSetup).Assembly.GetName().Name;
				var setupType = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(r => r.Name == name))
					.SelectMany(MvxViewModelTypes.LoadableTypes).First(t => t.IsSubclassOf(typeof(MvxAndroidSetup)) && !t.IsAbstract);
				return _instance = new MvxAndroidSetupSingleton((MvxAndroidSetup)Activator.CreateInstance(setupType, applicationContext));
			}
		}

		public void EnsureInitialized()
		{
			lock (Gate)
			{
				if (_initialized) return;
				_initialized = true;
				_setup.Initialize();
			}
		}
	}
}
