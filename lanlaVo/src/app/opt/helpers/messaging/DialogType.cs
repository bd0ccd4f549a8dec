/*
 * Severity of a message dialog: plain message, warning or error.
 */
namespace lanlaVo.cs.app.opt.helpers.messaging
{
    public enum DialogType
    {
        MESSAGE,WARNING,ERROR
    }
}
