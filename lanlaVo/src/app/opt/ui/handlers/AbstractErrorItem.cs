/*
 * Holds the errors reported for one form field, keyed by error name, and joins their messages for
 * display. decode fills ITEMS from the field's errors object and maps numeric types to ErrorType.
 * MESSAGE joins every message with newlines. Subclasses decide how errors appear by implementing
 * show, remove and HasTargetCreated. AbstractErrorHandler creates these items and sets FIELD_NAME
 * and the wrapper values before it calls decode.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace lanlaVo.cs.app.opt.ui.handlers
{
    public abstract class AbstractErrorItem
    {
        private Dictionary<string, OPTError> _items;

        // - abstract
        public abstract bool HasTargetCreated
        {
            get;
        }

        public abstract void remove();
        public abstract bool show();

        // - properties
        public string FIELD_NAME { get; set; }
        public int WRAPPER_ID { get; set; }
        public string WRAPPER_NAME { get; set; } = string.Empty;
        /// <summary>
        /// Created empty on first read, so it is not null even after a caller assigns null: the
        /// next read creates a new empty dictionary.
        /// </summary>
        public Dictionary<string, OPTError> ITEMS { 
            get
            {
                if (_items == null)
                {
                    _items = new Dictionary<string, OPTError>();
                }
                return _items;
            }
            set 
            {
                _items = value;
            }
        } 

        #region constructors

        public AbstractErrorItem()
        {
        }

        #endregion

        #region public methods
    
        /**
         * Decode the error object of a single field:
         * {
         *      "errors": {
         *          "{KEY_1}": {           <- OPTError for {KEY_1}
         *              "msg": "This is field 1 key 1",
         *              "type": 1
         *          },
         *      }
         * }
         */
        public void decode(JObject json)
        {
            // The json must contain an errors object, and each value inside it must be an object
            // with an integer type; otherwise the cast or the loop throws.
            foreach (KeyValuePair<string, JToken> entry in (json["errors"] as JObject))
            {
                JObject obj_val_entri = (JObject)entry.Value;

                // Types 1 to 4 map to their own ErrorType; 5 and any other number give
                // UNEXPECTED_ERROR.
                ErrorType errorType = ErrorType.UNEXPECTED_ERROR;
                switch ((int)obj_val_entri["type"])
                {
                    case 1:
                        errorType = ErrorType.EMPTY;
                        break;
                    case 2:
                        errorType = ErrorType.INVALID;
                        break;
                    case 3:
                        errorType = ErrorType.NOT_ENOUGH;
                        break;
                    case 4:
                        errorType = ErrorType.OPERATION_FAIL;
                        break;
                    case 5:
                        errorType = ErrorType.UNEXPECTED_ERROR;
                        break;
                }

                string msg = (string)obj_val_entri["msg"];
                OPTError itemError = new OPTError(errorType, entry.Key, msg);
                // Add throws if the key is already in ITEMS, for example when decode runs twice on
                // the same item.
                ITEMS.Add(entry.Key, itemError);
            }
        }

        /**
         * Provide Error message
         */
        public string MESSAGE
        {
            get
            {
                List<string> items = new List<string>();
                foreach (KeyValuePair<string, OPTError> entry in ITEMS)
                {
                    items.Add(entry.Value.MSG);
                }
                return string.Join("\n", items);
            }
        }

        #endregion
    }
}
