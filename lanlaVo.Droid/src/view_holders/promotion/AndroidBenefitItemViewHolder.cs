/*
 * Android subclass of AbBenefitItemViewHolder that adds nothing of its own; both constructors pass
 * the navigation service, and optionally a Benefit item, straight to the base.
 */
using MvvmCross.Core.Navigation;

using lanlaVo.cs.view_holders.promotion;
using lanlaVo.cs.view_models.promotion;

using lanlaVo.Droid.cs.app.opt.helpers;

namespace lanlaVo.Droid.cs.view_holders.promotion
{
    public class AndroidBenefitItemViewHolder : AbBenefitItemViewHolder
    {
        public AndroidBenefitItemViewHolder(IMvxNavigationService navigationService) : base(navigationService)
        {

        }

        public AndroidBenefitItemViewHolder(IMvxNavigationService navigationService, Benefit item) : base(navigationService, item)
        {
        }
    }
}
