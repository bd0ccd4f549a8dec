// Stands in for Android.Views.View and ViewGroup (Mono.Android): an in-memory view tree with ids, state, children and events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum MeasureSpecMode { Unspecified = 0, Exactly = 0x40000000, AtMost = int.MinValue }
	public enum Keycode { Back = 4 }
	public enum MotionEventActions { Down = 0, Up = 1 }

	public interface IViewParent : IJavaObject { }

	public class KeyEvent : Java.Lang.Object { }

	public class MotionEvent : Java.Lang.Object
	{
		public MotionEvent(MotionEventActions action) { ActionMasked = action; }
		public MotionEventActions ActionMasked { get; }
	}

	public class View : Java.Lang.Object
	{
		internal static View Focused;
		static int nextGeneratedId;

		public static int GenerateViewId() => System.Threading.Interlocked.Increment(ref nextGeneratedId);

		public View(Context context, IAttributeSet attrs = null) { Context = context; }
		public View(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public Context Context { get; internal set; }
		public Resources Resources => Resources.Instance;
		/// <summary>The layout attributes this view was inflated with (null when made in code); the binder reads MvxBind from them.</summary>
		public IAttributeSet Attributes { get; internal set; }

		public int Id { get; set; } = -1;
		public ViewStates Visibility { get; set; }
		public float Alpha { get; set; } = 1f;
		public virtual bool Enabled { get; set; } = true;
		public Java.Lang.Object Tag { get; set; }
		public Drawable Background { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public IViewParent Parent { get; internal set; }
		/// <summary>
		/// The measured height is always 0 in this stub; on Android it holds the height set by the
		/// last measure pass.
		/// </summary>
		public int MeasuredHeight => 0;
		public int ScrollY => 0;
		/// <summary>
		/// This stub always gives null; on Android a view attached to a window returns that
		/// window's token.
		/// </summary>
		public IBinder WindowToken => null;
		public bool IsAttachedToWindow { get; private set; }

		public event EventHandler Click;
		IOnTouchListener touchListener;

		/// <summary>What a tap does: the touch listener sees it, then the click handlers run.</summary>
		public virtual bool PerformClick()
		{
			// On Android, PerformClick never calls the touch listener and only runs the click
			// handlers. This stub first offers the touch listener a Down event, and if the
			// listener consumes it, the click handlers do not run.
			if (touchListener != null && touchListener.OnTouch(this, new MotionEvent(MotionEventActions.Down)))
				return true;
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}

		public View FindViewById(int id) => Find(v => v.Id == id);
		public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

		/// <summary>This view or the first of its descendants (depth first) that matches.</summary>
		public View Find(Func<View, bool> match) => match(this) ? this : (this as ViewGroup)?.Children.Select(c => c.Find(match)).FirstOrDefault(v => v != null);

		public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
		public void SetBackgroundResource(int resid) => Background = new Drawable { ResourceId = resid };
		/// <summary>
		/// Padding is dropped in this stub; Android stores it on the view.
		/// </summary>
		public void SetPadding(int left, int top, int right, int bottom) { }
		public void SetOnTouchListener(IOnTouchListener listener) => touchListener = listener;
		public void SetWillNotDraw(bool willNotDraw) { }
		/// <summary>
		/// This stub always succeeds and makes this view the focused one. On Android, a view that
		/// cannot take focus returns false.
		/// </summary>
		public bool RequestFocus() { Focused = this; return true; }
		public void ClearFocus() { if (Focused == this) Focused = null; }
		public void RequestLayout() { }
		public void Invalidate() { }
		public void GetLocationOnScreen(int[] location) { location[0] = 0; location[1] = 0; }
		public bool Post(Action action) { Looper.MainLooper.Post(action); return true; }

		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
		protected virtual void OnDraw(Canvas canvas) { }
		protected virtual void OnAttachedToWindow() { }
		public virtual bool OnTouchEvent(MotionEvent e) => false;

		internal virtual void DispatchAttached()
		{
			if (IsAttachedToWindow) return;
			IsAttachedToWindow = true;
			OnAttachedToWindow();
		}

		public static class MeasureSpec
		{
			public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
		}

		public interface IOnClickListener : IJavaObject { void OnClick(View v); }
		public interface IOnKeyListener : IJavaObject { bool OnKey(View v, [GeneratedEnum] Keycode keyCode, KeyEvent e); }
		public interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }
	}

	public class ViewGroup : View, IViewParent
	{
		internal readonly List<View> Children = new List<View>();

		public ViewGroup(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public ViewGroup(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public int ChildCount => Children.Count;
		public View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;

		public void AddView(View child) => AddView(child, -1, null);
		public void AddView(View child, LayoutParams lp) => AddView(child, -1, lp);
		public void AddView(View child, int index) => AddView(child, index, null);

		void AddView(View child, int index, LayoutParams lp)
		{
			if (child.Parent != null)
				throw new Java.Lang.Exception("The specified child already has a parent.");
			child.LayoutParameters = lp ?? child.LayoutParameters ?? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
			child.Parent = this;
			Children.Insert(index < 0 ? Children.Count : index, child);
			if (IsAttachedToWindow) child.DispatchAttached();
		}

		public void RemoveView(View child) { if (Children.Remove(child)) child.Parent = null; }
		public void RemoveAllViews() { foreach (var c in Children) c.Parent = null; Children.Clear(); }

		public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

		internal override void DispatchAttached()
		{
			base.DispatchAttached();
			foreach (var c in Children.ToList()) c.DispatchAttached();
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1, WrapContent = -2;
			public LayoutParams(int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}
}
