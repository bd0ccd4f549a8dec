/*
 * Contract for showing toasts and dialogs, where each dialog method returns the OPTBaseDialog it
 * shows.
 */
using lanlaVo.cs.app.opt.helpers.messaging;
using lanlaVo.cs.app.opt.view.messaging;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.view_models.messaging;

namespace lanlaVo.cs.app.opt.ui
{
    public interface IMessageDisplay
    {
        void showToast(string message, int duration = 0);

        OPTBaseDialog ShowYesNoActionDialog(string title, string message, YesNoActionHandler handler);

        OPTBaseDialog ShowErrorDialog(string title, string message, int duration = 0, ActionsHandler handler = null);

        /// <summary>
        /// Unlike the error dialog, duration and handler have no default here and must be passed.
        /// </summary>
        OPTBaseDialog ShowSuccessDialog(string title, string message, int duration, ActionsHandler handler,bool cancelable = true);

        /// <summary>
        /// Shows a toast within the source view model's frame, with an optional badge count and
        /// callbacks for item and close clicks.
        /// </summary>
        ToastFrameVModel ShowToastAsFrame(
            BaseViewModel source,
            string title, string message, int? badge_count,
            ToastFrameVModel.ItemClickAction action = null,
            ToastFrameVModel.CloseClickAction close_action = null);
    }
}
