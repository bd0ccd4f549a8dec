// Stands in for MvvmCross.Binding and its Android part: MvxBind attributes, binding contexts, target bindings, the converter and target registries, fluent binding sets.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Visibility;

namespace MvvmCross.Binding
{
	public enum MvxBindingMode { Default, TwoWay, OneWay, OneTime, OneWayToSource }

	public static class MvxBindingTrace
	{
		public static void Warning(string message) => Trace(MvxTraceLevel.Warning, message);

		public static void Trace(MvxTraceLevel level, string message) => MvxTrace.Trace(level, "MvxBind", message);
	}

	// One clause of a `local:MvxBind` attribute, or one fluent binding: the view's property, the source path, converter and mode.
	sealed class MvxBindingDescription
	{
		internal string TargetName, SourcePath, ConverterName;
		internal object ConverterParameter;
		internal MvxBindingMode Mode;

		// "Text Name; Visibility IsBusy, Converter=Visibility; Checked Done, Mode=OneWay" (commas inside quotes stay in the value).
		internal static IEnumerable<MvxBindingDescription> Parse(string text)
		{
			// Options other than Converter, ConverterParameter and Mode, such as FallbackValue,
			// are ignored by this parser. MvvmCross's binding parser honours FallbackValue.
			foreach (var clause in text.Split(';').Select(c => c.Trim()).Where(c => c.Length > 0))
			{
				int space = clause.IndexOf(' ');
				var parts = Regex.Split(space < 0 ? "" : clause.Substring(space + 1), ",(?=(?:[^'\"]*['\"][^'\"]*['\"])*[^'\"]*$)").Select(p => p.Trim()).ToList();
				var description = new MvxBindingDescription { TargetName = space < 0 ? clause : clause.Substring(0, space), SourcePath = parts[0].Contains('=') ? "" : parts[0] };
				foreach (var option in parts.Where(p => p.Contains('=')))
				{
					int equals = option.IndexOf('=');
					var value = option.Substring(equals + 1).Trim().Trim('\'', '"');
					switch (option.Substring(0, equals).Trim())
					{
						case "Converter": description.ConverterName = value; break;
						case "ConverterParameter": description.ConverterParameter = value; break;
						case "Mode": description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), value); break;
					}
				}
				yield return description;
			}
		}
	}

	// Keeps a view's property in step with a path of the data context: changes of any object on the path go to the view
	// (on the main thread), and in two-way mode the view's changes go back to the last property of the path.
	sealed class MvxFullBinding : IDisposable
	{
		readonly IMvxTargetBinding _target;
		readonly string[] _path;
		readonly string _converterName;
		readonly object _parameter;
		readonly MvxBindingMode _mode;
		readonly List<Action> _unsubscribe = new List<Action>();
		object _source;
		bool _updating;

		internal MvxFullBinding(IMvxTargetBinding target, MvxBindingDescription description)
		{
			_target = target;
			_path = (description.SourcePath ?? "").Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
			_converterName = description.ConverterName;
			_parameter = description.ConverterParameter;
			_mode = description.Mode == MvxBindingMode.Default ? target.DefaultMode : description.Mode;
			target.SubscribeToEvents();
			target.ValueChanged += OnTargetChanged;
		}

		internal void SetSource(object source)
		{
			_source = source;
			MvxMainThread.Run(Refresh);
		}

		void Refresh()
		{
			Unsubscribe();
			object value = _source;
			foreach (var name in _path)
			{
				if (value is INotifyPropertyChanged notifying && _mode != MvxBindingMode.OneTime)
				{
					PropertyChangedEventHandler handler = (s, e) => { if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name) MvxMainThread.Run(Refresh); };
					// Handlers are attached directly, so the source object keeps this binding
					// alive until Unsubscribe or Dispose runs. MvvmCross subscribes to
					// PropertyChanged weakly.
					notifying.PropertyChanged += handler;
					_unsubscribe.Add(() => notifying.PropertyChanged -= handler);
				}
				value = Read(value, name);
			}
			if (_mode == MvxBindingMode.OneWayToSource) return;
			_updating = true;
			try
			{
				var converter = _converterName == null ? null : MvxValueConverterRegistry.Find(_converterName);
				_target.SetValue(converter == null ? value : converter.Convert(value, _target.TargetType, _parameter, CultureInfo.CurrentUICulture));
			}
			catch (Exception e) when (!(e is OutOfMemoryException))
			{
				MvxBindingTrace.Warning($"Binding of {string.Join(".", _path)} failed: {e.Message}");
			}
			finally { _updating = false; }
		}

		// A getter that throws reads as null.
		static object Read(object source, string name)
		{
			try { return source == null ? null : Property(source.GetType(), name)?.GetValue(source); }
			catch (TargetInvocationException) { return null; }
		}

		void OnTargetChanged(object value)
		{
			if (_updating || _path.Length == 0 || (_mode != MvxBindingMode.TwoWay && _mode != MvxBindingMode.OneWayToSource)) return;
			var owner = _path.Take(_path.Length - 1).Aggregate(_source, Read);
			var property = owner == null ? null : Property(owner.GetType(), _path[_path.Length - 1]);
			if (property?.CanWrite != true) return;
			object converted;
			// The named converter's ConvertBack is not applied; the view's value is only coerced
			// to the property type. MvvmCross passes view-to-source values through ConvertBack
			// first.
			try { converted = Coerce(value, property.PropertyType); }
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException) { return; }
			property.SetValue(owner, converted);
		}

		// The most derived public property of that name (a `new` one hides its base's).
		internal static PropertyInfo Property(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
				if (type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) is PropertyInfo property)
					return property;
			return null;
		}

		internal static object Coerce(object value, Type type)
		{
			if (value == null) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (type == typeof(string)) return value.ToString();
			var target = Nullable.GetUnderlyingType(type) ?? type;
			return target.IsEnum ? Enum.Parse(target, value.ToString()) : Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
		}

		internal static void Execute(object command, object parameter)
		{
			if (command is ICommand c && c.CanExecute(parameter)) c.Execute(parameter);
		}

		void Unsubscribe()
		{
			foreach (var unsubscribe in _unsubscribe) unsubscribe();
			_unsubscribe.Clear();
		}

		public void Dispose()
		{
			Unsubscribe();
			_target.ValueChanged -= OnTargetChanged;
			_target.Dispose();
		}
	}
}

