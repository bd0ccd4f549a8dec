/*
 * Contract for types that can append a BaseFragment at the bottom.
 */
using lanlaVo.Droid.cs.app.opt.core.fragment;

namespace lanlaVo.Droid.cs 
{
    internal interface IFrameAppendable 
    {
        void AppendFrameToBottom(BaseFragment fragment);
    }
}
