/*
 * A view-pager adapter built on MvvmCross's caching fragment-state pager adapter. It passes the
 * page count, fragment creation (with optional saved state) and page titles straight to the base
 * class, so its pages come entirely from the fragment info list given to the constructor.
 */
using System.Collections.Generic;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;

using Java.Lang;

namespace lanlaVo.Droid.cs.views.reservation
{
    internal class PagerAdapter : MvxCachingFragmentStatePagerAdapter
    {
        /// <summary>
        /// The fragment info list is handed to the base class unchanged; the activity adds or
        /// replaces entries in it and then calls NotifyDataSetChanged.
        /// </summary>
        public PagerAdapter(Context context, FragmentManager fragmentManager, List<MvxViewPagerFragmentInfo> fragments) : base(context, fragmentManager, fragments)
        {
        }

        public override int Count
        {
            get
            {
                return base.Count;
            }
        }

        public override Fragment GetItem(int position, Fragment.SavedState fragmentSavedState = null)
        {
            return base.GetItem(position, fragmentSavedState);
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            return base.GetPageTitleFormatted(position);
        }
    }
}
