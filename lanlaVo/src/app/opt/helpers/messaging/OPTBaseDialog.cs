/*
 * Base for platform dialogs that keeps the title, message and action items. Subclasses supply
 * show, requestClose and dismiss, while the setters from IOPTDialog only fill fields.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using lanlaVo.cs.services.utils;
using System;
using System.Collections.Generic;

namespace lanlaVo.cs.app.opt.helpers.messaging
{
    public abstract class OPTBaseDialog : IOPTDialog
    {
        protected List<BaseDialogActionItem> _items;
        protected string _title;
        protected string _message;

        /// <summary>
        /// A public delegate field, not an event, so assigning it with = replaces any earlier
        /// handler.
        /// </summary>
        public EventHandler<DialogCloseHandler> DialogCloseHandler;

        public OPTBaseDialog()
        {
            this._items = new List<BaseDialogActionItem>();
        }

        public List<BaseDialogActionItem> ITEMS
        {
            get { return _items; }
            // Keep this non-null: addActionItem adds to it without checking.
            set{ _items = value;}
        }

        public string TITLE
        {
            get { return _title; }
            set { _title = value; }
        }

        public string MESSAGE
        {
            get { return _message; }
            set { _message = value; }
        }

        public void addActionItem(BaseDialogActionItem item)
        {
            _items.Add(item);
        }

        public void setMessage(string message)
        {
            this.MESSAGE = message;
        }

        public void setTitle(string title)
        {
            this.TITLE = title;
        }

        public abstract void requestClose();

        public abstract void dismiss();

        /// <summary>
        /// Unlike IOPTDialog, cancelable has no default here, so calls made through this type must
        /// pass it.
        /// </summary>
        public abstract OPTBaseDialog show(string tag, int duration_to_close, Action<OPTBaseDialog, OPTAction, string> callback, bool cancelable);
    }
}
