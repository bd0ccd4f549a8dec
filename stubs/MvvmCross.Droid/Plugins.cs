// Stands in for the Android side of the MvvmCross plugins the app bootstraps (Color, Json, File, Messenger, ResxLocalization, Visibility, DownloadCache) and Cheesebaron's Connectivity plugin.
using System;
using System.Globalization;
using Android.Graphics;
using Android.Views;
using ModernHttpClient;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Platform.UI;
using MvvmCross.Plugins.Color;
using MvvmCross.Plugins.DownloadCache;
using Plugin.Connectivity;

namespace MvvmCross.Plugins.Color
{
	// The colour converters give Android colours.
	public class PluginLoader : IMvxPluginLoader, IMvxNativeColor
	{
		public void EnsureLoaded() => Mvx.RegisterSingleton<IMvxNativeColor>(this);

		public object ToNative(MvxColor color) => new Android.Graphics.Color(color.A << 24 | color.R << 16 | color.G << 8 | color.B);
	}
}

namespace MvvmCross.Plugins.Json
{
	public class PluginLoader : IMvxPluginLoader
	{
		public void EnsureLoaded() => Mvx.RegisterType<IMvxJsonConverter, MvxJsonConverter>();
	}
}

namespace MvvmCross.Plugins.File
{
	// The app uses nothing of this plugin.
	public class PluginLoader : IMvxPluginLoader
	{
		public void EnsureLoaded() { }
	}
}

namespace MvvmCross.Plugins.Messenger
{
	// The app uses nothing of this plugin.
	public class PluginLoader : IMvxPluginLoader
	{
		public void EnsureLoaded() { }
	}
}

namespace MvvmCross.Plugins.ResxLocalization
{
	// The "Language" converter; the text provider is the app's own.
	public class PluginLoader : IMvxPluginLoader
	{
		public void EnsureLoaded() => Mvx.Resolve<IMvxValueConverterRegistry>().AddOrOverwrite("Language", new MvvmCross.Localization.MvxLanguageConverter());
	}
}

namespace MvvmCross.Plugins.Visibility
{
	// True, non-zero, non-empty or non-null shows the view, anything else makes it Gone; the inverted converter the other way round.
	public class MvxVisibilityValueConverter : MvxValueConverter
	{
		protected virtual bool Inverted => false;

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => IsVisible(value) != Inverted ? ViewStates.Visible : ViewStates.Gone;

		internal static bool IsVisible(object value) => value is bool b ? b : value is int i ? i != 0 : value is string s ? s.Length > 0 : value != null;
	}

	public class MvxInvertedVisibilityValueConverter : MvxVisibilityValueConverter
	{
		protected override bool Inverted => true;
	}

	public class PluginLoader : IMvxPluginLoader
	{
		public void EnsureLoaded()
		{
			var registry = Mvx.Resolve<IMvxValueConverterRegistry>();
			registry.AddOrOverwrite("Visibility", new MvxVisibilityValueConverter());
			registry.AddOrOverwrite("InvertedVisibility", new MvxInvertedVisibilityValueConverter());
		}
	}
}

namespace MvvmCross.Plugins.DownloadCache
{
	// The image cache fetches over the phone's network (so LANLAVO_SERVER applies). The Android stand-in's bitmaps hold no pixels:
	// the bytes fetched only make a Bitmap.
	public class PluginLoader : IMvxPluginLoader
	{
		public static PluginLoader Instance { get; } = new PluginLoader();

		public void EnsureLoaded()
		{
			if (!Mvx.CanResolve<IMvxImageCache<Bitmap>>())
				Mvx.RegisterSingleton<IMvxImageCache<Bitmap>>(new MvxImageCache<Bitmap>(new NativeMessageHandler(), bytes => new Bitmap()));
		}
	}
}

namespace Cheesebaron.MvxPlugins.Connectivity
{
	public class PluginLoader : IMvxPluginLoader
	{
		public void EnsureLoaded() => Mvx.RegisterSingleton(CrossConnectivity.Current);
	}
}
