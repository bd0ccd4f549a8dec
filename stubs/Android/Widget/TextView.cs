// Stands in for the Android.Widget text and button widgets and Android.Text (Mono.Android): text, hint, checked state and their events.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public class TextView : View
	{
		string text = "", error;
		bool errorChanged;

		public TextView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public TextView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		/// <summary>Setting new text raises TextChanged and AfterTextChanged, as the user typing it would.</summary>
		public string Text
		{
			get => text;
			set
			{
				value = value ?? "";
				// Setting the same text again raises no events in this stub. Android's setText
				// notifies text watchers on every call, even when the text is unchanged.
				if (value == text) return;
				text = value;
				TextChanged?.Invoke(this, new TextChangedEventArgs(value));
				AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
				OnTextChanged(value);
			}
		}

		public string Hint { get; set; }
		public string Error { get => error; set { error = value; errorChanged = true; } }
		public Typeface Typeface { get; private set; }
		public PaintFlags PaintFlags { get; set; }
		public GravityFlags Gravity { get; set; }
		public InputTypes InputType { get; set; }
		public ImeAction ImeOptions { get; set; }

		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
		public event EventHandler<EditorActionEventArgs> EditorAction;

		private protected virtual void OnTextChanged(string value) { }

		/// <summary>Keys typed replace the text; an error that the change did not set again is reset, as Android hides it.</summary>
		internal void Type(string value)
		{
			errorChanged = false;
			Text = value;
			if (!errorChanged) Error = null;
		}

		public void SetText(string text, BufferType type) => Text = text;
		/// <summary>
		/// Text colour, size, single-line, max-lines and select-all settings are ignored in this
		/// stub; Android applies them to the view.
		/// </summary>
		public void SetTextColor(Color color) { }
		public void SetTextSize(ComplexUnitType unit, float size) { }
		public void SetSingleLine(bool singleLine) { }
		public void SetMaxLines(int maxLines) { }
		/// <summary>
		/// The style argument is ignored in this stub. Android applies it, for example by
		/// synthesising bold or italic when the typeface lacks it.
		/// </summary>
		public void SetTypeface(Typeface typeface, TypefaceStyle style) => Typeface = typeface;
		public void SetSelectAllOnFocus(bool selectAllOnFocus) { }

		/// <summary>The keyboard's action key (done, search) pressed in this field.</summary>
		public virtual void OnEditorAction(ImeAction actionCode) => EditorAction?.Invoke(this, new EditorActionEventArgs(actionCode));

		public enum BufferType { Normal = 0 }

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs(ImeAction actionId) { ActionId = actionId; }
			public ImeAction ActionId { get; }
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public EditText(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
	}

	/// <summary>Typing runs the adapter's filter; the suggestions are the adapter's items.</summary>
	public class AutoCompleteTextView : EditText
	{
		public AutoCompleteTextView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
		public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes, Resources.Theme popupTheme) : base(context, attrs) { }
		public AutoCompleteTextView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public int Threshold { get; set; } = 2;
		public IListAdapter Adapter { get; set; }

		private protected override void OnTextChanged(string value)
		{
			if (Adapter is IFilterable filterable && value.Length >= Threshold)
				filterable.Filter.Run(value);
		}
	}

	public class Button : TextView
	{
		public Button(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public Button(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
	}

	public class CompoundButton : Button
	{
		bool isChecked;

		public CompoundButton(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public bool Checked
		{
			get => isChecked;
			set
			{
				if (value == isChecked) return;
				isChecked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
				if (value && Parent is RadioGroup group) group.Check(Id == -1 ? Id = GenerateViewId() : Id);
			}
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		/// <summary>A tap toggles the state, then the click handlers run.</summary>
		public override bool PerformClick()
		{
			Checked = this is RadioButton || !Checked;
			return base.PerformClick();
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class Switch : CompoundButton
	{
		public Switch(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class ImageView : View
	{
		public ImageView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
		public ImageView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		/// <summary>What the view shows: a Drawable, a Bitmap or a drawable resource id.</summary>
		public object Image { get; private set; }

		public void SetImageDrawable(Drawable drawable) => Image = drawable;
		public void SetImageResource(int resId) => Image = resId;
		public void SetImageBitmap(Bitmap bitmap) => Image = bitmap;
		public void SetScaleType(ScaleType scaleType) { }

		public sealed class ScaleType : Java.Lang.Object
		{
			public static ScaleType FitCenter { get; } = new ScaleType();
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public enum ToastLength { Short = 0, Long = 1 }

	/// <summary>A toast shown is added to the host's list of toasts.</summary>
	public class Toast : Java.Lang.Object
	{
		readonly string text;
		Toast(string text) { this.text = text; }

		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
		public void Show() => AndroidHost.Device.Toasts.Add(text);
	}
}

namespace Android.Text
{
	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(string text) { Text = text; }
		public string Text { get; }
	}

	public class AfterTextChangedEventArgs : EventArgs { }

	[Flags] public enum InputTypes { ClassText = 1, ClassNumber = 2 }

	public interface ISpanned : Java.Lang.ICharSequence { }

	/// <summary>Plain text handed to the app where Android hands a char sequence.</summary>
	sealed class SpannedString : Java.Lang.Object, ISpanned
	{
		readonly string text;
		internal SpannedString(string text) { this.text = text ?? ""; }
		public int Length() => text.Length;
		public override string ToString() => text;
	}

	public static class Html
	{
		/// <summary>The text without its tags (line breaks kept), entities decoded.</summary>
		public static ISpanned FromHtml(string source) =>
			new SpannedString(System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(source ?? "", "<br\\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "")));
	}
}

namespace Android.Text.Method { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }

namespace Android.Text.Format { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }
