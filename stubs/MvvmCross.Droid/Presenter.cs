// Stands in for MvvmCross.Droid's view presenter and presentation attributes: finds the view of a view model, shows it (an activity
// through an Intent carrying the request, a fragment or dialog fragment on the top activity) and closes it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Support.V4.App;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Droid.Views.Attributes;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using DialogFragment = Android.Support.V4.App.DialogFragment;

namespace MvvmCross.Droid.Views
{
	public interface IMvxAndroidViewPresenter : IMvxViewPresenter
	{
	}

	// Carries a request in an Intent: the request waits here under the key the Intent holds, until the activity takes it.
	public class MvxNavigationSerializer : IMvxNavigationSerializer
	{
		const string Extra = "MvxLaunchData";
		static readonly ConcurrentDictionary<string, MvxViewModelRequest> Requests = new ConcurrentDictionary<string, MvxViewModelRequest>();
		static int _next;

		internal static void Write(Intent intent, MvxViewModelRequest request)
		{
			var key = Interlocked.Increment(ref _next).ToString();
			Requests[key] = request;
			intent.PutExtra(Extra, key);
		}

		internal static MvxViewModelRequest Read(Intent intent)
			=> intent?.GetStringExtra(Extra) is string key && Requests.TryRemove(key, out var request) ? request : null;
	}
}

namespace MvvmCross.Droid.Views.Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class MvxBasePresentationAttribute : Attribute
	{
		public Type ViewType { get; set; }
		public Type ViewModelType { get; set; }
	}

	public class MvxActivityPresentationAttribute : MvxBasePresentationAttribute
	{
	}

	public class MvxDialogFragmentPresentationAttribute : MvxBasePresentationAttribute
	{
	}

	// A fragment shown in the container of that id of the top activity (the host's view model type is recorded).
	public class MvxFragmentPresentationAttribute : MvxBasePresentationAttribute
	{
		public MvxFragmentPresentationAttribute(Type activityViewModelType = null, int fragmentContentId = Android.Resource.Id.Content)
		{
			ActivityViewModelType = activityViewModelType;
			FragmentContentId = fragmentContentId;
		}

		public Type ActivityViewModelType { get; }
		public int FragmentContentId { get; }
	}
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
	public class MvxAppCompatViewPresenter : IMvxAndroidViewPresenter
	{
		readonly Dictionary<Type, Type> _views = new Dictionary<Type, Type>();

		// The views of a view model type: the activities and fragments of the assemblies whose generic base names it.
		public MvxAppCompatViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
		{
			foreach (var type in androidViewAssemblies.Distinct().SelectMany(MvxViewModelTypes.LoadableTypes))
				if (!type.IsAbstract && !type.ContainsGenericParameters && (typeof(Activity).IsAssignableFrom(type) || typeof(Fragment).IsAssignableFrom(type))
					&& MvxViewModelTypes.Of(type) is Type viewModelType && !_views.ContainsKey(viewModelType))
					_views[viewModelType] = type;
		}

		static Activity TopActivity => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

		protected Type GetCurrentActivityViewModelType() => (TopActivity as IMvxAndroidView)?.ViewModel?.GetType();

		// For a view without a presentation attribute: by the view's type.
		public virtual MvxBasePresentationAttribute CreatePresentationAttribute(Type viewModelType, Type viewType)
		{
			var attribute = typeof(DialogFragment).IsAssignableFrom(viewType) ? new MvxDialogFragmentPresentationAttribute()
				: typeof(Fragment).IsAssignableFrom(viewType) ? new MvxFragmentPresentationAttribute(GetCurrentActivityViewModelType())
				: (MvxBasePresentationAttribute)new MvxActivityPresentationAttribute();
			attribute.ViewType = viewType;
			attribute.ViewModelType = viewModelType;
			return attribute;
		}

		public virtual void Show(MvxViewModelRequest request)
		{
			var viewType = ViewTypeOf(request.ViewModelType);
			var attribute = viewType.GetCustomAttribute<MvxBasePresentationAttribute>() ?? CreatePresentationAttribute(request.ViewModelType, viewType);
			if (attribute is MvxActivityPresentationAttribute)
			{
				var context = (Context)TopActivity ?? Application.Context;
				var intent = new Intent(context, viewType);
				MvxNavigationSerializer.Write(intent, request);
				context.StartActivity(intent);
				return;
			}
			var fragment = (Fragment)Activator.CreateInstance(viewType);
			((IMvxAndroidView)fragment).ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
			var manager = ((FragmentActivity)TopActivity).SupportFragmentManager;
			if (attribute is MvxDialogFragmentPresentationAttribute) ((DialogFragment)fragment).Show(manager, viewType.Name);
			else manager.BeginTransaction().Replace((attribute as MvxFragmentPresentationAttribute)?.FragmentContentId ?? Android.Resource.Id.Content, fragment, viewType.Name).Commit();
		}

		Type ViewTypeOf(Type viewModelType)
		{
			for (var type = viewModelType; type != null; type = type.BaseType)
				if (_views.TryGetValue(type, out var viewType)) return viewType;
			throw new KeyNotFoundException("No view found for " + viewModelType.FullName);
		}

		// Finishes the top activity when it shows the view model, else dismisses or removes its fragment that does.
		public virtual void Close(IMvxViewModel viewModel)
		{
			var top = TopActivity;
			if ((top as IMvxAndroidView)?.ViewModel == viewModel)
			{
				top.Finish();
				return;
			}
			var fragment = Fragments((top as FragmentActivity)?.SupportFragmentManager)
				.LastOrDefault(f => f is IMvxAndroidView view && (view.ViewModel == viewModel || view.DataContext == viewModel));
			if (fragment is DialogFragment dialog) dialog.Dismiss();
			else fragment?.FragmentManager.BeginTransaction().Remove(fragment).Commit();
		}

		static IEnumerable<Fragment> Fragments(FragmentManager manager)
			=> manager == null ? Enumerable.Empty<Fragment>() : manager.Fragments.SelectMany(f => Fragments(f.ChildFragmentManager).Prepend(f));

		public virtual void ChangePresentation(MvxPresentationHint hint)
		{
		}
	}
}
