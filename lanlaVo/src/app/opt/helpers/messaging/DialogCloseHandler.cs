/*
 * Argument for a dialog close event, carrying the dialog that closed.
 */
namespace lanlaVo.cs.app.opt.helpers.messaging
{
    public class DialogCloseHandler
    {
        public OPTBaseDialog dialog;

        public DialogCloseHandler(OPTBaseDialog dialog)
        {
            this.dialog = dialog;
        }
    }
}
