/*
 * A country entry for list display, holding an id, name, area code, image name and sort order,
 * each backed by a private property that starts empty or 0. It implements IListItem, and IconName
 * forwards to ImgName.
 */
namespace lanlaVo.cs.app.opt.models.location
{
    public class Country : IListItem
    {
        #region properties
        private string _id { get; set; } = string.Empty;
        public string Id { get { return _id; } set { _id = value; } }
        private int _order { get; set; } = 0;
        public int Order { get { return _order; } set { _order = value; } }
        public string Code { get { return _code; } set { _code = value; } }
        private string _code { get; set; } = string.Empty;

        #region IListItem
        public string Name { get { return _name; } set { _name = value; } }
        private string _name { get; set; } = string.Empty;
        #endregion

        /// <summary>
        /// Formats Code as a prefix with a trailing space; for example, Code "60" gives "(+60) ".
        /// </summary>
        public string DisplayText { get => string.Format("(+{0}) ", Code); }

        public string ImgName { get { return _img_name; } set { _img_name = value; } }
        private string _img_name { get; set; } = string.Empty;

        #region IListItem
        /// <summary>
        /// Reading or writing IconName reads or writes ImgName, so the two values are always the
        /// same.
        /// </summary>
        public string IconName { get => ImgName; set => ImgName = value; }
        #endregion
        #endregion

        #region constructor
        public Country(string id,string name,string area_code,string img_name, int order = 0)
        {
            Id = id;
            Name = name;
            Code = area_code;
            ImgName = img_name;
            Order = order;
        }
        #endregion
    }
}
