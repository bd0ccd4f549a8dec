/*
 * Android subclass of AbTableItemViewHolder whose only constructor forwards the navigation service
 * to the base.
 */
using MvvmCross.Core.Navigation;

using lanlaVo.cs.view_holders.restaurant;

namespace lanlaVo.Droid.cs.view_holders.restaurant
{
    public class AndroidTableItemViewHolder : AbTableItemViewHolder
    {
        public AndroidTableItemViewHolder(IMvxNavigationService navigationService) : base(navigationService)
        {

        }

    }
}
