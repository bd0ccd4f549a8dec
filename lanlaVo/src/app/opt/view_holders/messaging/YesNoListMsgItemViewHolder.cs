/*
 * Exposes a YesNoListMsgItem's text colour as ColorCode and its title as Title for binding,
 * reading the base view holder's Item on each access; BgColorCode is not exposed.
 */
using MvvmCross.Core.Navigation;
using lanlaVo.cs.app.opt.models.messaging;
using lanlaVo.cs.view_holders;

namespace lanlaVo.cs.app.opt.view_holders.messaging
{
    public class YesNoListMsgItemViewHolder : AbstractViewHolder<YesNoListMsgItem>
    {
        #region properties
        public string ColorCode { get => Item.TextColorCode; }
        public string Title { get => Item.Title; }
        #endregion

        #region constructor
        public YesNoListMsgItemViewHolder(IMvxNavigationService navigationService,YesNoListMsgItem item): 
            base(navigationService,item){}
        #endregion
    }
}
