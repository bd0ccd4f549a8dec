/*
 * A language choice shown in a list: its alias serves as the item's Id and its name as the display
 * text. It has no icon, and ORDER is kept alongside.
 */
using lanlaVo.cs.app.opt.models;

namespace lanlaVo.cs.view_models.auth
{
    public class DisplayLanguage : IListItem
    {
        public string ALIAS { get; set; } = "en";
        public string NAME { get; set; } = "";
        public int ORDER { get; set; }
        public string Id { get => ALIAS; set => ALIAS = value; }
        public string DisplayText { get => NAME; set => NAME = value; }
        public string IconName => string.Empty;
        public DisplayLanguage(string alias, string name, int order) {
            ALIAS = alias;
            NAME = name;
            ORDER = order;
        }
    }
}
