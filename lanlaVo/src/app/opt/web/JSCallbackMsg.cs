using System;
using lanlaVo.cs.app.opt.helpers.json;
using Newtonsoft.Json.Linq;

namespace lanlaVo.cs.app.opt.web
{
    /// <summary>
    /// A message from a JavaScript source; the JSON payload carries the "type" and "data" fields.
    /// </summary>
    public class JSCallbackMsg
    {
        //message data
        public String Source;           // where the message came from
        public String Name;             // name of the message, in specific events required
        public String Message;          // msg content, used generally for messages about javascript execution errors

        public JSCallbackMsg(String source, String data)
        {
            this.Source = source;
            try
            {
                // Malformed JSON leaves Name and Message null and only Source set, and no
                // exception reaches the caller.
                JObject json = JObject.Parse(data);
                String name = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getString(json, "type", null);
                String msg = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getString(json, "data", null);
                this.Name = name;
                this.Message = msg;
            }
            catch(Exception) {
                //ignore it, keep it empty
            }
        }

        public JSCallbackMsg(String source, String name, String msg)
        {
            this.Source = source; this.Name = name; this.Message = msg;
        }
    }
}
