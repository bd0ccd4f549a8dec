/*
 * Contract for showing a yes/no dialog view model, passing the choice to a callback, and for a
 * loading indicator.
 */
using lanlaVo.cs.app.opt.view_models.messaging;
using System;

namespace lanlaVo.cs.app.opt.view.messaging
{
    public interface IFactoryYesNoViewModel
    {
        MvvmCross.Core.ViewModels.IMvxViewModel ViewModel { get; set; }
        void Show(YesNoDialogVModel view_model, Action<string, YesNoDialogVModel, YesNoChoice> callback_handler);
        void ShowLoading();
        void HideLoading();
    }
}
