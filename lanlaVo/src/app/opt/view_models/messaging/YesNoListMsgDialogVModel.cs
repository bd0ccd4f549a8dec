/*
 * Yes/no dialog that adds a list of item holders, created on first read, an optional extra message
 * with a HasExtraMsg flag, and a default colour string.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json.Linq;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt;
using lanlaVo.cs.app.opt.view_holders.messaging;

namespace lanlaVo.cs.app.opt.view_models.messaging
{
    /// <summary>
    /// Displays a Dialog that asks the user to choice yes or no to stuff...
    /// </summary>
    ///
    public class YesNoListMsgDialogVModel : YesNoDialogVModel
    {
        public string DefaultColor { get; set; } = "0099cc";
        public string ExtraMsg { get; set; } = string.Empty;
        /// <summary>
        /// Computed on read; changing ExtraMsg raises no change notification for it.
        /// </summary>
        public bool HasExtraMsg
        {
            get { return !string.IsNullOrEmpty(this.ExtraMsg); }
        }

        private ObservableCollection<YesNoListMsgItemViewHolder> _items;
        public ObservableCollection<YesNoListMsgItemViewHolder> Items 
        { 
            get { 
                // Created on first read, so Items never returns null.
                if (_items == null)
                {
                    _items = new ObservableCollection<YesNoListMsgItemViewHolder>();
                }
                return _items;
            }
        }

        public YesNoListMsgDialogVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
    }
}
