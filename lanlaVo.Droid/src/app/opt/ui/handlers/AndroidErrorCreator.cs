/*
 * Android error creator with an empty body, adding nothing to IErrorCreator.
 */
using lanlaVo.cs.app.opt.ui.handlers;

namespace lanlaVo.Droid.cs.app.opt.ui.handlers
{
    public class AndroidErrorCreator : IErrorCreator
    {
    }
}