namespace MvvmCross.Binding.Attributes { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }

namespace MvvmCross.Binding.Bindings.Target
{
	public interface IMvxTargetBinding : IDisposable
	{
		Type TargetType { get; }
		MvxBindingMode DefaultMode { get; }
		void SetValue(object value);
		void SubscribeToEvents();
		event Action<object> ValueChanged;
	}
}

namespace MvvmCross.Binding.Droid.Target
{
	// A binding to a property of an Android view: values are set on the main thread, view changes reported with FireValueChanged.
	public abstract class MvxAndroidTargetBinding : IMvxTargetBinding
	{
		protected MvxAndroidTargetBinding(object target) { Target = target; }

		protected object Target { get; }
		public abstract Type TargetType { get; }
		public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
		public event Action<object> ValueChanged;

		public void SetValue(object value) => MvxMainThread.Run(() => SetValueImpl(Target, value));
		protected abstract void SetValueImpl(object target, object value);
		public virtual void SubscribeToEvents() { }
		protected void FireValueChanged(object newValue) => ValueChanged?.Invoke(newValue);

		public void Dispose() => Dispose(true);
		protected virtual void Dispose(bool isDisposing) { }
	}

	// The built-in bindings: a setter, and a watcher of the view's events that returns how to stop watching.
	sealed class MvxViewTargetBinding<TView> : MvxAndroidTargetBinding where TView : class
	{
		readonly Type _type;
		readonly Action<TView, object> _set;
		readonly MvxBindingMode _mode;
		readonly Func<TView, MvxViewTargetBinding<TView>, Action> _watch;
		Action _unwatch;

