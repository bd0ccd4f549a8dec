// Stands in for the Android.Widget layouts (Mono.Android): LinearLayout, FrameLayout, ScrollView, RadioGroup, Toolbar as view groups, and ProgressBar.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public float Weight { get; set; }
		}
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	/// <summary>A spinning wheel: a plain view here.</summary>
	public class ProgressBar : View
	{
		public ProgressBar(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public GravityFlags Gravity { get; set; }
		}
	}

	/// <summary>Checking one of its radio buttons unchecks the others and raises CheckedChange.</summary>
	public class RadioGroup : LinearLayout
	{
		public RadioGroup(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public int CheckedRadioButtonId { get; private set; } = -1;
		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		/// <summary>
		/// Android's Check also checks the button with that id and searches the whole subtree for
		/// it. This stub leaves that button's state alone and only unchecks other radio buttons
		/// that are direct children.
		/// </summary>
		public void Check(int id)
		{
			if (id == CheckedRadioButtonId) return;
			CheckedRadioButtonId = id;
			foreach (var child in Children)
				if (child is RadioButton radio && radio.Id != id) radio.Checked = false;
			CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
			public int CheckedId { get; }
		}

		public new class LayoutParams : LinearLayout.LayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
		}
	}

	public class Toolbar : ViewGroup
	{
		public Toolbar(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}
}
