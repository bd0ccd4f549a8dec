/*
 * Shows a yes/no list message dialog and passes a string, view model and choice to the callback.
 */
using lanlaVo.cs.app.opt.view_models.messaging;
using System;

namespace lanlaVo.cs.app.opt.view.messaging
{
    public interface IFactoryYesNoListMsgItemViewModel : IFactoryYesNoViewModel
    {
        void Show(YesNoListMsgDialogVModel view_model, Action<string, YesNoDialogVModel, YesNoChoice> callback_handler);
    }
}
