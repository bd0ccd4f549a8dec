/*
 * Parses a JSON message into a titled item with colour codes and a flat list of sub items, one for
 * each list entry that carries non-empty text. SubItems is created on first read, so it is never
 * null and can be bound directly.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json.Linq;

namespace lanlaVo.cs.app.opt.models.messaging
{
    public class YesNoListMsgItem
    {
        #region properties
        private ObservableCollection<YesNoListMsgItem> _sub_items;
        public string TextColorCode { get; set; }
        public string BgColorCode { get; set; }
        public string Title { get; set; }
        public ObservableCollection<YesNoListMsgItem> SubItems
        {
            get
            {
                if (_sub_items == null)
                {
                    _sub_items = new ObservableCollection<YesNoListMsgItem>();
                }
                return _sub_items;
            }
        }
        #endregion

        #region constructor
        public YesNoListMsgItem()
        {
        }
        #endregion

        #region public methods
        public static YesNoListMsgItem MakeModel(JObject json)
        {
            // The keys bgcolor, color and title must be present, because a missing key gives a
            // null token and ToString then throws. The value read from color is the text colour
            // of this item; sub items take both colour codes from bgcolor.
            string bg_color = json["bgcolor"].ToString();
            string color = json["color"].ToString();
            string title = json["title"].ToString();

            YesNoListMsgItem model = new YesNoListMsgItem();
            if (json["list"] != null)
            {
                JArray list = json["list"] as JArray;
                // Each entry must be an object with a type key and a data object, and list must be
                // an array. Otherwise an indexer or ToString call on a null value throws and the
                // whole parse fails.
                for (int i = 0, count = list.Count; i < count; i++)
                {
                    JObject list_item = list[i] as JObject;
                    string type = list_item["type"].ToString();
                    JObject data = list_item["data"] as JObject;

                    string text = string.Empty;
                    if (data["text"] != null)
                    {
                        text = data["text"].ToString();
                    }

                    // Entries whose data has no text, or has empty text, are skipped, so
                    // SubItems.Count can be smaller than the number of list entries.
                    if (!string.IsNullOrEmpty(text))
                    {
                        YesNoListMsgItem sub_item = new YesNoListMsgItem();
                        sub_item.BgColorCode = sub_item.TextColorCode = bg_color;
                        sub_item.Title = text;
                        // Sub items are added as they are found, so their order follows the order
                        // of the JSON list.
                        model.SubItems.Add(sub_item);
                    }
                }
            }

            model.BgColorCode = bg_color;
            model.TextColorCode = color;
            model.Title = title;
            return model;
        }
        #endregion
    }
}
