/*
 * Same members as IFactoryYesNoViewModel, but a separate type, for the checkout yes/no dialog.
 */
using lanlaVo.cs.app.opt.view_models.messaging;
using System;

namespace lanlaVo.cs.view_models.reservation
{
    public interface IFactoryCheckoutYesNoViewModel
    {
        MvvmCross.Core.ViewModels.IMvxViewModel ViewModel { get; set; }
        void Show(YesNoDialogVModel view_model, Action<String, YesNoDialogVModel, YesNoChoice> callback_handler);
        void ShowLoading();
        void HideLoading();
    }

}
