/*
 * Turns a server error object into per-field error items and shows them, either on the fields
 * themselves or in a single error dialog. decode clears the previous items. Then, for each
 * top-level key, it resolves a new AbstractErrorItem from the MvvmCross container, gives it the
 * field name and the handler's wrapper id and name, and lets it decode its own errors. showErrors
 * asks each item to show itself and falls back to a dialog only when none did. IErrorCreator just
 * forwards to the handler's decode.
 */
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers.messaging;
using lanlaVo.cs.app.opt.utils;
using System.Collections.Generic;

namespace lanlaVo.cs.app.opt.ui.handlers
{
    public abstract class IErrorCreator
    {
        /*
        * Filter out the errors keys
        */
        public void ProcessErrors(AbstractErrorHandler handler, JObject json)
        {
            handler.decode(json);
        }
    }

    public abstract class AbstractErrorHandler
    {
        protected List<AbstractErrorItem> _error_items;
        protected int general_wrapper_id;
        /// <summary>
        /// Write-only. The value is copied into each item during decode, so set it, and
        /// WRAPPER_NAME, before calling decode for it to take effect.
        /// </summary>
        public int WRAPPER_ID { set { general_wrapper_id = value; } }
        public string WRAPPER_NAME { set { general_wrapper_name = value; } }
        protected string general_wrapper_name = string.Empty;

        #region constructors

        public AbstractErrorHandler()
        {
        }

        #endregion

        #region protected methods
        protected List<AbstractErrorItem> ERROR_ITEMS
        {
            get
            {
                if (_error_items == null) {
                    _error_items = new List<AbstractErrorItem>();
                }
                return _error_items;

            }
            set
            {
                _error_items = value;
            }
        }
        #endregion

        #region public methods

        public void addItem(AbstractErrorItem item)
        {
            ERROR_ITEMS.Add(item);
        }

        public bool hasErrors()
        {
            return ERROR_ITEMS.Count > 0;
        }

        public virtual void clearErrors()
        {
            foreach (AbstractErrorItem item in ERROR_ITEMS)
            {
                item.remove();
            }
            ERROR_ITEMS.Clear();
        }

        /**
       * Decode JSON error 
       * 
       * This method will clear all errors before decode new error messages
       */
        public void decode(JObject json)
        {
            clearErrors();

            if (json != null) // - has error return
            {
                // A null json leaves the handler with no errors. Otherwise each key is a field
                // name, and its value must be an object holding errors, as
                // AbstractErrorItem.decode reads it.
                foreach (KeyValuePair<string, JToken> item in json)
                {
                    string elm_key = item.Key;

                    JObject obj_val = item.Value as JObject;

                    // Whether each field gets its own item instance depends on how
                    // AbstractErrorItem is registered in the container.
                    AbstractErrorItem error_item = Mvx.Resolve<AbstractErrorItem>() as AbstractErrorItem;
                    error_item.FIELD_NAME = elm_key;
                    error_item.WRAPPER_ID = general_wrapper_id;
                    error_item.WRAPPER_NAME = general_wrapper_name;
                    error_item.decode(obj_val);

                    addItem(error_item);
                }
            }
        }

        protected string ErrorsAsSingleMsg()
        {
            string msg = string.Empty;
            // - create a concatenated string of errors
            if (ERROR_ITEMS.Count > 0)
            {
                List<string> items = new List<string>();
                foreach (AbstractErrorItem item in ERROR_ITEMS)
                {
                    items.Add(item.MESSAGE);
                }
                msg = string.Join("\n", items);
            }

            return msg;
        }
        /*
        * if there's only 1 error, show that as tooltip
        * if more than 1 error merge all error's msg into 1 string, followed by a newline
        * then display error message dialog
        */
        public virtual void showErrors()
        {
            bool display_item = false;
            List<string> items = new List<string>();

            foreach (AbstractErrorItem item in ERROR_ITEMS)
            {
                items.Add(item.MESSAGE);
                // show is called on every item even after one returns true; display_item records
                // whether any item displayed itself.
                if (item.show())
                {
                    display_item = true;
                }
            }

            // For example, two items whose show returns false produce one dialog with their two
            // messages on separate lines; if either show returns true, no dialog appears.
            if (items.Count > 0 && !display_item)
            {
                string msg = string.Join("\n", items);

                List<BaseDialogActionItem> actionList = new System.Collections.Generic.List<BaseDialogActionItem>();
                actionList.Add(
                    new BaseDialogActionItem(lanlaVo.cs.app.opt.utils.TextHelper.GetDisplayText("action_close", "", ""), "close")
                );

                ActionsHandler actionHandler = new ActionsHandler(actionList, (OPTBaseDialog dialog, OPTAction action, string action_name) => {

                    if (action_name.Equals("close") && dialog != null)
                    {
                        dialog.requestClose();
                    }

                });

                MvvmCross.Platform.Mvx.Resolve<IMessageDisplay>().ShowErrorDialog(
                    lanlaVo.cs.app.opt.utils.TextHelper.GetDisplayText("msg_error", "", ""),
                    msg,
                    0,
                    actionHandler
                    );
            }

            // Runs even when there were no errors, so overrides must handle an empty ERROR_ITEMS.
            errorsShown();
        }

        protected virtual void errorsShown() {
        }

        /// <summary>
        /// Shows the dialog whatever the items' show results, even with no errors, in which case
        /// the message is empty; no action handler is passed.
        /// </summary>
        public virtual void showErrorsAsDialog()
        {
            string msg = ErrorsAsSingleMsg();

            // - show error msg in alert dialog

            List<BaseDialogActionItem> actionList = new System.Collections.Generic.List<BaseDialogActionItem>();

            IMessageDisplay alert = MvvmCross.Platform.Mvx.Resolve<IMessageDisplay>();
            alert.ShowErrorDialog(
                lanlaVo.cs.app.opt.utils.TextHelper.GetDisplayText("msg_error", "", ""),
                msg,
                0,
                null
                );
        }

        #endregion
    }
}
