/*
 * Yes/no dialog that also carries a Pwd string, empty by default, for the password typed into it.
 */
using lanlaVo.cs.app.opt.view_models.messaging;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.app.opt.helpers.utils;

namespace lanlaVo.cs.app.opt.view_models.auth
{
    public class PwdVerifyInputDialogVModel : YesNoDialogVModel
    {
        public string Pwd { get; set; } = string.Empty;

        public PwdVerifyInputDialogVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
    }
}
