using System;
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using lanlaVo.cs.app.opt.utils;

namespace lanlaVo.Droid.cs.app.opt.helpers
{
    public static class AndroidSpecificActions
    {
        /// <summary>
        /// Focuses the input and opens the keyboard once the root view has been laid out.
        /// </summary>
        public static void ShowKeyboard(Activity activity, View root, EditText input)
        {
            root.Post(() =>
            {
                input.RequestFocus();
                Keyboard(activity).ShowSoftInput(input, ShowFlags.Implicit);
            });
        }

        public static void HideKeyboard(Activity activity, EditText input)
        {
            Keyboard(activity).HideSoftInputFromWindow(input.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Asks for the user's password; what is entered goes to done unless the prompt is
        /// cancelled.
        /// </summary>
        public static async void AskPassword(Action<string> done)
        {
            var result = await UserDialogs.Instance.PromptAsync(new PromptConfig()
                .SetTitle(TextHelper.GetDisplayText("title_pwd_confirm"))
                .SetMessage(TextHelper.GetDisplayText("msg_pwd_confirm")));
            if (result.Ok)
            {
                done(result.Value);
            }
        }

        private static InputMethodManager Keyboard(Activity activity)
        {
            return (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
        }
    }
}
