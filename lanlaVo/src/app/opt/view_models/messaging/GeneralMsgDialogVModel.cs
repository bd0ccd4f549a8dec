/*
 * Minimal dialog view model whose Cancelable flag starts as true; GetName returns an empty string.
 */
using Newtonsoft.Json.Linq;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt;

namespace lanlaVo.cs.app.opt.view_models.messaging
{
    public class GeneralMsgDialogVModel : BaseViewModel
    {
        public bool Cancelable { get; set; } = true;

        public GeneralMsgDialogVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public override string GetName()
        {
            return string.Empty;
        }
    }
}
