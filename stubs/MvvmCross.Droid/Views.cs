// Stands in for MvvmCross.Droid.Views and MvvmCross.Droid.Support (V4, V7.AppCompat): the splash screen, activities and fragments that hold a view model, and the view pager adapter.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using DialogFragment = Android.Support.V4.App.DialogFragment;

namespace MvvmCross.Droid.Views
{
	// An activity or fragment of MvvmCross: its view model, and the data context its layouts are bound to.
	public interface IMvxAndroidView : IMvxBindingContextOwner
	{
		IMvxViewModel ViewModel { get; set; }
		object DataContext { get; set; }
	}

	// What every Mvx activity and fragment holds and does.
	sealed class MvxViewState
	{
		internal readonly MvxAndroidBindingContext Binding;
		IMvxViewModel _viewModel;

		internal MvxViewState(Func<Context> context) { Binding = new MvxAndroidBindingContext(context); }

		internal IMvxViewModel ViewModel
		{
			get => _viewModel;
			set
			{
				_viewModel = value;
				Binding.DataContext = value;
			}
		}

		// The view model told of the lifecycle: the one set, else a view model given as data context.
		internal IMvxViewModel Lifecycle => _viewModel ?? Binding.DataContext as IMvxViewModel;

		// An activity's OnCreate: the setup, the view model of the Intent's request (kept if set before; else from a default
		// request for the view's view model type), OnViewModelSet, ViewCreated.
		internal void Create(Activity activity, Action onViewModelSet)
		{
			MvxAndroidSetupSingleton.EnsureSingletonAvailable(Application.Context).EnsureInitialized();
			MvxAndroidCurrentTopActivity.Shown(activity);
			var request = MvxNavigationSerializer.Read(activity.Intent);
			var type = MvxViewModelTypes.Of(activity.GetType());
			if (ViewModel == null && (request != null || type != null))
				ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request ?? MvxViewModelRequest.GetDefaultRequest(type), null);
			onViewModelSet();
			ViewModel?.ViewCreated();
		}

		internal void Resume(Activity activity)
		{
			MvxAndroidCurrentTopActivity.Shown(activity);
			Lifecycle?.ViewAppeared();
		}

		internal void Destroy(Activity activity)
		{
			MvxAndroidCurrentTopActivity.Gone(activity);
			Binding.ClearAllBindings();
			Lifecycle?.ViewDestroy(activity.IsFinishing);
		}
	}

	static class MvxViewModelTypes
	{
		// The view model type a view is written for: the argument of its nearest generic base that is a view model type.
		internal static Type Of(Type viewType)
		{
			for (var type = viewType; type != null; type = type.BaseType)
				if (type.IsGenericType && type.GetGenericArguments() is Type[] args && args.Length == 1 && !args[0].IsGenericParameter && typeof(IMvxViewModel).IsAssignableFrom(args[0]))
					return args[0];
			return null;
		}

		internal static IEnumerable<Type> LoadableTypes(Assembly assembly)
		{
			try { return assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
		}
	}

	// Runs the setup, shows the layout, then (once the app's OnCreate has read its Intent) InitializationComplete and the first navigation.
	public class MvxSplashScreenActivity : MvxActivity
	{
		readonly int _resourceId;

		public MvxSplashScreenActivity(int resourceId) { _resourceId = resourceId; }

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(_resourceId);
			// InitializationComplete is posted to the main looper as soon as OnCreate ends, so the
			// first navigation runs right after the layout is set. In MvvmCross the setup runs off
			// the main thread, and the splash screen starts the first navigation only after the
			// setup finishes and the activity has resumed.
			new Handler(Looper.MainLooper).Post(InitializationComplete);
		}

		public virtual void InitializationComplete() => TriggerFirstNavigate();

		protected virtual void TriggerFirstNavigate() => Mvx.Resolve<IMvxAppStart>().Start();
	}

	public class MvxActivity : Activity, IMvxAndroidView
	{
		readonly MvxViewState _state;

		public MvxActivity() { _state = new MvxViewState(() => this); }

		public IMvxViewModel ViewModel { get => _state.ViewModel; set => _state.ViewModel = value; }
		public object DataContext { get => _state.Binding.DataContext; set => _state.Binding.DataContext = value; }
		public IMvxBindingContext BindingContext => _state.Binding;
		public override void SetContentView(int layoutResId) => SetContentView(_state.Binding.BindingInflate(layoutResId, null, false));
		protected virtual void OnViewModelSet() { }

		protected override void OnCreate(Bundle bundle) { base.OnCreate(bundle); _state.Create(this, OnViewModelSet); }
		protected override void OnStart() { base.OnStart(); _state.Lifecycle?.ViewAppearing(); }
		protected override void OnResume() { base.OnResume(); _state.Resume(this); }
		protected override void OnPause() { base.OnPause(); _state.Lifecycle?.ViewDisappearing(); }
		protected override void OnStop() { base.OnStop(); _state.Lifecycle?.ViewDisappeared(); }
		protected override void OnDestroy() { base.OnDestroy(); _state.Destroy(this); }
	}

	public class MvxActivity<TViewModel> : MvxActivity where TViewModel : class, IMvxViewModel
	{
		public new TViewModel ViewModel { get => base.ViewModel as TViewModel; set => base.ViewModel = value; }
	}
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
	public class MvxAppCompatActivity : AppCompatActivity, IMvxAndroidView
	{
		readonly MvxViewState _state;

		public MvxAppCompatActivity() { _state = new MvxViewState(() => this); }

		public IMvxViewModel ViewModel { get => _state.ViewModel; set => _state.ViewModel = value; }
		public object DataContext { get => _state.Binding.DataContext; set => _state.Binding.DataContext = value; }
		public IMvxBindingContext BindingContext => _state.Binding;
		public override void SetContentView(int layoutResId) => SetContentView(_state.Binding.BindingInflate(layoutResId, null, false));
		protected virtual void OnViewModelSet() { }

		protected override void OnCreate(Bundle bundle) { base.OnCreate(bundle); _state.Create(this, OnViewModelSet); }
		protected override void OnStart() { base.OnStart(); _state.Lifecycle?.ViewAppearing(); }
		protected override void OnResume() { base.OnResume(); _state.Resume(this); }
		protected override void OnPause() { base.OnPause(); _state.Lifecycle?.ViewDisappearing(); }
		protected override void OnStop() { base.OnStop(); _state.Lifecycle?.ViewDisappeared(); }
		protected override void OnDestroy() { base.OnDestroy(); _state.Destroy(this); }
	}

	public class MvxAppCompatActivity<TViewModel> : MvxAppCompatActivity where TViewModel : class, IMvxViewModel
	{
		public new TViewModel ViewModel { get => base.ViewModel as TViewModel; set => base.ViewModel = value; }
	}
}

