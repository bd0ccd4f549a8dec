/*
 * Shows a view model through a wrapper and asks it to close.
 */
using MvvmCross.Core.ViewModels;

namespace lanlaVo.cs.services
{
    public interface IFactoryVMWrapperService
    {
        void ShowViewModel(IMvxViewModel view_model);
        void RequestClose();
    }
}
