/*
 * A minimal view model that passes the navigation service to BaseViewModel and returns an empty
 * name from GetName.
 */
using MvvmCross.Core.Navigation;
using lanlaVo.cs.app.opt.view_models;

namespace lanlaVo.cs.utils
{
    public class MenuVModel : BaseViewModel
    {
        public MenuVModel(IMvxNavigationService navigationService)
            :base(navigationService)
        {
        }

        public override string GetName()
        {
            return string.Empty;
        }
    }
}
