/*
 * Defines an MvvmCross view model with no state or behavior of its own.
 */
using MvvmCross.Core.ViewModels;

namespace lanlaVo.cs.view_models
{
    public class TabVModel : MvxViewModel
    {
        public TabVModel() { return; }
    }
}
