/*
 * Describes one dialog button: the title shown, a name identifying it, and optional background and
 * text colors.
 */
namespace lanlaVo.cs.app.opt.helpers.messaging
{
    public class BaseDialogActionItem
    {
        /// <summary>
        /// Title and name start empty rather than null, though the setters still accept null.
        /// </summary>
        private string _title = "";
        private string _name = "";
        /// <summary>
        /// Colors stay null unless set by the four-argument constructor or the setters, so unset
        /// stays distinct from every int color.
        /// </summary>
        private int? _bg_color;
        private int? _txt_color;

        public BaseDialogActionItem(string title, string name)
        {
            this.TITLE = title;
            this.NAME = name;
        }

        public BaseDialogActionItem(string title, string name, int bg_color, int txt_color)
        {
            this.TITLE = title;
            this.NAME = name;
            this.BG_COLOR = bg_color;
            this.TXT_COLOR = txt_color;
        }

        public string TITLE
        {
            get { return _title; }
            set { _title = value; }
        }

        public string NAME
        {
            get { return _name; }
            set { _name = value; }
        }

        public int? BG_COLOR
        {
            get { return _bg_color; }
            set { _bg_color = value; }
        }

        public int? TXT_COLOR
        {
            get { return _txt_color; }
            set { _txt_color = value; }
        }
    }
}
