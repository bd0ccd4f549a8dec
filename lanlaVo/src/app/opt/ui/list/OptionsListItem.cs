/*
 * A row for the options list, holding a display name, a typed value, an optional icon path and a
 * Checked flag. The non-generic OptionsListItem fixes the value type to string, which is the type
 * AbstractOptionsListVModel stores and compares. Each row is a BaseViewModel, so constructing one
 * resolves the navigation service from the MvvmCross container.
 */
using MvvmCross.Platform;
using MvvmCross.Core.Navigation;
using lanlaVo.cs.app.opt.view_models;

namespace lanlaVo.cs.app.opt.ui.list
{
    public class OptionsListItem : OptionsListItem<string>
    {
        public OptionsListItem(string name, string value, string icon_path = null) : base(name, value, icon_path)
        {
        }
    }

    public class OptionsListItem<T> : BaseViewModel
    {
        #region properties
        private T _value;
        private bool _checked;
        private string _name = string.Empty;
        private string _icon_path = string.Empty;

        public string Name { get { return _name; } set { _name = value; } }
        public T Value { get { return _value; } set { _value = value; } }
        public string IconPath { get { return _icon_path; } set { _icon_path = value; } }
        /// <summary>
        /// Only Checked raises a change notification, so a bound view updates on selection changes
        /// but not when Name, Value or IconPath are reassigned.
        /// </summary>
        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                _checked = value;
                RaisePropertyChanged(() => Checked);
            }
        }
        #endregion

        #region constructor
        public OptionsListItem(string name, T value, string icon_path = null) : base(Mvx.Resolve<IMvxNavigationService>())
        {
            Name = name;
            Value = value;
            IconPath = icon_path;
        }
        #endregion

        #region overrides
        public override string GetName() => string.Empty;
        #endregion
    }
}
