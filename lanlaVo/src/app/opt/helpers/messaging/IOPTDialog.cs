/*
 * Contract for dialogs given a title, message and action items, then shown with a tag, close
 * duration, callback and cancel option.
 */
using System;

namespace lanlaVo.cs.app.opt.helpers.messaging
{
    public interface IOPTDialog
    {
        void requestClose();
        OPTBaseDialog show(string tag, int duration_to_close, Action<OPTBaseDialog, OPTAction, string> callback, bool cancelable = true);
        void setTitle(string title);
        void setMessage(string message);
        void addActionItem(BaseDialogActionItem item);
    }
}