		internal MvxViewTargetBinding(TView view, Type type, Action<TView, object> set, MvxBindingMode mode, Func<TView, MvxViewTargetBinding<TView>, Action> watch) : base(view)
		{
			_type = type;
			_set = set;
			_mode = mode;
			_watch = watch;
		}

		// The value last set (a command, for clicks).
		internal object Value { get; private set; }
		public override Type TargetType => _type;
		public override MvxBindingMode DefaultMode => _mode;

		protected override void SetValueImpl(object target, object value)
		{
			Value = value;
			_set?.Invoke((TView)target, value);
		}

		public override void SubscribeToEvents() => _unwatch = _watch?.Invoke((TView)Target, this);
		internal void Fire(object value) => FireValueChanged(value);

		protected override void Dispose(bool isDisposing)
		{
			_unwatch?.Invoke();
			_unwatch = null;
		}
	}

	// The bindings every setup has; a view property of another name is set through reflection.
	static class MvxAndroidTargetBindings
	{
		static void Add<TView>(this IMvxTargetBindingFactoryRegistry registry, string name, Type type, Action<TView, object> set,
			MvxBindingMode mode = MvxBindingMode.OneWay, Func<TView, MvxViewTargetBinding<TView>, Action> watch = null) where TView : class
			=> registry.RegisterCustomBindingFactory<TView>(name, view => new MvxViewTargetBinding<TView>(view, type, set, mode, watch));

		internal static void Fill(IMvxTargetBindingFactoryRegistry registry)
		{
			registry.Add<TextView>("Text", typeof(string), (v, x) => v.Text = x?.ToString(), MvxBindingMode.TwoWay,
				(v, b) => { EventHandler<TextChangedEventArgs> h = (s, e) => b.Fire(v.Text); v.TextChanged += h; return () => v.TextChanged -= h; });
			registry.Add<CompoundButton>("Checked", typeof(bool), (v, x) => v.Checked = x is bool on && on, MvxBindingMode.TwoWay,
				(v, b) => { EventHandler<CompoundButton.CheckedChangeEventArgs> h = (s, e) => b.Fire(e.IsChecked); v.CheckedChange += h; return () => v.CheckedChange -= h; });
			// This click binding never touches the view's Enabled state. MvvmCross's click binding
			// sets Enabled from the command's CanExecute and updates it on CanExecuteChanged.
			registry.Add<View>("Click", typeof(ICommand), null,
				watch: (v, b) => { EventHandler h = (s, e) => MvxFullBinding.Execute(b.Value, null); v.Click += h; return () => v.Click -= h; });
			registry.Add<View>("Visibility", typeof(ViewStates), (v, x) => v.Visibility = x is ViewStates state ? state : MvxVisibilityValueConverter.IsVisible(x) ? ViewStates.Visible : ViewStates.Gone);
			registry.Add<TextView>("TextColor", typeof(Color), (v, x) => { if (x is Color c) v.SetTextColor(c); });
			registry.Add<View>("BackgroundColor", typeof(Color), (v, x) => { if (x is Color c) v.SetBackgroundColor(c); });
			registry.Add<AdapterView>("ItemsSource", typeof(System.Collections.IEnumerable), (v, x) => ((IMvxAdapter)v.Adapter).ItemsSource = x as System.Collections.IEnumerable);
			registry.Add<AdapterView>("ItemClick", typeof(ICommand), null,
				watch: (v, b) => { EventHandler<AdapterView.ItemClickEventArgs> h = (s, e) => MvxFullBinding.Execute(b.Value, (v.Adapter as IMvxAdapter)?.GetRawItem(e.Position)); v.ItemClick += h; return () => v.ItemClick -= h; });
			registry.Add<AdapterView>("SelectedItem", typeof(object), (v, x) => { int i = (v.Adapter as IMvxAdapter)?.GetPosition(x) ?? -1; if (i >= 0) v.SetSelection(i); }, MvxBindingMode.TwoWay,
				(v, b) => { EventHandler<AdapterView.ItemSelectedEventArgs> h = (s, e) => b.Fire((v.Adapter as IMvxAdapter)?.GetRawItem(e.Position)); v.ItemSelected += h; return () => v.ItemSelected -= h; });
		}

