// Stands in for MvvmCross.Core.ViewModels: application and app start, property change, view models and their lifecycle, bundles, requests, the view model loader, commands.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.Platform;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Core.ViewModels
{
	public interface IMvxApplication
	{
		void Initialize();
	}

	public abstract class MvxApplication : IMvxApplication
	{
		public virtual void Initialize() { }

		protected IEnumerable<Type> CreatableTypes() => CreatableTypes(GetType().Assembly);

		protected IEnumerable<Type> CreatableTypes(Assembly assembly) => assembly.CreatableTypes();
	}

	public interface IMvxAppStart
	{
		void Start();
	}

	public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
	{
		public void Start() => Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(new MvxViewModelRequest(typeof(TViewModel), null, null));
	}

	// Raises PropertyChanged through the main-thread dispatcher.
	public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public void RaisePropertyChanged<T>(Expression<Func<T>> property) => RaisePropertyChanged(MvxMainThread.PropertyName(property));

		public void RaisePropertyChanged(string whichProperty)
		{
			var args = new PropertyChangedEventArgs(whichProperty);
			MvxMainThread.Run(() => PropertyChanged?.Invoke(this, args));
		}

		public void RaiseAllPropertiesChanged() => RaisePropertyChanged(string.Empty);
	}

	public interface IMvxViewModel
	{
		void Init(IMvxBundle parameters);
		void ReloadState(IMvxBundle state);
		void Start();
		void Prepare();
		Task Initialize();
		void ViewCreated();
		void ViewAppearing();
		void ViewAppeared();
		void ViewDisappearing();
		void ViewDisappeared();
		void ViewDestroy(bool viewFinishing = true);
	}

	public interface IMvxViewModel<TParameter> : IMvxViewModel
	{
		void Prepare(TParameter parameter);
	}

	public interface IMvxViewModelResult<TResult> : IMvxViewModel
	{
		TaskCompletionSource<object> CloseCompletionSource { get; set; }
	}

	public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
	{
		public void Init(IMvxBundle parameters) => InitFromBundle(parameters ?? new MvxBundle());

		public void ReloadState(IMvxBundle state) => ReloadFromBundle(state);

		// Calls every public Init(...) of the view model, each parameter taken from the bundle value of its name.
		protected virtual void InitFromBundle(IMvxBundle parameters)
		{
			foreach (var init in GetType().GetMethods().Where(m => m.Name == "Init" && m.DeclaringType != typeof(MvxViewModel)))
				init.Invoke(this, init.GetParameters().Select(p => ReadValue(parameters.Data, p)).ToArray());
		}

		static object ReadValue(IDictionary<string, string> data, ParameterInfo p)
		{
			if (data.TryGetValue(p.Name, out var text) && text != null)
				return TypeDescriptor.GetConverter(p.ParameterType).ConvertFromInvariantString(text);
			return p.HasDefaultValue ? p.DefaultValue : null;
		}

		protected virtual void ReloadFromBundle(IMvxBundle state) { }
		protected virtual void SaveStateToBundle(IMvxBundle bundle) { }
		public virtual void Start() { }
		public virtual void Prepare() { }
		public virtual Task Initialize() => Task.CompletedTask;
		public virtual void ViewCreated() { }
		public virtual void ViewAppearing() { }
		public virtual void ViewAppeared() { }
		public virtual void ViewDisappearing() { }
		public virtual void ViewDisappeared() { }
		public virtual void ViewDestroy(bool viewFinishing = true) { }

		protected bool ShowViewModel<TViewModel>() where TViewModel : IMvxViewModel => ShowViewModel(typeof(TViewModel));

		protected bool ShowViewModel<TViewModel>(object parameterValuesObject, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel
			=> ShowViewModel(typeof(TViewModel), new MvxBundle(parameterValuesObject.ToSimplePropertyDictionary()), presentationBundle);

		protected bool ShowViewModel<TViewModel>(IMvxBundle parameterBundle, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel
			=> ShowViewModel(typeof(TViewModel), parameterBundle, presentationBundle);

		protected bool ShowViewModel(Type viewModelType, IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null)
			=> Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(new MvxViewModelRequest(viewModelType, parameterBundle, presentationBundle));

		protected bool Close(IMvxViewModel viewModel) => Mvx.Resolve<IMvxNavigationService>().Close(viewModel).Result;
	}

	public interface IMvxPagedViewModel
	{
		string PagedViewId { get; }
	}

	public interface IMvxPageViewModel
	{
	}

	public interface IMvxBundle
	{
		IDictionary<string, string> Data { get; }
	}

	public class MvxBundle : IMvxBundle
	{
		public IDictionary<string, string> Data { get; }

		public MvxBundle() : this(null) { }

		public MvxBundle(IDictionary<string, string> data) => Data = data == null ? new Dictionary<string, string>() : new Dictionary<string, string>(data);
	}

	public class MvxViewModelRequest
	{
		public Type ViewModelType { get; }
		public IDictionary<string, string> ParameterValues { get; }
		public IDictionary<string, string> PresentationValues { get; }

		public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle)
		{
			ViewModelType = viewModelType;
			ParameterValues = parameterBundle?.Data;
			PresentationValues = presentationBundle?.Data;
		}

		public static MvxViewModelRequest GetDefaultRequest(Type viewModelType) => new MvxViewModelRequest(viewModelType, null, null);
	}

	// A request to show a view model that already exists.
	public class MvxViewModelInstanceRequest : MvxViewModelRequest
	{
		public IMvxViewModel ViewModelInstance { get; }

		public MvxViewModelInstanceRequest(IMvxViewModel viewModel, IMvxBundle presentationBundle = null) : base(viewModel.GetType(), null, presentationBundle)
			=> ViewModelInstance = viewModel;
	}

	public abstract class MvxPresentationHint
	{
	}

	public interface IMvxNavigationSerializer
	{
	}

	public interface IMvxViewModelLoader
	{
		IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
	}

	// Builds the view model of a request with constructor injection, then Init from its parameters, ReloadState, Start.
	public class MvxViewModelLoader : IMvxViewModelLoader
	{
		public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
		{
			if (request is MvxViewModelInstanceRequest instanceRequest)
				return instanceRequest.ViewModelInstance;
			var viewModel = (IMvxViewModel)Mvx.IocConstruct(request.ViewModelType);
			viewModel.Init(new MvxBundle(request.ParameterValues));
			if (savedState != null)
				viewModel.ReloadState(savedState);
			// Only Init, ReloadState and Start run here. MvvmCross's own loader then goes on to
			// call Prepare and Initialize, which this stub never calls.
			viewModel.Start();
			return viewModel;
		}
	}

	public interface IMvxCommand : ICommand
	{
		void RaiseCanExecuteChanged();
	}

	public interface IMvxCommand<T> : IMvxCommand
	{
	}

	public interface IMvxAsyncCommand : IMvxCommand
	{
	}

	public abstract class MvxCommandBase : IMvxCommand
	{
		readonly Func<object, bool> _canExecute;

		protected MvxCommandBase(Func<object, bool> canExecute) => _canExecute = canExecute;

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);

		public void RaiseCanExecuteChanged() => MvxMainThread.Run(() => CanExecuteChanged?.Invoke(this, EventArgs.Empty));

		public abstract void Execute(object parameter);
	}

	public class MvxCommand : MvxCommandBase
	{
		readonly Action _execute;

		public MvxCommand(Action execute, Func<bool> canExecute = null) : base(canExecute == null ? null : _ => canExecute())
			=> _execute = execute;

		public override void Execute(object parameter)
		{
			if (CanExecute(parameter)) _execute();
		}
	}

	public class MvxCommand<T> : MvxCommandBase, IMvxCommand<T>
	{
		readonly Action<T> _execute;

		public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null) : base(canExecute == null ? null : p => canExecute((T)p))
			=> _execute = execute;

		public override void Execute(object parameter)
		{
			if (CanExecute(parameter)) _execute((T)parameter);
		}
	}

	// Executed through ICommand: runs the task without waiting for it.
	public class MvxAsyncCommand : MvxCommandBase, IMvxAsyncCommand
	{
		readonly Func<Task> _execute;

		public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null) : base(canExecute == null ? null : _ => canExecute())
			=> _execute = execute;

		public override async void Execute(object parameter)
		{
			// A second Execute can start while the first task is still running, and nothing waits
			// for the task. MvvmCross's own async command by default reports CanExecute false
			// while a run is in progress.
			if (CanExecute(parameter)) await _execute();
		}
	}

	// Raises CollectionChanged through the main-thread dispatcher.
	public class MvxObservableCollection<T> : ObservableCollection<T>
	{
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e) => MvxMainThread.Run(() => base.OnCollectionChanged(e));
	}
}

namespace MvvmCross.Core.Platform
{
	public static class MvxSimplePropertyDictionaryExtensionMethods
	{
		// Public properties of an object (an anonymous one, say) as name -> invariant string.
		public static IDictionary<string, string> ToSimplePropertyDictionary(this object input)
			=> input.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
				.ToDictionary(p => p.Name, p => p.GetValue(input) is object value ? Convert.ToString(value, CultureInfo.InvariantCulture) : null);
	}
}
