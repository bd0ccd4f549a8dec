/*
 * WebView that installs its own view client and chrome client in every constructor, loads pages
 * through IOPTInternalBrowser, and passes file-input requests to the host. When a page asks for
 * files, OPTWebClient keeps the callback and invokes the view's ShowFileChooser action. The host
 * later hands the results to OnFileChosen, which completes the callback. WebViewInterface lets
 * page JavaScript raise a JSCallbackMsg event in C#.
 */
namespace lanlaVo.Droid.cs.app.opt.ui.web
{
    using System;

    using Java.Lang;
    using Java.IO;
    using Java.Interop;

    using Android.OS;
    using Android.Net;
    using Android.Webkit;
    using Android.Content;
    using Android.Runtime;
    using Android.Util;

    using lanlaVo.cs.app.opt.web;

    [Register("OPTWebView")]
    public class OPTWebView : WebView, IOPTInternalBrowser
    {
        private OPTWebViewClient WebViewClient = null;
        public OPTWebClient ClientHandler = null;

        /// <summary>
        /// Must be assigned before a page opens a file input, because OnShowFileChooser invokes it
        /// without a null check.
        /// </summary>
        public Action<IValueCallback> ShowFileChooser = null;

        public OPTWebView(Context context) : base(context)
        {
            Setup();
        }

        public OPTWebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Setup();
        }

        public OPTWebView(Context context, IAttributeSet attrs, int defStyleAttr): base(context, attrs, defStyleAttr)
        {
            Setup();
        }

        public OPTWebView(Context context, IAttributeSet attrs, int defStyleAttr, bool privateBrowsing): base(context, attrs, defStyleAttr, privateBrowsing)
        {
            Setup();
        }

        public OPTWebView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes): base(context, attrs, defStyleAttr, defStyleRes)
        {
            Setup();
        }

        protected OPTWebView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Setup();
        }

        private void Setup()
        {
            WebViewClient = new OPTWebViewClient();
            ClientHandler = new OPTWebClient(this);

            SetWebViewClient(WebViewClient);
            SetWebChromeClient(ClientHandler);
        }

        public void LoadPage(string url)
        {
            LoadUrl(url);
        }

        public override void Destroy()
        {
            base.Destroy();

            // Clears the chrome client's reference to this view; both client fields are then set
            // to null.
            ClientHandler.Destroy();

            ClientHandler = null;
            WebViewClient = null;
        }
    }

    [Register("OPTWebClient")]
    public class OPTWebClient : WebChromeClient
    {
        IValueCallback mFilePathCallback;

        /// <summary>
        /// Held weakly so the chrome client does not keep the view alive. If the view is gone, the
        /// callback is still stored but the request is not forwarded.
        /// </summary>
        WeakReference<OPTWebView> WebView;

        public OPTWebClient(OPTWebView webview)
        {
            WebView = new WeakReference<OPTWebView>(webview);
        }

        public override bool OnShowFileChooser(Android.Webkit.WebView webView, IValueCallback filePathCallback, WebChromeClient.FileChooserParams fileChooserParams)
        {
            mFilePathCallback = filePathCallback;

            OPTWebView webview = null;
            WebView.TryGetTarget(out webview);

            if (webview != null) webview.ShowFileChooser(filePathCallback);

            // Returning true tells WebView that the app owns the callback and will call
            // OnReceiveValue later.
            return true;
        }

        public void OnFileChosen(Android.Net.Uri[] resultsArray)
        {
            if (resultsArray != null && resultsArray.Length > 0)
            {
                mFilePathCallback?.OnReceiveValue(resultsArray);
            }
            else
            {
                // A null or empty selection is reported as null, which WebView treats as a
                // cancelled choice.
                mFilePathCallback?.OnReceiveValue(null);
            }
        }

        public void Destroy()
        {
            WebView = null;
        }
    }

    public class OPTWebViewClient : WebViewClient
    {
    }

    public class WebViewInterface : Java.Lang.Object
    {
        Context mContext;

        public EventHandler<JSCallbackMsg> Callback;

        public WebViewInterface(Context c, EventHandler<JSCallbackMsg> callback)
        {
            mContext = c;
            Callback += callback;
        }

        /// <summary>
        /// Export and JavascriptInterface expose this method to page scripts, and WebView calls it
        /// on its JavaBridge thread rather than the UI thread. Exceptions thrown by handlers are
        /// caught and dropped.
        /// </summary>
        [Export]
		[JavascriptInterface]
		public void CallbackMessage(string data)
		{
			try
			{
                Callback?.Invoke(this, new JSCallbackMsg("CallbackMessage", data));
			}
			catch(System.Exception)
			{

			}
		}
    }
}