namespace MvvmCross.Droid.Support.V4
{
	public class MvxFragmentActivity : FragmentActivity, IMvxAndroidView
	{
		readonly MvxViewState _state;

		public MvxFragmentActivity() { _state = new MvxViewState(() => this); }

		public IMvxViewModel ViewModel { get => _state.ViewModel; set => _state.ViewModel = value; }
		public object DataContext { get => _state.Binding.DataContext; set => _state.Binding.DataContext = value; }
		public IMvxBindingContext BindingContext => _state.Binding;
		public override void SetContentView(int layoutResId) => SetContentView(_state.Binding.BindingInflate(layoutResId, null, false));
		protected virtual void OnViewModelSet() { }

		protected override void OnCreate(Bundle bundle) { base.OnCreate(bundle); _state.Create(this, OnViewModelSet); }
		protected override void OnStart() { base.OnStart(); _state.Lifecycle?.ViewAppearing(); }
		protected override void OnResume() { base.OnResume(); _state.Resume(this); }
		protected override void OnPause() { base.OnPause(); _state.Lifecycle?.ViewDisappearing(); }
		protected override void OnStop() { base.OnStop(); _state.Lifecycle?.ViewDisappeared(); }
		protected override void OnDestroy() { base.OnDestroy(); _state.Destroy(this); }
	}

	public class MvxFragmentActivity<TViewModel> : MvxFragmentActivity where TViewModel : class, IMvxViewModel
	{
		public new TViewModel ViewModel { get => base.ViewModel as TViewModel; set => base.ViewModel = value; }
	}

	// Setting ViewModel makes it the data context and calls OnViewModelSet; the lifecycle goes to the view model.
	public class MvxFragment : Fragment, IMvxAndroidView
	{
		MvxViewState _state;
		MvxViewState State => _state ?? (_state = new MvxViewState(() => Activity));

		public IMvxViewModel ViewModel { get => State.ViewModel; set { State.ViewModel = value; OnViewModelSet(); } }
		public object DataContext { get => State.Binding.DataContext; set => State.Binding.DataContext = value; }
		public IMvxBindingContext BindingContext => State.Binding;
		public virtual void OnViewModelSet() { }

		public override void OnViewCreated(View view, Bundle savedInstanceState) { base.OnViewCreated(view, savedInstanceState); State.Lifecycle?.ViewCreated(); }
		public override void OnStart() { base.OnStart(); State.Lifecycle?.ViewAppearing(); }
		public override void OnResume() { base.OnResume(); State.Lifecycle?.ViewAppeared(); }
		public override void OnPause() { base.OnPause(); State.Lifecycle?.ViewDisappearing(); }
		public override void OnStop() { base.OnStop(); State.Lifecycle?.ViewDisappeared(); }
		public override void OnDestroyView() { base.OnDestroyView(); State.Binding.ClearAllBindings(); }
		public override void OnDestroy() { base.OnDestroy(); State.Lifecycle?.ViewDestroy(); }
	}

	public class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
	{
		public new TViewModel ViewModel { get => base.ViewModel as TViewModel; set => base.ViewModel = value; }
	}

