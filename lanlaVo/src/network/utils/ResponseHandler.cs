/*
 * Turns an HTTP response into calls on a set of callbacks and, for some server replies, into
 * navigation or confirmation dialogs. A caller builds a ResponseActionables, optionally chained to
 * another callback set, and passes it with the response to a new ResponseHandler, whose
 * constructor starts processing at once. Processing parses the body as JSON and branches on its
 * "result" field, so denials, errors, required actions, warnings and ordinary results each lead to
 * a different mix of callbacks, screens and dialogs. Confirming a warning resends the same request
 * with a "confirm" parameter through the resolved INetworkAction.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.app.opt.models.messaging;
using lanlaVo.cs.app.opt.ui.list;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view;
using lanlaVo.cs.app.opt.view.messaging;
using lanlaVo.cs.app.opt.view_holders.messaging;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.network.json;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.view_models.auth;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;

namespace lanlaVo.cs.network.utils
{
    /// <summary>
    /// Holds the five callbacks that ResponseHandler invokes, plus a cancellation flag. The
    /// callback fields start null, and ResponseHandler calls them without null checks, so every one
    /// must be assigned before a response is handled; ResponseActionables assigns all five.
    /// </summary>
    public abstract class AbstractResponseActionables
    {
        private bool _cancelled = false;

        public bool isCancelled { get { return _cancelled; } }

        /// <summary>
        /// Only sets the flag. ResponseHandler reads it once, when processing begins, so cancelling
        /// after that point changes nothing for that response.
        /// </summary>
        public void cancel()
        {
            _cancelled = true;
        }

        /// <summary>
        /// onStart and onCancelled receive the view model and client. onComplete also receives the
        /// response. onSuccess and onError additionally receive the parsed JSON, which may be null,
        /// and the raw body text.
        /// </summary>
        public Action<IMvxViewModel, HttpClient> onStart;
        public Action<IMvxViewModel, HttpClient> onCancelled;
        public Action<IMvxViewModel, HttpClient, HttpResponseMessage> onComplete;
        public Action<IMvxViewModel, HttpClient, HttpResponseMessage, JObject, string> onSuccess;
        public Action<IMvxViewModel, HttpClient, HttpResponseMessage, JObject, string> onError;
    }

    /// <summary>
    /// A callback set whose defaults forward each call to an optional dependent. This lets one set
    /// wrap another, and a caller can replace single fields to override only those events.
    /// </summary>
    public class ResponseActionables : AbstractResponseActionables
    {
        AbstractResponseActionables depedent;

        public ResponseActionables() : this(null) { }

        public ResponseActionables(AbstractResponseActionables depedent)
        {
            this.depedent = depedent;

            // Each lambda uses the constructor argument, not the field, and does nothing when that
            // argument is null, so the parameterless constructor yields callbacks that are all
            // no-ops.
            onStart = (view_model, client) =>
            {
                depedent?.onStart(view_model, client);
            };
            onCancelled = (view_model, client) =>
            {
                depedent?.onCancelled(view_model, client);
            };
            onComplete = (view_model, client, msg) =>
            {
                depedent?.onComplete(view_model, client, msg);
            };
            onError = (view_model, client, msg, json, str) =>
            {
                depedent?.onError(view_model, client, msg, json, str);
            };
            onSuccess = (view_model, client, msg, json, str) =>
            {
                depedent?.onSuccess(view_model, client, msg, json, str);
            };
        }


    }

    /// <summary>
    /// Handles one response per instance. The work starts in the constructor, so creating the
    /// object is what triggers the callbacks.
    /// </summary>
    public class ResponseHandler
    {
        /// <summary>
        /// When this key is present in a success response's data object, processing shows the list
        /// confirmation dialog instead of calling onSuccess.
        /// </summary>
        public const string LabelWarnings = "warnings_v2";
        private RequestType request_type { get; set; }
        /// <summary>
        /// Creates an empty dictionary on first use if the constructor received null, so the
        /// confirm flag can always be added. A non-null argument is the caller's own dictionary and
        /// is modified in place.
        /// </summary>
        private IDictionary<string, object> ParamVals { get { if (_param_vals == null) _param_vals = new Dictionary<string, object>(); return _param_vals; } }
        private IDictionary<string, object> _param_vals { get; set; }
        IMvxViewModel view_model;
        HttpResponseMessage response;
        ResponseActionables handler;
        HttpClient client;
        string url = "";
        Action<YesNoChoice> CustomYesNoChoiceHandler;

        public ResponseHandler(RequestType request_type, IMvxViewModel view_model, string url, HttpClient client, HttpResponseMessage msg, IDictionary<string, object> param_vals, ResponseActionables handler, Action<YesNoChoice> CustomYesNoChoiceHandler = null)
        {
            response = msg;
            this.handler = handler;
            this.client = client;
            this.view_model = view_model;
            this.request_type = request_type;
            _param_vals = param_vals;
            this.url = url;
            this.CustomYesNoChoiceHandler = CustomYesNoChoiceHandler;
            
            // process is async void. Unless the handler is already cancelled, the constructor
            // returns when the body read first awaits, and the callbacks run after that.
            process();
        }

        /// <summary>
        /// A cancelled handler gets onCancelled. An HTTP failure, text that cannot be parsed, or
        /// result "error" gets onError. An empty body, a body without "result", or any unlisted
        /// result gets onSuccess. Each of these is then followed by onComplete. The dialog and
        /// option-list paths defer callbacks to the user's choice. The login, sms_verify and
        /// sms_verify_whitelist actions, unknown actions, and a warning without data invoke no
        /// callback.
        /// </summary>
        private async void process()
        {
            if (handler.isCancelled)
            {
                handler.onCancelled(view_model, client);
                handler.onComplete(view_model, client, response);
                return;
            }

            // A non-2xx status is handled at the end without reading the body.
            if (response.IsSuccessStatusCode)
            {
                JObject d = null;
                string response_txt = await response.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(response_txt))
                {
                    try
                    {
                        d = JObject.Parse(response_txt);
                    }
                    catch (Newtonsoft.Json.JsonReaderException)
                    {
                        // Text that JObject.Parse rejects is reported through onError with null
                        // JSON and the raw text.
                        handler.onError(view_model, client, response, null, response_txt);
                        handler.onComplete(view_model, client, response);
                        return;
                    }
                    // The string form of "result" is compared with the JsonResult values; a value
                    // matching none of them is handled like a normal success.
                    if (d["result"] != null)
                    {
                        string result = d["result"].ToString();

                        // A denial shows the app's denial dialog and completes without onSuccess
                        // or onError.
                        if (result == JsonResult.DENIAL)
                        {
                            Mvx.Resolve<AbstractCommonActions>()
                                .ShowRequestDenialDialog();
                            handler.onComplete(view_model, client, response);
                        }

                        else if (result == JsonResult.ACTION)
                        {
                            // Action replies need data.require_action; these branches navigate or
                            // show UI rather than returning data to the caller.
                            var data = d["data"] as JObject;
                            string action = data["require_action"].ToString();
                            if (action == "login")
                            {
                                // The server's message is passed to LoginVModel in a resolved
                                // bundle under "msg".
                                string msg = data["msg"].ToString();

                                Mvx.Resolve<IMvxViewDispatcher>();
                                var p = Mvx.Resolve<MvvmCross.Core.ViewModels.IMvxBundle>();
                                p.Data["msg"] = msg;

                                NavigationHelper.ShowViewModel(typeof(LoginVModel), p);
                            }

                            else if (action == "select_list")
                            {
                                // Flattens the options: an entry of type "cat" contributes its
                                // children, and any other entry contributes itself. For example,
                                // [{type:"cat", children:[A,B]}, C] yields A, B, C. A missing
                                // name, value or icon becomes an empty string.
                                ObservableCollection<OptionsListItem> items = new ObservableCollection<OptionsListItem>();
                                string title = data["title"].ToString();
                                var v2_options = JsonHelper.getJSONArray(data, "v2_options");

                                for (int i = 0, len = v2_options.Count; i < len; i++)
                                {
                                    var opt = v2_options[i] as JObject;
                                    if (JsonHelper.getString(opt, "type", string.Empty).Equals("cat"))
                                    {
                                        var children = JsonHelper.getJSONArray(opt, "children");
                                        for (int j = 0, len2 = children.Count; j < len2; j++)
                                        {
                                            var _opt = children[j] as JObject;
                                            string opt_name = JsonHelper.getString(_opt, "name", string.Empty);
                                            string opt_val = JsonHelper.getString(_opt, "value", string.Empty);
                                            string opt_icon = JsonHelper.getString(_opt, "icon", string.Empty);

                                            OptionsListItem opt_item = new OptionsListItem(opt_name, opt_val, opt_icon);
                                            items.Add(opt_item);
                                        }
                                    }
                                    else
                                    {
                                        string opt_name = JsonHelper.getString(opt, "name", string.Empty);
                                        string opt_val = JsonHelper.getString(opt, "value", string.Empty);
                                        string opt_icon = JsonHelper.getString(opt, "icon", string.Empty);

                                        OptionsListItem opt_item = new OptionsListItem(opt_name, opt_val, opt_icon);
                                        items.Add(opt_item);
                                    }
                                }

                                // The options view model is resolved from the container and filled
                                // in before Show.
                                var vm = Mvx.Resolve<AbstractOptionsListVModel>();
                                vm.Title = title;
                                vm.Items = items;
                                // Only a confirmed selection produces callbacks. The chosen value
                                // is written into the data object as "selected_value", and that
                                // object, not the whole response, goes to onSuccess, followed by
                                // onComplete.
                                vm.OnConfirmSelected += (sender, selected_item) =>
                                {
                                    data["selected_value"] = selected_item.Value;
                                    handler.onSuccess(view_model, client, response, data, response_txt);
                                    handler.onComplete(view_model, client, response);
                                };
                                vm.Show();
                            }

                            else if (action == "sms_verify")
                            {
                                var bundle = Mvx.Resolve<MvvmCross.Core.ViewModels.IMvxBundle>();
                                string username = data["username"].ToString();
                                // The username from the reply reaches the SMS verification screen
                                // under that view model's ARG_USERNAME key.
                                bundle.Data.Add(VerifySmsVModel.ARG_USERNAME, username);
                                NavigationHelper.ShowViewModel(typeof(VerifySmsVModel), bundle);
                            }

                            else if (action == "sms_verify_whitelist")
                            {
                                var bundle = Mvx.Resolve<MvvmCross.Core.ViewModels.IMvxBundle>();
                                
                                // Stage "input_code" sets stg to 2 and opens the code-entry
                                // screen; any other or missing stage keeps stg at 1 and opens the
                                // first whitelist screen. Nothing is added to the bundle in either
                                // case.
                                string stage = JsonHelper.getString(data, "stage", "");

                                int stg = 1;

                                if (stage.Equals("input_code"))
                                {
                                    stg = 2;
                                }

                                if (stg == 2)
                                {
                                    NavigationHelper.ShowViewModel(typeof(VerifySmsWhitelistVerifyVModel), bundle);
                                }
                                else
                                {
                                    NavigationHelper.ShowViewModel(typeof(VerifySmsWhitelistVModel), bundle);
                                }
                            }
                        }

                        else if (result == JsonResult.ERROR)
                        {
                            // errors is null when the field is missing or is not an object.
                            var errors = d["errors"] as JObject;
                            handler.onError(view_model, client, response, errors, response_txt);
                            handler.onComplete(view_model, client, response);
                        }

                        else if (result == JsonResult.WARNING)
                        {
                            // A warning asks for confirmation using data.msg, and the outcome is
                            // left to YesNoChoiceHandler.
                            if (d["data"] != null)
                            {
                                var data = d["data"] as JObject;

                                string msg = JsonHelper.getString(data, "msg", String.Empty);

                                ShowYesNoDialog(msg);
                            }
                        }

                        else
                        {
                            JObject data = null;
                            if (d["data"] != null)
                            {
                                // A top-level array is wrapped so that callers always receive an
                                // object; for example, "data":[1,2] becomes {"list":[1,2]}.
                                if (d["data"].Type == Newtonsoft.Json.Linq.JTokenType.Array)
                                {
                                    data = new JObject();
                                    data.Add("list", d["data"] as JArray);
                                }
                                else
                                {
                                    data = d["data"] as JObject;
                                }

                                /*
                                 *  if there are warnings (dialog list)
                                 */
                                if (data[LabelWarnings] != null)
                                {
                                    // A warnings_v2 object holds a "data" array of items. Each
                                    // item is turned into a model, items that yield no model are
                                    // dropped, and the list dialog is shown. The method then
                                    // returns, leaving the outcome to YesNoChoiceHandler.
                                    var warnings = data[LabelWarnings] as JObject;
                                    var process = warnings["type"].ToString();
                                    var warning_items = warnings["data"] as JArray;

                                    List<YesNoListMsgItemViewHolder> items = new List<YesNoListMsgItemViewHolder>();
                                    for (int i = 0, len = warning_items.Count; i < len; i++)
                                    {
                                        var item_data = warning_items[i] as JObject;
                                        var model = YesNoListMsgItem.MakeModel(item_data);
                                        if (model != null)
                                        {
                                            items.Add(new YesNoListMsgItemViewHolder(Mvx.Resolve<MvvmCross.Core.Navigation.IMvxNavigationService>(), model));
                                        }
                                    }
                                    ShowYesNoDialog(items);
                                    return;
                                }
                            }
                            else
                            {
                                // A missing data field becomes an empty object rather than null.
                                data = new JObject();
                            }

                            handler.onSuccess(view_model, client, response, data, response_txt);
                            handler.onComplete(view_model, client, response);
                        }
                    }
                    else
                    {
                        // Without a "result" field, the whole parsed object is passed as the data.
                        handler.onSuccess(view_model, client, response, d, response_txt);
                        handler.onComplete(view_model, client, response);
                    }
                }
                else
                {
                    // An empty body still counts as success and gets an empty JObject, so callers
                    // need not handle null.
                    handler.onSuccess(view_model, client, response, new JObject(), response_txt);
                    handler.onComplete(view_model, client, response);
                }
            }

            else
            {
                // onError receives null JSON and an empty string, since the body was not read.
                handler.onError(view_model, client, response, null, "");
                handler.onComplete(view_model, client, response);
            }
        }

        /// <summary>
        /// Single-message confirmation. The name "proceed", the localized confirmation title and
        /// the message are set before the factory shows the dialog, with YesNoChoiceHandler as the
        /// choice callback.
        /// </summary>
        private void ShowYesNoDialog(string msg)
        {
            IFactoryYesNoViewModel factory = Mvx.Resolve<IFactoryYesNoViewModel>();

            YesNoDialogVModel yes_no_dialog_vm = new YesNoDialogVModel(Mvx.Resolve<MvvmCross.Core.Navigation.IMvxNavigationService>());
            yes_no_dialog_vm.Name = "proceed";
            yes_no_dialog_vm.Title = TextHelper.GetDisplayText("title_confirmation");
            yes_no_dialog_vm.Message = msg;

            factory.Show(yes_no_dialog_vm, YesNoChoiceHandler);
        }

        /// <summary>
        /// List variant of the confirmation dialog. It has the same name, title and choice
        /// callback, plus a default color, an extra localized prompt, and the view holders copied
        /// into its Items.
        /// </summary>
        private void ShowYesNoDialog(IEnumerable<YesNoListMsgItemViewHolder> view_holders)
        {
            IFactoryYesNoListMsgItemViewModel factory = Mvx.Resolve<IFactoryYesNoListMsgItemViewModel>();

            YesNoListMsgDialogVModel yn_list_dialog_vm = new YesNoListMsgDialogVModel(Mvx.Resolve<MvvmCross.Core.Navigation.IMvxNavigationService>());
            yn_list_dialog_vm.DefaultColor = "e88b00"; // karang orange
            yn_list_dialog_vm.ExtraMsg = TextHelper.GetDisplayText("msg_continue_confirm");
            yn_list_dialog_vm.Name = "proceed";
            yn_list_dialog_vm.Title = TextHelper.GetDisplayText("title_confirmation");
            foreach (var vh in view_holders)
            {
                yn_list_dialog_vm.Items.Add(vh);
            }

            factory.Show(yn_list_dialog_vm, YesNoChoiceHandler);
        }

        /// <summary>
        /// Handles the choice from both dialogs and closes the dialog first. A custom handler takes
        /// over completely: it receives the choice, onComplete runs, and the request is not sent
        /// again.
        /// </summary>
        private void YesNoChoiceHandler(string action, YesNoDialogVModel dialog, YesNoChoice choice)
        {
            dialog.RequestClose();

            if (CustomYesNoChoiceHandler != null)
            {
                CustomYesNoChoiceHandler(choice);
                handler.onComplete(view_model, client, response);
                return;
            }

            // Yes resends the same request type, URL and parameters with confirm set to "1",
            // passing along the same callbacks so that the new response's handler completes them.
            // This instance then drops its reference and calls nothing more.
            if (choice == YesNoChoice.Yes)
            {
                var action_service = Mvx.Resolve<INetworkAction>();

                ParamVals["confirm"] = "1";

                action_service.execute(request_type, view_model, url, ParamVals, handler, CustomYesNoChoiceHandler);
                handler = null;


            }
            else
            {
                // No, or any other choice, ends the request with only onComplete.
                handler.onComplete(view_model, client, response);
            }
        }
    }
}
