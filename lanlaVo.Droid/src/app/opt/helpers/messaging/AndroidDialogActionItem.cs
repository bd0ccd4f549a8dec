/*
 * Wraps a BaseDialogActionItem so a dialog action (title, name and two optional colors) can travel
 * through an Android Bundle or Parcel. Every property reads and writes the wrapped item, which is
 * created empty on first use if no item was passed in. A missing color is held as null, written
 * out as 0, and read back as null because only positive values are restored. The Parcel
 * constructor must read fields in the order WriteToParcel writes them: title, name, background
 * color, text color.
 */
using System;

using Android.Content;
using Android.OS;

using lanlaVo.cs.app.opt.helpers.messaging;

namespace lanlaVo.Droid.cs.app.opt.helpers.messaging
{
    public class AndroidDialogActionItem : Java.Lang.Object, IParcelable
    {
        /// <summary>
        /// Holds all of this object's state; stays null until first access through ACTION_ITEM
        /// unless the item constructor supplies it.
        /// </summary>
        private BaseDialogActionItem _action_item = null;

        public AndroidDialogActionItem( BaseDialogActionItem item )
        {
            _action_item = item;
        }

        /// <summary>
        /// Reads the keys ToBundle writes; Bundle.GetInt returns 0 for a missing key, so an absent
        /// color leaves the property null.
        /// </summary>
        public AndroidDialogActionItem( Bundle bundle )
        {
            TITLE = bundle.GetString( ARG_TITLE );
            NAME = bundle.GetString( ARG_NAME );

            int bg = bundle.GetInt( ARG_BG_COLOR );
            int txt = bundle.GetInt( ARG_TXT_COLOR );

            // Only positive values are assigned; 0 or a negative value leaves the color null.
            if( bg > 0 ) { BG_COLOR = bg; }
            if( txt > 0 ) { TXT_COLOR = txt; }
        }

        /// <summary>
        /// Must mirror WriteToParcel's order, e.g. a parcel holding "Ok", "ok", 0, 5 gives no
        /// background color and text color 5.
        /// </summary>
        public AndroidDialogActionItem(Parcel parcel)
        {
            TITLE = parcel.ReadString();
            NAME = parcel.ReadString();

            int bg = parcel.ReadInt();
            int txt = parcel.ReadInt();

            if (bg > 0) { BG_COLOR = bg; }
            if (txt > 0) { TXT_COLOR = txt; }
        }

        public AndroidDialogActionItem
        (
            string  title,
            string  name,
            int?    bg_color = null,
            int?    txt_color = null
        )
        {
            TITLE = title;
            NAME = name;

            BG_COLOR = bg_color;
            TXT_COLOR = txt_color;
        }

        /// <summary>
        /// Creates an empty item on first access, so TITLE, NAME and the colors can be set from the
        /// constructors without a null check.
        /// </summary>
        private BaseDialogActionItem ACTION_ITEM
        {
            get
            {
                if (_action_item == null)
                {
                    _action_item = new BaseDialogActionItem("", "");
                }

                return _action_item;
            }
        }

        public string TITLE
        {
            get { return ACTION_ITEM.TITLE; }
            set { ACTION_ITEM.TITLE = value; }
        }

        public string NAME
        {
            get { return ACTION_ITEM.NAME; }
            set { ACTION_ITEM.NAME = value; }
        }

        public int? BG_COLOR
        {
            get { return ACTION_ITEM.BG_COLOR; }
            set
            {
                // Zero counts as "no color": setting 0 and reading back gives null, which keeps
                // null and 0 interchangeable across the Bundle and Parcel round trips.
                if (value == null || value == 0)
                {
                    ACTION_ITEM.BG_COLOR = null;
                }
                else
                {
                    ACTION_ITEM.BG_COLOR = value;
                }
            }
        }

        public int? TXT_COLOR
        {
            get { return ACTION_ITEM.TXT_COLOR; }
            set
            {
                if (value == null || value == 0)
                {
                    ACTION_ITEM.TXT_COLOR = null;
                }
                else
                {
                    ACTION_ITEM.TXT_COLOR = value;
                }
            }
        }

        public int DescribeContents()
        {
            return 0;
        }

        /// <summary>
        /// Null colors are written as 0, which the readers turn back into null.
        /// </summary>
        public void WriteToParcel(Parcel dest, [Android.Runtime.GeneratedEnum] ParcelableWriteFlags flags)
        {
            if (ACTION_ITEM != null)
            {
                dest.WriteString(ACTION_ITEM.TITLE);
                dest.WriteString(ACTION_ITEM.NAME);

                dest.WriteInt(ACTION_ITEM.BG_COLOR.GetValueOrDefault());
                dest.WriteInt(ACTION_ITEM.TXT_COLOR.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Uses the ARG_ keys below, so the result can be passed to the Bundle constructor to
        /// rebuild the item.
        /// </summary>
        public Bundle ToBundle()
        {
            var bundle  = new Bundle();

            bundle.PutString(ARG_NAME, ACTION_ITEM.NAME);
            bundle.PutString(ARG_TITLE, ACTION_ITEM.TITLE);

            bundle.PutInt(ARG_BG_COLOR, ACTION_ITEM.BG_COLOR.GetValueOrDefault());
            bundle.PutInt(ARG_TXT_COLOR, ACTION_ITEM.TXT_COLOR.GetValueOrDefault());

            return bundle;
        }

        public const string ARG_TITLE = "title";
        public const string ARG_NAME = "name";
        public const string ARG_BG_COLOR = "bg_color";
        public const string ARG_TXT_COLOR = "txt_color";
    }
}
