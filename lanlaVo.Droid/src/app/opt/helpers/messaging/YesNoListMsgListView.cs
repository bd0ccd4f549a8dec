/*
 * Expandable list whose groups are yes/no list message items and whose children are their
 * sub-items. The view always uses YesNoListMsgAdapter, which reads groups from ItemsSource;
 * ItemsSource must hold YesNoListMsgItemViewHolder objects. The adapter counts children from each
 * group's SubItems and wraps a sub-item in a new view holder whenever a child is requested.
 */
using System;
using System.Linq;

using Android.Content;
using Android.Util;
using Android.Views;

using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

using lanlaVo.cs.app.opt.view_holders.messaging;
using lanlaVo.cs.app.opt.models.messaging;
using MvvmCross.Platform;
using MvvmCross.Core.Navigation;

namespace lanlaVo.Droid.cs.app.opt.helpers.messaging
{
    public class YesNoListMsgListView : MvxExpandableListView
    {
        /// <summary>
        /// Constructor used when the view is inflated from layout XML; it always installs a new
        /// YesNoListMsgAdapter.
        /// </summary>
        public YesNoListMsgListView(Context context, IAttributeSet attrs)
            : base(context, attrs, new YesNoListMsgAdapter(context))
        {
        }

        /// <summary>
        /// Runtime constructor for wrapping an existing Java peer; it sets up no adapter of its
        /// own.
        /// </summary>
        protected YesNoListMsgListView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public class YesNoListMsgAdapter : MvxExpandableListAdapter
    {
        public YesNoListMsgAdapter(Context context)
            : base(context)
        {
        }

        public YesNoListMsgAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        protected YesNoListMsgAdapter(IntPtr javaReference,
                                Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected override View GetBindableView(View convertView, object source, ViewGroup parent, int templateId)
        {
            View view = base.GetBindableView(convertView, source, parent, templateId);

            return view;
        }

        /// <summary>
        /// A group position past the end of ItemsSource throws from ElementAt, and an element that
        /// is not a view holder throws from Cast. A null holder gives 0 children.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            int children_count = 0;

            YesNoListMsgItemViewHolder yesno_list_msg_item_view_holder = this.ItemsSource.Cast<YesNoListMsgItemViewHolder>().ElementAt<YesNoListMsgItemViewHolder>(groupPosition);
            if (yesno_list_msg_item_view_holder != null)
            {
                children_count = yesno_list_msg_item_view_holder.Item.SubItems.Count;
            }

            return children_count;
        }

        /// <summary>
        /// Each call builds a fresh view holder around SubItems[pos], so children are not cached.
        /// pos must stay below the count from GetChildrenCount. A null group holder returns null.
        /// </summary>
        public override object GetRawItem(int groupPosition, int pos)
        {
            YesNoListMsgItemViewHolder yesno_msg_item_view_holder = this.ItemsSource.Cast<YesNoListMsgItemViewHolder>().ElementAt<YesNoListMsgItemViewHolder>(groupPosition);
            object yesno_msg_raw_item = null;
            if (yesno_msg_item_view_holder != null)
            {
                YesNoListMsgItem yesno_msg_item = yesno_msg_item_view_holder.Item.SubItems[pos];
                YesNoListMsgItemViewHolder view_holder = new YesNoListMsgItemViewHolder(
                    Mvx.Resolve<IMvxNavigationService>(),
                    yesno_msg_item);

                yesno_msg_raw_item = view_holder;
            }

            return yesno_msg_raw_item;
        }
    }
}
