/*
 * Shows an MvvmCross dialog with an optional icon, two titles and a message in caller-chosen
 * colors, plus a row of action buttons. NewInstance packs the colors, icon id and action items
 * into the fragment's argument bundle and keeps the callback on the new instance. OnCreate unpacks
 * the bundle, and OnCreateView inflates the layout, adds one child GeneralMsgActionFragment per
 * action item, and applies the colors and texts. A click on an item fragment reaches the callback
 * as a CLICK with the item's value, while the close and ok buttons only dismiss. Main_title_txt,
 * Title and Msg are read only in OnCreateView, so they must be set before the view is created.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using lanlaVo.cs.app.opt.view_models.messaging;
using Android.Graphics;
using MvvmCross.Platform;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.Navigation;
using MvvmCross.Droid.Support.V7.AppCompat;
using System.Collections.Generic;
using static lanlaVo.cs.app.opt.view_models.messaging.GeneralMsgDialogVModel;
using lanlaVo.cs.app.opt.helpers.messaging;
using Android.Content;
using lanlaVo.cs.app.opt;
using Android.App;

namespace lanlaVo.Droid.cs.app.opt.helpers.messaging
{
    public class GeneralMsgDialogFragment : MvxDialogFragment<GeneralMsgDialogVModel>
    {

        protected Color colorset_01_bg;
        protected Color colorset_01_alt_bg;

        protected Color colorset_01_text;
        protected Color colorset_01_alt_text;

        /// <summary>
        /// Stays null only when the fragment has no arguments; otherwise OnCreate fills it from the
        /// bundle.
        /// </summary>
        protected int? icon_resource_id;

        /// <summary>
        /// OnCreate fills this from the arguments and replaces null with an empty list, so
        /// OnCreateView can loop over it and read Count without a null check.
        /// </summary>
        public List<AndroidDialogActionItem> ACTION_ITEMS { get { return _action_items; } set { _action_items = value; } }

        /// <summary>
        /// Joined with each item's NAME to form the child fragment's tag.
        /// </summary>
        private const string ACTION_ITEM_PREFIX = "action_";

        public String Main_title_txt { get { return _main_title_txt; } set { _main_title_txt = value; } }
        private String _main_title_txt = null;

        public String Title { get { return _title; } set { _title = value; } }
        private String _title = null;
        public String Msg { get { return _msg; } set { _msg = value; } }
        /// <summary>
        /// Starts empty so the message view stays hidden unless a caller sets Msg.
        /// </summary>
        private String _msg = "";

        /// <summary>
        /// These keys are shared by NewInstance, which writes the bundle, and OnCreate, which reads
        /// it, so they must stay identical in both.
        /// </summary>
        private const string ARG_ACTION_ITEMS = "action_items";

        private const string ARG_BG_COLOR_01 = "bg_color_01";
        private const string ARG_BG_COLOR_01_ALT = "bg_color_01_alt";

        private const string ARG_TXT_COLOR_01 = "txt_color_01";
        private const string ARG_TXT_COLOR_01_ALT = "txt_color_01_alt";
        private const string ARG_ICON_ID = "icon_id";

        private List<AndroidDialogActionItem> _action_items = null;


        protected View mView;
        
        protected ViewGroup wrapper = null;
        protected ViewGroup top_wrapper = null;
        protected ImageView icon_main = null;
        protected TextView main_title_val = null;
        protected ViewGroup bottom_wrapper = null;
        protected TextView alt_title_val = null;        
        protected TextView msg_val = null;        
        protected Button action_ok = null;
        protected ImageButton action_close = null;
        protected LinearLayout actions_wrapper = null;

        /// <summary>
        /// Set only by NewInstance and kept on the instance, not in the argument bundle.
        /// </summary>
        protected Action<OPTAction, String> listener;

        protected Action OnDismissListener;
        
        public GeneralMsgDialogFragment()
            : base()
        {
            // Resolves the navigation service from the Mvx container, so the container must be set
            // up before any instance is constructed.
            GeneralMsgDialogVModel discog = new GeneralMsgDialogVModel(Mvx.Resolve<IMvxNavigationService>());

            this.ViewModel = discog;
            this.DataContext = discog;
        
        }

        public static GeneralMsgDialogFragment NewInstance(int bg_color_01, int bg_color_01_alt, int txt_color_01, int txt_color_01_alt, int icon_id, List<BaseDialogActionItem> items, Action<OPTAction, String> callback)
        {
                Bundle args = new Bundle();
            args.PutInt(ARG_BG_COLOR_01, bg_color_01);
            args.PutInt(ARG_BG_COLOR_01_ALT, bg_color_01_alt);

            args.PutInt(ARG_TXT_COLOR_01, txt_color_01);
            args.PutInt(ARG_TXT_COLOR_01_ALT, txt_color_01_alt);
            args.PutInt(ARG_ICON_ID, icon_id);

            // Each item is wrapped as an AndroidDialogActionItem and stored as a Bundle. A null or
            // empty items list still stores an empty list, which OnCreate turns into an empty
            // ACTION_ITEMS.
            List<IParcelable> pargs = new List<IParcelable>();
            if (items != null && items.Count > 0)
            {
                foreach (BaseDialogActionItem item in items)
                {
                    pargs.Add(new AndroidDialogActionItem(item).ToBundle());
                }
            }
            args.PutParcelableArrayList(ARG_ACTION_ITEMS, pargs);
            
           
            GeneralMsgDialogFragment dialog = new GeneralMsgDialogFragment();
            dialog.Arguments = args;
           
            dialog.listener = callback;
            
            return dialog;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Arguments != null)
            {
                // Android's Color(int) reads the int as packed ARGB, so callers pass color ints,
                // not resource ids.
                colorset_01_bg = new Color(Arguments.GetInt(ARG_BG_COLOR_01));
                colorset_01_alt_bg = new Color(Arguments.GetInt(ARG_BG_COLOR_01_ALT));
                colorset_01_text = new Color(Arguments.GetInt(ARG_TXT_COLOR_01));
                colorset_01_alt_text = new Color(Arguments.GetInt(ARG_TXT_COLOR_01_ALT));
                // GetInt yields 0 when the key is absent, but NewInstance always writes this key.
                icon_resource_id = Arguments.GetInt(ARG_ICON_ID);
                if (Arguments.ContainsKey(ARG_ACTION_ITEMS))
                {
                    var list = Arguments.GetParcelableArrayList(ARG_ACTION_ITEMS);
                    if (list != null)
                    {
                        List<AndroidDialogActionItem> act = new List<AndroidDialogActionItem>();
                        // Each entry is cast back to Bundle, matching the ToBundle call in
                        // NewInstance.
                        foreach (Bundle x in list)
                        {
                            act.Add(new AndroidDialogActionItem(x));

                        }
                        this.ACTION_ITEMS = act;
                    }
                }
            }

            if (ACTION_ITEMS == null)
            {
                ACTION_ITEMS = new List<AndroidDialogActionItem>();
            }

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Android only accepts window features before content is added, so this runs first.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var view1 = base.OnCreateView(inflater, container, savedInstanceState);
            
            // BindingInflate binds the inflated layout to the view model set in the constructor.
            mView = this.BindingInflate(Resource.Layout.cs_app_opt_helpe_spnr_box_01, container, false);

            wrapper = (ViewGroup)mView.FindViewById(Resource.Id.main_wrpr);
            top_wrapper = (ViewGroup)mView.FindViewById(Resource.Id.top_wrpr);
            icon_main = (ImageView)mView.FindViewById(Resource.Id.icon_main_val);
            main_title_val = (TextView)mView.FindViewById(Resource.Id.title_main_val);
            

            bottom_wrapper = (ViewGroup)mView.FindViewById(Resource.Id.bottom_wrpr);
            alt_title_val = (TextView)mView.FindViewById(Resource.Id.title_alt_val);            
            msg_val = (TextView)mView.FindViewById(Resource.Id.msg_val);

            action_ok = (Button)mView.FindViewById(Resource.Id.action_ok);
            action_close = (ImageButton)mView.FindViewById(Resource.Id.action_close);
            actions_wrapper = (LinearLayout)mView.FindViewById(Resource.Id.actions_wrpr);

            if (icon_resource_id != null)
            {
                icon_main.SetImageResource((int)icon_resource_id);               
            }

            action_close.Click += (object sender, EventArgs e)=> {
                this.requestClose();
            };

            action_ok.Click += (object sender, EventArgs e) =>
            {
                this.requestClose();
            };
                               
            // A single transaction collects all action fragments and is committed once below, even
            // when nothing was added.
            var t = ChildFragmentManager.BeginTransaction();

            // A recreated dialog gets its action fragments back from the child manager.
            if (savedInstanceState == null)
            {
                foreach (AndroidDialogActionItem item in ACTION_ITEMS)
                {
                    addActionItem(t, item);
                }
            }

            // With at least one item, both built-in buttons are hidden. Item clicks only notify
            // the listener and do not dismiss, so the callback decides when to close.
            if (ACTION_ITEMS.Count > 0)
            {
                action_close.Visibility = ViewStates.Gone;
                action_ok.Visibility = ViewStates.Gone;
            }
           
            t.Commit();
            
            // The main background colors the top band and the ok button and the alt background
            // colors the outer wrapper. The main text color goes to the main title and the alt
            // text color to the alt title and the message.
            top_wrapper.SetBackgroundColor(colorset_01_bg);
            wrapper.SetBackgroundColor(colorset_01_alt_bg);
            
            main_title_val.SetTextColor(colorset_01_text);
            alt_title_val.SetTextColor(colorset_01_alt_text);
            
            msg_val.SetTextColor(colorset_01_alt_text);

            action_ok.SetBackgroundColor(colorset_01_bg);

            // For example, null or "" hides the main title, while "Error" shows it.
            if (this.Main_title_txt == null || this.Main_title_txt.Equals(""))
            {
                main_title_val.Visibility = ViewStates.Gone;
            } else
            {
                main_title_val.Text = Main_title_txt;
                main_title_val.Visibility = ViewStates.Visible;
            }

            updateTitleView();
            updateMsgView();
                       
            return mView;
        }

        private void addActionItem(Android.Support.V4.App.FragmentTransaction t, AndroidDialogActionItem item)
        {
            GeneralMsgActionFragment fragment = GeneralMsgActionFragment.NewInstance(item, OnActionItemClick);

            // All items go into actions_wrpr; an item named "retry" gets the tag "action_retry".
            t.Add(Resource.Id.actions_wrpr, fragment, ACTION_ITEM_PREFIX + item.NAME);
            
        }

        public void OnActionItemClick(GeneralMsgActionFragment fragment, String value)
        {
          
            // The item's value is passed on unchanged; without a listener the click is ignored.
            listener?.Invoke(OPTAction.CLICK, value);
        }
        public void requestClose()
        {
          // Dismiss leads to OnDismiss, which then runs OnDismissListener.
          this.Dismiss();           
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            
        }

        public override void OnStart()
        {
            base.OnStart();
           
        }
        /// <summary>
        /// Msg is shown only when it is non-empty. The null check on msg_val guards calls made
        /// before the view is inflated.
        /// </summary>
        private void updateMsgView()
        {
            if (msg_val != null)
            {
                if (Msg == null || Msg.Equals(""))
                {
                    msg_val.Visibility = ViewStates.Gone;
                } else
                {
                    msg_val.Text = Msg;
                    msg_val.Visibility = ViewStates.Visible;
                }
            }


        }

        /// <summary>
        /// A later call replaces the earlier callback; it runs only if set before the dialog is
        /// dismissed.
        /// </summary>
        public void SetOnDismissListener(Action callback)
        {
            OnDismissListener = callback;
        }
       
        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            // Runs after the base dismissal handling.
            OnDismissListener?.Invoke();
        }

        /// <summary>
        /// Title fills the secondary title view, not the main title, which is driven by
        /// Main_title_txt.
        /// </summary>
        private void updateTitleView()
        {
            if (alt_title_val != null)
            {
                if (Title == null || Title.Equals(""))
                {
                    alt_title_val.Visibility = ViewStates.Gone;
                }
                else
                {
                    alt_title_val.Text = Title;
                    alt_title_val.Visibility = ViewStates.Visible;
                }
            }
        }

    }
}
