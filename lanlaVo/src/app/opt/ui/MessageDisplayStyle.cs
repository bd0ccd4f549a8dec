/*
 * Chooses whether a message is shown as a toast or a dialog.
 */
namespace lanlaVo.cs.app.opt.ui
{
    public enum MessageDisplayStyle
    {
        TOAST,
        DIALOG
    }
}
