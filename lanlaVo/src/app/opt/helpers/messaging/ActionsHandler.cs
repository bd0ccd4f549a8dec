/*
 * Holds a dialog's list of action items and the callback that receives the dialog, the action and
 * the action name.
 */
using System.Collections.Generic;

namespace lanlaVo.cs.app.opt.helpers.messaging
{
    public class ActionsHandler
    {
        private List<BaseDialogActionItem> _items;
        public delegate void ActionIdentifier(OPTBaseDialog dialog, OPTAction action, string action_name);
        public ActionIdentifier DelegateHandler;

        public ActionsHandler(List<BaseDialogActionItem> items, ActionIdentifier action)
        {
            _items = items;
            DelegateHandler = action;
        }

        public List<BaseDialogActionItem> ITEMS
        {
            get { 
                // A null list from the constructor is replaced on first access, so AddItem works
                // even then.
                _items = _items ?? new List<BaseDialogActionItem>();
                return _items; 
            }
        }

        public void AddItem(BaseDialogActionItem item)
        {
            ITEMS.Add(item);
        }
    }
}
