// Stands in for MvvmCross.Platform's services: main-thread dispatch, trace, the Json converter interface, weak subscriptions, value converters, MvxColor, plugin bootstraps.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;

namespace MvvmCross.Platform.Core
{
	public static class MvxMainThread
	{
		// How the platform runs an action on its main thread (at once when already on it); until set, actions run at once.
		public static Action<Action> Dispatch { get; set; }

		public static void Run(Action action)
		{
			var dispatch = Dispatch;
			if (dispatch == null) action();
			else dispatch(action);
		}

		internal static string PropertyName(LambdaExpression property)
		{
			var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
			return ((MemberExpression)body).Member.Name;
		}
	}
}

namespace MvvmCross.Platform.Platform
{
	public enum MvxTraceLevel { Diagnostic, Warning, Error }

	public interface IMvxTrace
	{
		void Trace(MvxTraceLevel level, string tag, Func<string> message);
		void Trace(MvxTraceLevel level, string tag, string message);
		void Trace(MvxTraceLevel level, string tag, string message, params object[] args);
	}

	// Writes to the registered IMvxTrace, else to the debug output.
	public static class MvxTrace
	{
		public static void Trace(MvxTraceLevel level, string tag, string message)
		{
			if (Mvx.CanResolve<IMvxTrace>()) Mvx.Resolve<IMvxTrace>().Trace(level, tag, message);
			else System.Diagnostics.Debug.WriteLine(tag + ": " + message);
		}
	}

	public interface IMvxJsonConverter
	{
		string SerializeObject(object toSerialise);
		T DeserializeObject<T>(string inputText);
	}
}

namespace MvvmCross.Platform.WeakSubscription
{
	// Calls the handler for changes of one property (or of all, when no name is given) until disposed.
	public class MvxNotifyPropertyChangedEventSubscription : IDisposable
	{
		readonly INotifyPropertyChanged _source;
		readonly EventHandler<PropertyChangedEventArgs> _handler;
		readonly string _propertyName;

		public MvxNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler, string propertyName = null)
		{
			_source = source;
			_handler = handler;
			_propertyName = propertyName;
			// The source holds this subscription and its handler strongly until Dispose.
			// MvvmCross's weak subscription keeps only a weak reference to the handler's target,
			// so a collected subscriber stops getting calls there.
			source.PropertyChanged += OnPropertyChanged;
		}

		void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_propertyName == null || string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _propertyName)
				_handler(sender, e);
		}

		public void Dispose() => _source.PropertyChanged -= OnPropertyChanged;
	}

	public static class MvxWeakSubscriptionExtensionMethods
	{
		public static MvxNotifyPropertyChangedEventSubscription WeakSubscribe(this INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler)
			=> new MvxNotifyPropertyChangedEventSubscription(source, handler);

		public static MvxNotifyPropertyChangedEventSubscription WeakSubscribe<TSource, TProperty>(this TSource source, Expression<Func<TProperty>> property, EventHandler<PropertyChangedEventArgs> handler)
			where TSource : INotifyPropertyChanged
			=> new MvxNotifyPropertyChangedEventSubscription(source, handler, Core.MvxMainThread.PropertyName(property));
	}
}

namespace MvvmCross.Platform.Converters
{
	public interface IMvxValueConverter
	{
		/// <summary>
		/// This interface has no ConvertBack, which MvvmCross's value converter interface declares.
		/// </summary>
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
	}

	public abstract class MvxValueConverter : IMvxValueConverter
	{
		public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value;
	}

	public abstract class MvxValueConverter<TFrom> : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> Convert(value == null ? default : (TFrom)value, targetType, parameter, culture);

		protected abstract object Convert(TFrom value, Type targetType, object parameter, CultureInfo culture);
	}

	public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> Convert(value == null ? default : (TFrom)value, targetType, parameter, culture);

		protected abstract TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture);
	}
}

namespace MvvmCross.Platform.UI
{
	public class MvxColor
	{
		public int R { get; }
		public int G { get; }
		public int B { get; }
		public int A { get; }

		public MvxColor(int red, int green, int blue, int alpha)
		{
			R = red; G = green; B = blue; A = alpha;
		}
	}
}

namespace MvvmCross.Platform.Plugins
{
	public interface IMvxPluginLoader
	{
		void EnsureLoaded();
	}

	// The setup runs every bootstrap action found in the app's assembly.
	public interface IMvxBootstrapAction
	{
		void Run();
	}

	public class MvxPluginBootstrapAction<TPluginLoader> : IMvxBootstrapAction where TPluginLoader : IMvxPluginLoader, new()
	{
		public virtual void Run() => new TPluginLoader().EnsureLoaded();
	}
}
