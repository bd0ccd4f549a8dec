/*
 * Shows and clears a validation message for one named field in the activity currently on top, as
 * reported by MvvmCross. The first show resolves a view from FIELD_NAME or the WRAPPER_ID wrapper.
 * createUiView either uses a text view directly or, for a container, appends a hidden red message
 * TextView and targets that. show then puts MESSAGE on the target and reveals it; remove hides or
 * detaches what show revealed and forgets the target, so the next show resolves again.
 */
using System.Collections.Generic;
using lanlaVo.cs.app.opt.ui.handlers;
using Android.App;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using Android.Util;
using Android.Support.Design.Widget;
using Java.Lang;
using Object = Java.Lang.Object;

namespace lanlaVo.Droid.cs.app.opt.ui.handlers
{
    public class AndroidErrorItemHandler : AbstractErrorItem
    {
        /// <summary>
        /// True once createUiView has added its own message TextView, which remove then detaches
        /// instead of clearing an error.
        /// </summary>
        private bool _remove_on_clear = false;
        private View _target_view = null;
        
        #region PUBLIC CUSTOM ACCESSORS

        public override bool HasTargetCreated => _target_view != null;
        public bool REMOVE_ON_CLEAR => _remove_on_clear;

        #endregion

        public AndroidErrorItemHandler()
        {
        }

        public void createUiView()
        {
            View target_view = getFieldView();

            if (target_view != null)
            {
                // Any ViewGroup, including a TextInputLayout or a wrapper, gets a new message
                // TextView appended, and the target becomes that TextView.
                if (target_view is ViewGroup)
                {
                    IMvxAndroidCurrentTopActivity mvx_activity_helper = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
                    Activity activity = mvx_activity_helper.Activity;

                    _remove_on_clear = true;

                    var tv_message = new TextView(activity);
                    tv_message.SetTextColor(activity.Resources.GetColor(Resource.Color.red));

                    // GetDimension already returns pixels, and ApplyDimension with unit Px leaves
                    // them unchanged, so both values are plain pixel sizes.
                    int text_size = (int) TypedValue.ApplyDimension(ComplexUnitType.Px,
                        activity.Resources.GetDimension(Resource.Dimension.abc_text_size_small_material),
                        activity.Resources.DisplayMetrics);

                    int padding = (int) TypedValue.ApplyDimension(ComplexUnitType.Px,
                        activity.Resources.GetDimension(Resource.Dimension.abc_control_padding_material),
                        activity.Resources.DisplayMetrics);

                    tv_message.SetTextSize(ComplexUnitType.Px, text_size);
                    tv_message.SetPadding(padding, padding, padding, padding);

                    // Setting Error as well as Text also shows the TextView's standard error icon.
                    tv_message.Error = MESSAGE;
                    tv_message.Text = MESSAGE;
                    tv_message.SetSingleLine(false);
                    tv_message.Visibility = ViewStates.Gone;

                    var tv_params = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.WrapContent);

                    ((ViewGroup) target_view).AddView(tv_message, tv_params);
                    target_view = tv_message;
                }
            }

            // Stays null when no view was found; HasTargetCreated then remains false, so show
            // tries again on its next call.
            _target_view = target_view;
        }

