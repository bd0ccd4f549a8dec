/*
 * Holds a counter with a label, an optional image name and a postfix label, and exposes add and
 * minus commands that step the counter by one. Before either step, an optional Checker callback
 * gets this view model and the requested operation, and its result decides whether Value changes.
 * Init fills every displayed field in one call. VarName, Value and PostfixLabel raise change
 * notifications when set.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.datatype;
using System;

namespace lanlaVo.cs.view_models.reservation
{
    public class EditCoverVModel : BaseViewModel
    {
        /// <summary>
        /// Passed to Checker so that one callback can treat increments and decrements differently.
        /// </summary>
        public enum Operator
        {
            Add,
            Minus
        }
        private string _img_name
        {
            get; set;
        }
        /// <summary>
        /// Unlike the other public properties here, setting ImgName raises no change notification.
        /// </summary>
        public string ImgName
        {
            get
            {
                return _img_name;
            }
            set
            {
                _img_name = value;
            }
        }
        private string _var_name
        {
            get; set;
        } = string.Empty;
        public string VarName
        {
            get
            {
                return _var_name;
            }
            set
            {
                _var_name = value;
                RaisePropertyChanged(() => VarName);
            }
        }
        private PositiveInt _value
        {
            get; set;
        } = (PositiveInt)0;
        public PositiveInt Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                RaisePropertyChanged(() => Value);
            }
        }
        private string _postfix_label
        {
            get; set;
        } = string.Empty;
        public string PostfixLabel
        {
            get
            {
                return _postfix_label;
            }
            set
            {
                _postfix_label = value;
                RaisePropertyChanged(() => PostfixLabel);
            }
        }
        /// <summary>
        /// When null, both commands change Value without any check. When set, a false result
        /// cancels the step; for example, a checker that returns false for Operator.Minus leaves
        /// Value unchanged.
        /// </summary>
        public Func<EditCoverVModel, Operator, bool> Checker;
        public EditCoverVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
        /// <summary>
        /// The int is converted to PositiveInt through an explicit cast. img and postfix_label may
        /// be left null.
        /// </summary>
        public void Init(string var_name, int init_value, string img = null, string postfix_label = null)
        {
            VarName = var_name;
            Value = (PositiveInt)init_value;
            ImgName = img;
            PostfixLabel = postfix_label;
        }
        public override string GetName()
        {
            return string.Empty;
        }

        private IMvxCommand _addCoverCommand;
        public System.Windows.Input.ICommand AddCover
        {
            get
            {
                // The command is created on first read and cached, so every binding gets the same
                // instance.
                return _addCoverCommand ?? (_addCoverCommand = new MvxCommand(() =>
                {
                    if (Checker != null ? Checker(this, Operator.Add) : true)
                    {
                        Value++;
                    }
                }));
            }
        }

        private IMvxCommand _minusCoverCommand;
        public System.Windows.Input.ICommand MinusCover
        {
            get
            {
                return _minusCoverCommand ?? (_minusCoverCommand = new MvxCommand(() =>
                {
                    if (Checker != null ? Checker(this, Operator.Minus) : true)
                    {
                        Value--;
                    }
                }));
            }
        }
    }
}
