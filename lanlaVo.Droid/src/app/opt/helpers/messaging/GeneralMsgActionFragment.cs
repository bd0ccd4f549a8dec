/*
 * Fragment that shows a single action button. NewInstance stores the label, value and optional
 * colors in the fragment's Arguments Bundle, and OnCreate reads them back. OnCreateView applies
 * them to the inflated button. A click passes the fragment and the button value to the callback.
 * The callback is kept only in an instance field, not in Arguments.
 */
using System;

using Android.Support.V4.App;

using Android.OS;
using Android.Widget;
using Android.Views;

namespace lanlaVo.Droid.cs.app.opt.helpers.messaging
{
    public class GeneralMsgActionFragment: Fragment
	{
		private View mView = null;

		private Button action_btn = null;

		private string 	btn_name = "";
		private string 	btn_value = "";
		private int?	bg_color = null;
        private int?    txt_color = null;

		private Action<GeneralMsgActionFragment, string> callback = null;

		public static GeneralMsgActionFragment NewInstance
		(
			AndroidDialogActionItem item,
			Action<GeneralMsgActionFragment, string>	callback
		)
		{
			// The item's TITLE becomes the button label and its NAME becomes the value handed to
			// the callback.
			return NewInstance(item.TITLE, item.NAME, item.BG_COLOR, item.TXT_COLOR, callback);
		}

		public static GeneralMsgActionFragment NewInstance
		(
			string name,
			string value,
			int?   bg_color,
            int?   txt_color,
			Action<GeneralMsgActionFragment, string> callback
		)
		{
			GeneralMsgActionFragment   fragment    = new GeneralMsgActionFragment();

			Bundle vals = new Bundle();

			vals.PutString(ARG_BTN_NAME, name);
			vals.PutString(ARG_BTN_VAL, value);

			// A color key is stored only when a value exists, so OnCreate can use ContainsKey to
			// tell "no color" apart from a stored value.
			if(bg_color != null)
			{
				vals.PutInt(ARG_BG_COLOR,bg_color.Value);
			}

            if (txt_color != null)
            {
                vals.PutInt(ARG_TXT_COLOR, txt_color.Value);
            }

            fragment.Arguments  = vals;

			fragment.callback = callback;

			return fragment;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			if (Arguments != null)
			{
				btn_name    = Arguments.GetString(ARG_BTN_NAME);
				btn_value   = Arguments.GetString(ARG_BTN_VAL);

				// An absent key leaves the color null, so the layout's default styling is kept.
				if(Arguments.ContainsKey(ARG_BG_COLOR))
				{
					bg_color    = Arguments.GetInt(ARG_BG_COLOR);
				}

                if (Arguments.ContainsKey(ARG_TXT_COLOR))
                {
                    txt_color = Arguments.GetInt(ARG_TXT_COLOR);
                }
            }
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			mView = inflater.Inflate(Resource.Layout.general_msg_action_frag, container, false);

			action_btn = mView.FindViewById<Button>(Resource.Id.action_btn);
			action_btn.SetText(btn_name, TextView.BufferType.Normal);

			action_btn.Click += delegate
			{
				clickAction();
			};

			if (bg_color != null)
			{
				// The background value is used as a drawable or resource id, and the text value as
				// a color resource id passed to Resources.GetColor, not as a raw color.
				action_btn.SetBackgroundResource(bg_color.Value);
			}

			if (txt_color != null)
			{
				action_btn.SetTextColor(Resources.GetColor(txt_color.Value));
			}

			return mView;
		}

		private void clickAction()
		{
			// Does nothing if no callback was set, for example on an instance created without
			// NewInstance.
			callback?.Invoke(this,btn_value);
		}

		private const string ARG_BTN_NAME = "btn_name";
		private const string ARG_BTN_VAL = "btn_val";
		private const string ARG_BG_COLOR = "bg_color";
        private const string ARG_TXT_COLOR = "txt_color";
    }
}