		internal static IMvxTargetBinding PropertyBinding(object target, string name)
		{
			var property = MvxFullBinding.Property(target.GetType(), name);
			return property?.CanWrite != true ? null
				: new MvxViewTargetBinding<object>(target, property.PropertyType, (v, x) => property.SetValue(v, MvxFullBinding.Coerce(x, property.PropertyType)), MvxBindingMode.OneWay, null);
		}
	}
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
	public interface IMvxTargetBindingFactoryRegistry
	{
		void RegisterCustomBindingFactory<TView>(string targetName, Func<TView, IMvxTargetBinding> factory) where TView : class;
	}

	// The factory for a view and a name is the one registered for the nearest type of the view (the latest of equals).
	public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
	{
		readonly List<(Type View, string Name, Func<object, IMvxTargetBinding> Factory)> _factories = new List<(Type, string, Func<object, IMvxTargetBinding>)>();

		public void RegisterCustomBindingFactory<TView>(string targetName, Func<TView, IMvxTargetBinding> factory) where TView : class
			=> _factories.Add((typeof(TView), targetName, view => factory((TView)view)));

		internal static IMvxTargetBinding Create(object target, string name)
		{
			var registry = Mvx.CanResolve<IMvxTargetBindingFactoryRegistry>() ? Mvx.Resolve<IMvxTargetBindingFactoryRegistry>() as MvxTargetBindingFactoryRegistry : null;
			var found = registry?._factories.Where(f => f.Name == name && f.View.IsInstanceOfType(target)).Reverse().OrderBy(f => Distance(target.GetType(), f.View)).FirstOrDefault();
			return found?.Factory?.Invoke(target) ?? MvxAndroidTargetBindings.PropertyBinding(target, name);
		}

		static int Distance(Type type, Type to)
		{
			int distance = 0;
			for (; type != null && type != to; type = type.BaseType) distance++;
			return distance;
		}
	}
}

namespace MvvmCross.Platform.Converters
{
	public interface IMvxValueConverterRegistry
	{
		void AddOrOverwrite(string name, IMvxValueConverter converter);
	}

	public class MvxValueConverterRegistry : IMvxValueConverterRegistry
	{
		readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

		public void AddOrOverwrite(string name, IMvxValueConverter converter)
		{
			lock (_converters) _converters[name] = converter;
		}

		internal static IMvxValueConverter Find(string name)
		{
			var registry = Mvx.Resolve<IMvxValueConverterRegistry>() as MvxValueConverterRegistry;
			lock (registry._converters)
				if (registry._converters.TryGetValue(name, out var converter)) return converter;
			MvvmCross.Binding.MvxBindingTrace.Warning("No value converter named " + name);
			return null;
		}
	}
}

namespace MvvmCross.Binding.BindingContext
{
	public interface IMvxBindingContext
	{
		object DataContext { get; set; }
		void ClearAllBindings();
	}

	public interface IMvxBindingContextOwner
	{
		IMvxBindingContext BindingContext { get; }
	}

	public static class MvxBindingContextOwnerExtensions
	{
		public static MvxFluentBindingDescriptionSet<TOwner, TSource> CreateBindingSet<TOwner, TSource>(this TOwner owner) where TOwner : class, IMvxBindingContextOwner
			=> new MvxFluentBindingDescriptionSet<TOwner, TSource>(owner);
	}

	// set.Bind(view).For(v => v.Text).To(vm => vm.Keyword); set.Apply() binds them in the owner's context.
	public class MvxFluentBindingDescriptionSet<TOwner, TSource> where TOwner : class, IMvxBindingContextOwner
	{
		readonly TOwner _owner;
		readonly List<(object Target, MvxBindingDescription Description)> _bindings = new List<(object, MvxBindingDescription)>();

		internal MvxFluentBindingDescriptionSet(TOwner owner) { _owner = owner; }

		public MvxFluentBindingDescription<TTarget, TSource> Bind<TTarget>(TTarget target) where TTarget : class
		{
			var description = new MvxBindingDescription();
			_bindings.Add((target, description));
			return new MvxFluentBindingDescription<TTarget, TSource>(description);
		}

		public void Apply()
		{
			foreach (var (target, description) in _bindings)
				((MvxAndroidBindingContext)_owner.BindingContext).Add(target, description);
			_bindings.Clear();
		}
	}

	public class MvxFluentBindingDescription<TTarget, TSource> where TTarget : class
	{
		readonly MvxBindingDescription _description;

		internal MvxFluentBindingDescription(MvxBindingDescription description) { _description = description; }

		public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty)
		{
			_description.TargetName = Path(targetProperty);
			return this;
		}

		public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
		{
			_description.SourcePath = Path(sourceProperty);
			return this;
		}

		static string Path(LambdaExpression expression)
		{
			var names = new List<string>();
			for (var e = expression.Body is UnaryExpression u ? u.Operand : expression.Body; e is MemberExpression member; e = member.Expression)
				names.Insert(0, member.Member.Name);
			return string.Join(".", names);
		}
	}
}

namespace MvvmCross.Binding.Droid.BindingContext
{
	public interface IMvxAndroidBindingContext : IMvxBindingContext
	{
		IMvxLayoutInflaterHolder LayoutInflaterHolder { get; }
		View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
	}

	// The bindings of the views one owner inflated, all against its data context; a new data context rebinds them.
	public class MvxAndroidBindingContext : IMvxAndroidBindingContext, IMvxLayoutInflaterHolder
	{
		readonly Func<Context> _context;
		readonly List<MvxFullBinding> _bindings = new List<MvxFullBinding>();
		object _dataContext;

		public MvxAndroidBindingContext(Func<Context> context, object dataContext = null)
		{
			_context = context;
			_dataContext = dataContext;
		}

		public IMvxLayoutInflaterHolder LayoutInflaterHolder => this;
		public LayoutInflater LayoutInflater => LayoutInflater.From(_context());

		public object DataContext
		{
			get => _dataContext;
			set
			{
				_dataContext = value;
				foreach (var binding in _bindings.ToList()) binding.SetSource(value);
			}
		}

		// Inflates the layout and binds each view's MvxBind clauses (list rows are bound to their items by their adapter).
		public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
		{
			var view = LayoutInflater.Inflate(resourceId, viewGroup, false);
			Bind(view);
			if (!attachToRoot || viewGroup == null) return view;
			viewGroup.AddView(view);
			return viewGroup;
		}

		void Bind(View view)
		{
			if (view.Attributes?.GetAttributeValue(null, "MvxBind") is string text)
				foreach (var description in MvxBindingDescription.Parse(text))
					Add(view, description);
			if (view is ViewGroup group && !(view is IMvxListItemView))
				for (int i = 0; i < group.ChildCount; i++) Bind(group.GetChildAt(i));
		}

		internal void Add(object target, MvxBindingDescription description)
		{
			var targetBinding = MvxTargetBindingFactoryRegistry.Create(target, description.TargetName);
			if (targetBinding == null)
			{
				MvxBindingTrace.Warning($"{target.GetType().Name} has no {description.TargetName} to bind");
				return;
			}
			var binding = new MvxFullBinding(targetBinding, description);
			_bindings.Add(binding);
			binding.SetSource(_dataContext);
		}

		public void ClearAllBindings()
		{
			foreach (var binding in _bindings) binding.Dispose();
			_bindings.Clear();
		}
	}

	public static class MvxBindingInflateExtensions
	{
		public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
			=> ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup, attachToRoot);
	}
}