	// As MvxFragment, for a dialog fragment; it inflates its bound layouts itself.
	public class MvxDialogFragment : DialogFragment, IMvxAndroidView
	{
		MvxViewState _state;
		MvxViewState State => _state ?? (_state = new MvxViewState(() => Activity));

		public MvxDialogFragment() { }
		public MvxDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public IMvxViewModel ViewModel { get => State.ViewModel; set { State.ViewModel = value; OnViewModelSet(); } }
		public object DataContext { get => State.Binding.DataContext; set => State.Binding.DataContext = value; }
		public IMvxBindingContext BindingContext => State.Binding;
		public virtual void OnViewModelSet() { }
		public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot) => State.Binding.BindingInflate(resourceId, viewGroup, attachToRoot);

		public override void OnViewCreated(View view, Bundle savedInstanceState) { base.OnViewCreated(view, savedInstanceState); State.Lifecycle?.ViewCreated(); }
		public override void OnStart() { base.OnStart(); State.Lifecycle?.ViewAppearing(); }
		public override void OnResume() { base.OnResume(); State.Lifecycle?.ViewAppeared(); }
		public override void OnPause() { base.OnPause(); State.Lifecycle?.ViewDisappearing(); }
		public override void OnStop() { base.OnStop(); State.Lifecycle?.ViewDisappeared(); }
		public override void OnDestroyView() { base.OnDestroyView(); State.Binding.ClearAllBindings(); }
		public override void OnDestroy() { base.OnDestroy(); State.Lifecycle?.ViewDestroy(); }
	}

	public class MvxDialogFragment<TViewModel> : MvxDialogFragment where TViewModel : class, IMvxViewModel
	{
		public new TViewModel ViewModel { get => base.ViewModel as TViewModel; set => base.ViewModel = value; }
	}

	// A page of a view pager: its title, fragment type and the view model the fragment gets.
	public class MvxViewPagerFragmentInfo
	{
		public MvxViewPagerFragmentInfo(string title, Type fragmentType, object viewModel, object parameterValuesObject = null)
		{
			Title = title;
			FragmentType = fragmentType;
			ViewModel = viewModel;
			ParameterValuesObject = parameterValuesObject;
		}

		public string Title { get; }
		public Type FragmentType { get; }
		public object ViewModel { get; }
		public object ParameterValuesObject { get; }
	}

	// Pages from the caller's own list (changes show after NotifyDataSetChanged): each a new fragment of its type, given its view model
	// before it is attached and added to the pager, the pages' transactions run once the pager's update finishes; only the current page
	// has UserVisibleHint.
	public class MvxCachingFragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
	{
		readonly FragmentManager _fragmentManager;
		readonly List<MvxViewPagerFragmentInfo> _fragmentsInfo;
		Fragment _primary;

		public MvxCachingFragmentStatePagerAdapter(Context context, FragmentManager fragmentManager, List<MvxViewPagerFragmentInfo> fragmentsInfo)
		{
			_fragmentManager = fragmentManager;
			_fragmentsInfo = fragmentsInfo;
		}

		public IEnumerable<MvxViewPagerFragmentInfo> FragmentsInfo => _fragmentsInfo;
		public override int Count => _fragmentsInfo.Count;

		public virtual Fragment GetItem(int position, Fragment.SavedState fragmentSavedState = null)
		{
			var info = _fragmentsInfo[position];
			var fragment = (Fragment)Activator.CreateInstance(info.FragmentType);
			if (fragment is IMvxAndroidView view) view.ViewModel = info.ViewModel as IMvxViewModel;
			return fragment;
		}

		public override Java.Lang.ICharSequence GetPageTitleFormatted(int position) => new MvxCharSequence(_fragmentsInfo[position].Title);

		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
		{
			// GetItem is always called without a saved state, so its fragmentSavedState argument
			// is never used. Each page that is shown gets a brand-new fragment, and DestroyItem
			// only removes it and saves nothing. MvvmCross's caching adapter finds a page's
			// fragment again by its tag and restores the saved state of pages it destroyed.
			var fragment = GetItem(position);
			fragment.UserVisibleHint = false;
			_fragmentManager.BeginTransaction().Add(container.Id, fragment, $"page:{container.Id}:{position}").Commit();
			return fragment;
		}

		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
		{
			if (@object == _primary) _primary = null;
			_fragmentManager.BeginTransaction().Remove((Fragment)@object).Commit();
		}

		public override void FinishUpdate(ViewGroup container) => _fragmentManager.ExecutePendingTransactions();

		public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
		{
			if (@object == _primary) return;
			if (_primary != null) _primary.UserVisibleHint = false;
			_primary = (Fragment)@object;
			if (_primary != null) _primary.UserVisibleHint = true;
		}

		public override bool IsViewFromObject(View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;

		sealed class MvxCharSequence : Java.Lang.Object, Java.Lang.ICharSequence
		{
			readonly string _text;
			internal MvxCharSequence(string text) { _text = text ?? ""; }
			public int Length() => _text.Length;
			public override string ToString() => _text;
		}
	}
}

namespace MvvmCross.Droid.Shared.Attributes { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }
