// Stands in for Android.Support.V4.App (support library): fragments, their managers and transactions, run on the main thread after the current work, as on a phone.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using State = Android.App.ActivityStack.State;

namespace Android.Support.V4.App
{
	using View = Android.Views.View;

	public class FragmentActivity : Activity
	{
		public FragmentActivity() { SupportFragmentManager = new FragmentManager(this, null); }

		public FragmentManager SupportFragmentManager { get; }

		internal override void Dispatch(State state) => SupportFragmentManager.Dispatch(state);
	}

	public class Fragment : Java.Lang.Object
	{
		FragmentManager child;
		internal State state;
		internal bool CreatingView;

		public Fragment() { }
		public Fragment(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public Bundle Arguments { get; set; }
		public FragmentActivity Activity { get; private set; }
		public Context Context => Activity;
		public Resources Resources => Resources.Instance;
		public View View { get; private set; }
		public string Tag { get; private set; }
		public int Id { get; private set; }
		public bool IsAdded => state > State.Initialized && state < State.Destroyed;
		public FragmentManager FragmentManager { get; private set; }
		public FragmentManager ChildFragmentManager => child ?? (child = new FragmentManager(Activity, this));
		public virtual bool UserVisibleHint { get; set; } = true;

		public void StartActivity(Intent intent) => Activity.StartActivity(intent);

		public virtual void OnAttach(Android.App.Activity activity) { }
		public virtual void OnAttach(Context context) { if (context is Android.App.Activity a) OnAttach(a); }
		public virtual void OnCreate(Bundle savedInstanceState) { }
		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
		public virtual void OnActivityCreated(Bundle savedInstanceState) { }
		public virtual void OnStart() { }
		public virtual void OnResume() { }
		public virtual void OnPause() { }
		public virtual void OnStop() { }
		public virtual void OnDestroyView() { }
		public virtual void OnDestroy() { }
		public virtual void OnDetach() { }
		public virtual void OnSaveInstanceState(Bundle outState) { }
		public virtual void OnConfigurationChanged(Configuration newConfig) { }

		/// <summary>Attach, create and the view, put into the container (when there is one).</summary>
		internal void Create(FragmentManager manager, int containerId, string tag, ViewGroup container)
		{
			FragmentManager = manager;
			Activity = manager.Activity;
			Id = containerId;
			Tag = tag;
			state = State.Created;
			OnAttach((Context)Activity);
			// The saved state is always null here, so a fragment never gets back what it saved;
			// Android passes the saved bundle to OnCreate when it recreates a fragment.
			OnCreate(null);
			CreatingView = true;
			View = CreateView(LayoutInflater.From(Activity), container);
			CreatingView = false;
			child?.RunPending();
			if (View != null) OnViewCreated(View, null);
			OnActivityCreated(null);
		}

		private protected virtual View CreateView(LayoutInflater inflater, ViewGroup container)
		{
			var view = OnCreateView(inflater, container, null);
			if (view != null && container != null) container.AddView(view);
			return view;
		}

		/// <summary>Steps the lifecycle up or down to a state (its child fragments follow).</summary>
		internal void MoveTo(State target)
		{
			var stop = target == State.Destroyed ? State.Created : target;
			while (state < stop)
			{
				state++;
				if (state == State.Started) { OnStart(); Shown(true); } else OnResume();
				child?.Dispatch(state);
			}
			while (state > stop && state > State.Created)
			{
				child?.Dispatch(state - 1);
				if (state == State.Resumed) OnPause(); else { Shown(false); OnStop(); }
				state--;
			}
			if (target == State.Destroyed && state == State.Created)
			{
				child?.Dispatch(State.Destroyed);
				OnDestroyView();
				(View?.Parent as ViewGroup)?.RemoveView(View);
				state = State.Destroyed;
				OnDestroy();
				OnDetach();
			}
		}

		private protected virtual void Shown(bool shown) { }

		public class SavedState : Java.Lang.Object { }
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly List<Fragment> fragments = new List<Fragment>();
		readonly Fragment parent;

		internal FragmentManager(FragmentActivity activity, Fragment parent) { Activity = activity; this.parent = parent; }

		internal FragmentActivity Activity { get; }
		public IList<Fragment> Fragments => fragments.ToList();

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
		public Fragment FindFragmentByTag(string tag) => fragments.LastOrDefault(f => f.Tag == tag);
		/// <summary>Runs the committed transactions now (those waiting for the parent fragment's view wait on); true when any ran.</summary>
		public bool ExecutePendingTransactions() => parent?.CreatingView != true && RunPending();

		readonly List<Action> pending = new List<Action>();

		/// <summary>A commit's steps run on the main thread after the current work, as Android runs commits later; committed while the
		/// parent fragment builds its view, they wait for that view.</summary>
		internal void Enqueue(List<Action> steps)
		{
			pending.AddRange(steps);
			if (parent?.CreatingView != true) Looper.MainLooper.Post(() => RunPending());
		}

		internal bool RunPending()
		{
			var steps = pending.ToList();
			pending.Clear();
			steps.ForEach(step => step());
			return steps.Count > 0;
		}

		internal void Add(int containerId, Fragment fragment, string tag)
		{
			ViewGroup container = null;
			if (containerId != 0)
				container = (parent != null ? parent.View : Activity.Window.DecorView)?.FindViewById(containerId) as ViewGroup
					?? throw new Java.Lang.Exception($"No view found for id 0x{containerId:X8} for fragment {fragment.GetType().Name}");
			fragments.Add(fragment);
			fragment.Create(this, containerId, tag, container);
			fragment.MoveTo(parent?.state ?? Activity.State);
		}

		internal void Remove(Fragment fragment)
		{
			if (fragments.Remove(fragment)) fragment.MoveTo(State.Destroyed);
		}

		/// <summary>The host's lifecycle step; but for a stop, the committed transactions run first, as Android runs them when the host starts, resumes or goes.</summary>
		internal void Dispatch(State state)
		{
			if (state != State.Created) ExecutePendingTransactions();
			foreach (var f in fragments.ToList())
				if (state == State.Destroyed) Remove(f); else f.MoveTo(state);
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<Action> steps = new List<Action>();

		internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

		FragmentTransaction Step(Action step) { steps.Add(step); return this; }
		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Step(() => manager.Add(containerViewId, fragment, tag));
		public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);
		public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);
		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag = null) => Step(() =>
		{
			foreach (var f in manager.Fragments.Where(f => f.Id == containerViewId)) manager.Remove(f);
			manager.Add(containerViewId, fragment, tag);
		});
		public FragmentTransaction Remove(Fragment fragment) => Step(() => manager.Remove(fragment));

		/// <summary>Queues the steps on the main thread (or for the parent fragment's view being built).</summary>
		public int Commit()
		{
			manager.Enqueue(steps.ToList());
			steps.Clear();
			// Always 0 in this stub; Android returns the back stack entry's id, or a negative
			// number when the transaction was not added to the back stack.
			return 0;
		}
	}

	/// <summary>Show adds it to the manager: its dialog holds the view and opens on start.</summary>
	public class DialogFragment : Fragment
	{
		public DialogFragment() { }
		public DialogFragment(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public Dialog Dialog { get; private set; }
		bool cancelable = true;

		public bool Cancelable { get => cancelable; set { cancelable = value; Dialog?.SetCancelable(value); } }

		public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();
		public void Dismiss() => Dialog?.Dismiss();
		public void DismissAllowingStateLoss() => Dismiss();

		public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);
		public virtual void OnDismiss(IDialogInterface dialog) => FragmentManager?.BeginTransaction().Remove(this).Commit();

		private protected override View CreateView(LayoutInflater inflater, ViewGroup container)
		{
			Dialog = OnCreateDialog(null);
			Dialog.DismissEvent += (s, e) => OnDismiss(Dialog);
			var view = OnCreateView(inflater, null, null);
			Dialog.SetContentView(view);
			return view;
		}

		private protected override void Shown(bool shown)
		{
			Dialog.SetCancelable(cancelable);
			if (shown) Dialog.Show(); else Dialog.Hide();
		}

		public override void OnDestroyView() => Dialog?.Dismiss();
	}

	public static class ActivityCompat
	{
		/// <summary>The user grants every permission asked; the answer comes on the main thread.</summary>
		public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
		{
			foreach (var p in permissions) Context.GrantedPermissions.Add(p);
			Looper.MainLooper.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => Permission.Granted).ToArray()));
		}
	}
}
