/*
 * Kinds of user action a dialog callback reports; CLICK is the only one.
 */
namespace lanlaVo.cs.app.opt
{
    public enum OPTAction
    {
        CLICK
    }
}