        private View getFieldView()
        {
            View target_view = null;
            IMvxAndroidCurrentTopActivity mvx_activity_helper = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            Activity activity = mvx_activity_helper.Activity;

            // For a FIELD_NAME of Email, the ids tried are input_email and then email; an id that
            // resolves but whose view is absent from the activity falls through to the next.
            string field_name = FIELD_NAME.ToLower();
            List<string> prefixes = new List<string> {"input_", ""};

            List<string> suffixes = new List<string> {"_wrapper", "_container"};

            foreach (string prefix in prefixes)
            {
                string id_eval_str = prefix + field_name;

                int id = activity.Resources.GetIdentifier(id_eval_str, "id", activity.PackageName);

                if (id > 0)
                {
                    var view = activity.FindViewById(id);

                    // The loop test runs with levels 0 to 9, so besides the direct parent at most
                    // ten more ancestors are checked for a TextInputLayout.
                    if (view is TextInputEditText)
                    {
                        int parent_level = 0;

                        target_view = (View) view.Parent;

                        while (!(target_view is TextInputLayout) && (parent_level++ < 10))
                        {
                            target_view = (View) target_view.Parent;
                        }

                        // Without a TextInputLayout in that range, the direct parent is used.
                        if (!(target_view is TextInputLayout))
                        {
                            target_view = (View) view.Parent;
                        }

                        break;
                    }
                    else if ((view != null) && (((view is EditText) || (view is TextView)) || (view is ViewGroup)))
                    {
                        // EditText is a TextView, so in effect any TextView or ViewGroup found
                        // under the id is accepted.
                        target_view = view;
                        break;
                    }
                }
            }

            // Fallback: ids named after the field plus _wrapper or _container, then WRAPPER_ID,
            // are tried in that order, and the first TextView or ViewGroup wins.
            if (target_view == null)
            {
                var wrapper_ids = new List<int>();

                foreach (string suffix in suffixes)
                {
                    string id_eval_str = field_name + suffix;
                    int id = activity.Resources.GetIdentifier(id_eval_str, "id", activity.PackageName);

                    if (id > 0)
                    {
                        wrapper_ids.Add(id);
                    }
                }

                if (WRAPPER_ID > 0)
                {
                    wrapper_ids.Add(WRAPPER_ID);
                }

                foreach (int wrapper_id in wrapper_ids)
                {
                    if (wrapper_id > 0)
                    {
                        var view = activity.FindViewById(wrapper_id);

                        if ((view != null) && (((view is EditText) || (view is TextView)) || (view is ViewGroup)))
                        {
                            target_view = view;
                            break;
                        }
                    }
                }
            }

            return target_view;
        }

        public override void remove()
        {
            if (_target_view != null)
            {
                if (_target_view.Id == WRAPPER_ID)
                {
                    _target_view.Visibility = ViewStates.Gone;
                }

                // When no message view was added the target is a TextView, because every ViewGroup
                // target gets one, so the cast in the else branch holds.
                if (REMOVE_ON_CLEAR)
                {
                    // You only need to remove the wrapper if it is different from the target view
                    if (((ViewGroup) _target_view.Parent).Id == WRAPPER_ID)
                    {
                        ((ViewGroup) _target_view.Parent).Visibility = ViewStates.Gone;
                    }

                    ((ViewGroup) _target_view.Parent).RemoveView(_target_view);
                }
                else
                {
                    ((TextView) _target_view).Error = null;
                    _target_view.RequestLayout();
                }
            }

            // Forgetting the target makes the next show resolve the field and build a fresh
            // message view.
            _target_view = null;
        }

        public override bool show()
        {
            if (!HasTargetCreated)
            {
                this.createUiView();
            }

            if (_target_view != null)
            {
                // Compares the exact type name, so only a plain TextView gets its Text replaced;
                // an EditText keeps what the user typed and receives only the Error.
                if (_target_view.GetType().Name.Equals(nameof(TextView)))
                {
                    ((TextView) _target_view).Text = MESSAGE;
                }

                if (_target_view is TextInputLayout)
                {
                    ((TextInputLayout) _target_view).Error = MESSAGE;
                    ((TextInputLayout) _target_view).ErrorEnabled = false;
                }
                else if (_target_view is TextView)
                {
                    ((TextView) _target_view).Error = MESSAGE;
                }

                if (_target_view.Id == WRAPPER_ID)
                {
                    _target_view.Visibility = ViewStates.Visible;
                }
                
                if (REMOVE_ON_CLEAR)
                {
                    // Remove on clear actualy mean that the target view is the newly added textview
                    _target_view.Visibility = ViewStates.Visible;

                    // If the added view's parent is the wrapper, that wrapper is revealed too,
                    // matching what remove hides.
                    if (((ViewGroup) _target_view.Parent).Id == WRAPPER_ID)
                    {
                        ((ViewGroup) _target_view.Parent).Visibility = ViewStates.Visible;
                    }
                }
            }

            // Returns false when no view for the field could be found.
            return _target_view != null;
        }
    }
}
