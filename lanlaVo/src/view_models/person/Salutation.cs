/*
 * One selectable salutation option. Its ToString returns NAME, so controls that display an
 * object's string show the name. ORDER always comes from the caller rather than from the JSON.
 */
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers.json;

namespace lanlaVo.cs.view_models.person
{
    public class Salutation
    {
        public int ID { get; set; }
        public int ORDER { get; set; }


        public string NAME { get; set; } = "";

        public Salutation(int id, string name, int order)
        {
            ID = id;
            NAME = name;
            ORDER = order;
        }

        /// <summary>
        /// Reads the id from the "value" key and the label from "name", defaulting to 0 and "".
        /// </summary>
        public Salutation(JObject obj, int order)
        {
            ID = JsonHelper.getInt(obj, "value", 0);
            NAME = JsonHelper.getString(obj, "name", "");
            ORDER = order;
        }


        public override string ToString()
        {
            return NAME;
        }

    }
}
