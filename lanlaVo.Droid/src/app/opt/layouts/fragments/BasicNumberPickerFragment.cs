/*
 * Shows an integer between minus and plus buttons, with an optional suffix, and lets the user type
 * a new value in a dialog by tapping the number. NewInstance packs the start value, dialog title
 * and suffix into the arguments bundle, OnCreate reads them back, and OnCreateView binds the
 * inflated views and wires the clicks, so OnCreate must run before the views are filled. Every
 * write to the private NUMBER property raises Changed with the new int, whether it comes from the
 * arguments, a button, the dialog or SetNumber.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AlertDialog = Android.App.AlertDialog;
using IDialogInterface = Android.Content.IDialogInterface;

using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.app.opt.utils;

namespace lanlaVo.Droid.cs.app.opt.layouts.fragments
{
    /*
     * Fragment for NumberPicker
     */
    public class BasicNumberPickerFragment : Fragment, INumberFragment
    {
        /// <summary>
        /// Bundle keys shared by NewInstance and OnCreate; if the strings differ, OnCreate finds
        /// nothing and falls back to its defaults.
        /// </summary>
        private static readonly string ARG_INIT_NUMBER = "init_number";
        private static readonly string ARG_DIALOG_TITLE = "dialog_title";
        private static readonly string ARG_POSTFIX_VAL = "postfix_value";

        private View mView;
        private ImageButton action_minus;
        private ImageButton action_plus;
        private TextView input_number;
        private TextView input_postfix;
        
        private ViewGroup input_display_wrapper;

        /// <summary>
        /// Starts at 0 until OnCreate copies the argument in; writes go through NUMBER so that
        /// Changed fires.
        /// </summary>
        private PositiveInt _number { get; set; } = (PositiveInt) 0;
        /// <summary>
        /// Stays null until OnCreate, which substitutes a localized default title when no argument
        /// was given.
        /// </summary>
        string dialog_title = null;
        string postfix_value = "";

        /// <summary>
        /// Callers build instances through NewInstance so that the arguments bundle is filled.
        /// </summary>
        protected BasicNumberPickerFragment()
        {
        }

        // Use this instead of a constructor for the binding to work.
        public static BasicNumberPickerFragment NewInstance(int init_number, string dialog_title, string postfix = null)
        {
            BasicNumberPickerFragment basic = new BasicNumberPickerFragment();

            Bundle bundle = new Bundle();
            bundle.PutInt(ARG_INIT_NUMBER, init_number);

            // A null title or postfix is left out of the bundle, so OnCreate's ContainsKey checks
            // fail and the defaults apply (localized title, no suffix).
            if (dialog_title != null)
                bundle.PutString(ARG_DIALOG_TITLE, dialog_title);

            if (postfix != null)
            {
                bundle.PutString(ARG_POSTFIX_VAL, postfix);
            }

            basic.Arguments = bundle;
            return basic;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            

            //Check if arguments for custom values in number picker
            if (Arguments != null)
            {
                // Assigning through NUMBER raises Changed, so a handler attached between
                // NewInstance and OnCreate receives the initial value.
                if (Arguments.ContainsKey(ARG_INIT_NUMBER))
                    NUMBER = (PositiveInt) Arguments.GetInt(ARG_INIT_NUMBER);

                if (Arguments.ContainsKey(ARG_DIALOG_TITLE))
                    dialog_title = Arguments.GetString(ARG_DIALOG_TITLE);

                if (Arguments.ContainsKey(ARG_POSTFIX_VAL))
                {
                    postfix_value = Arguments.GetString(ARG_POSTFIX_VAL);
                }
            }

            // Default for dialog title
            if (dialog_title == null)
            {
                dialog_title = TextHelper.GetDisplayText("title_default_number_picker");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout must contain action_minus, action_plus, input_number, input_postfix and
            // input_display_wrapper, because initValues and attachBehaviors dereference all of
            // them.
            mView = inflater.Inflate(Resource.Layout.containernumberview, container, false);

            action_minus = mView.FindViewById<ImageButton>(Resource.Id.action_minus);
            action_plus = mView.FindViewById<ImageButton>(Resource.Id.action_plus);
            input_number = mView.FindViewById<TextView>(Resource.Id.input_number);
            input_postfix = mView.FindViewById<TextView>(Resource.Id.input_postfix);

            input_display_wrapper = mView.FindViewById<ViewGroup>(Resource.Id.input_display_wrapper);

            //Init
            initValues();

            attachBehaviors();

            return mView;
        }


        #region Public Methods

        public int GetNumber()
        {
            return (int) NUMBER;
        }

        /// <summary>
        /// Equal values are skipped, so neither Changed nor a redraw fires; for example,
        /// SetNumber(5) while 5 is shown does nothing.
        /// </summary>
        public void SetNumber(int number)
        {
            if (number != (int) NUMBER)
            {
                NUMBER = (PositiveInt) number;
                setText(NUMBER.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Public delegate field that subscribers join with +=; it receives the int value after
        /// every NUMBER assignment.
        /// </summary>
        public EventHandler<int> Changed;

        #region Private Methods

        /// <summary>
        /// Changed is raised inside the setter, before callers update input_number, so a handler
        /// that reads the display still sees the old text.
        /// </summary>
        private PositiveInt NUMBER
        {
            get { return _number; }
            set
            {
                _number = value;
                Changed?.Invoke(this, (int) _number);
            }
        }

        private void setText(string str)
        {
            input_number.Text = str;
        }

        /// <summary>
        /// Builds a fresh dialog on every call, prefilled with the current NUMBER.
        /// </summary>
        private void showInputDialog(int init_value)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(Activity); //Activity refers to the host Activity.
            alert.SetTitle(dialog_title);

            // Create full layout
            var mFrame = new FrameLayout(Activity);

            EditText input = new EditText(Activity);
            input.InputType = InputTypes.ClassNumber;
            input.Text = NUMBER.ToString();
            input.SetSelectAllOnFocus(true);
            input.Gravity = GravityFlags.Center;

            // GetDimension already returns pixels, and converting with unit Px leaves the value
            // unchanged, so this is text_margin in pixels on all four sides.
            var padding = (int)TypedValue.ApplyDimension(ComplexUnitType.Px, Resources.GetDimension(Resource.Dimension.text_margin), Resources.DisplayMetrics);

            FrameLayout.LayoutParams fLayout = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            fLayout.SetMargins(padding, padding, padding, padding);
            fLayout.Gravity = GravityFlags.Center;

            mFrame.AddView(input, fLayout);

            alert.SetView(mFrame);

            //Dialog - Set up positive button
            alert.SetPositiveButton(TextHelper.GetDisplayText("action_ok"), (sender, evt) =>
            {
                int val = (Int32) NUMBER;
                // Input is limited to digits, but TryParse writes 0 into val when the text is
                // empty or too long for an int, so such input sets the number to 0.
                Int32.TryParse(input.Text, out val);
                SetNumber(val);
            });

            //Dialog - Set up cancel button
            alert.SetNegativeButton(TextHelper.GetDisplayText("action_cancel"), (sender, evt) =>
            {
                //do nothing
            });

            AlertDialog dialog = alert.Create();
            // Keeps the soft keyboard open with the dialog; focusing the field after Show, with
            // select-all on focus, lets typing replace the old value.
            dialog.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
            dialog.Show();

            input.RequestFocus();
        }

        private void initValues()
        {
            //Show value
            input_number.Text = Convert.ToString((int) NUMBER);
            
            // The suffix view is hidden when no postfix was passed, so it takes no space next to
            // the number.
            if (this.postfix_value == null || this.postfix_value.Equals("")) {
                input_postfix.Visibility = ViewStates.Gone;
            }
            else {
                // Set postfix
                input_postfix.Text = this.postfix_value;
                input_postfix.Visibility = ViewStates.Visible;
            }
        }

        private void attachBehaviors()
        {
            // Tapping the number area, not the buttons, opens the typed-input dialog.
            input_display_wrapper.Click += delegate(object sender, EventArgs e)
            {
                showInputDialog((int) NUMBER);
            };

            action_minus.Click += delegate(object sender, EventArgs e)
            {
                // Applies PositiveInt's decrement operator; the display then shows _number, so it
                // reflects whatever value that operator produced.
                NUMBER--;
                setText(_number.ToString());
            };

            action_plus.Click += delegate(object sender, EventArgs e)
            {
                NUMBER++;
                setText(_number.ToString());
            };
        }

        #endregion
    }
}
