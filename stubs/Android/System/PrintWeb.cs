// Stands in for Android.Print and Android.Webkit (Mono.Android): a print job writes its document to a file; a web view records the pages loaded.
using System;
using System.IO;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Print
{
	public class PrintAttributes : Java.Lang.Object { }
	public enum PrintContentType { Document = 0 }

	public class PageRange : Java.Lang.Object
	{
		public static PageRange AllPages { get; } = new PageRange();
	}

	public class PrintDocumentInfo : Java.Lang.Object
	{
		PrintDocumentInfo(string name) { Name = name; }
		public string Name { get; }

		public sealed class Builder : Java.Lang.Object
		{
			readonly string name;
			public Builder(string name) { this.name = name; }
			/// <summary>
			/// The content type is dropped here, whereas Android's builder keeps it in the
			/// PrintDocumentInfo it builds.
			/// </summary>
			public Builder SetContentType(PrintContentType type) => this;
			public PrintDocumentInfo Build() => new PrintDocumentInfo(name);
		}
	}

	public abstract class PrintDocumentAdapter : Java.Lang.Object
	{
		public virtual void OnStart() { }
		public abstract void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras);
		public abstract void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback);
		public virtual void OnFinish() { }

		public class LayoutResultCallback : Java.Lang.Object
		{
			internal bool Done;
			public virtual void OnLayoutFinished(PrintDocumentInfo info, bool changed) => Done = true;
			public virtual void OnLayoutCancelled() { }
		}

		public class WriteResultCallback : Java.Lang.Object
		{
			internal string Failure;
			public virtual void OnWriteFinished(PageRange[] pages) { }
			public virtual void OnWriteCancelled() => Failure = "cancelled";
			public virtual void OnWriteFailed(string error) => Failure = error;
		}
	}

	/// <summary>The system print dialog, answered "save as PDF": the document goes to print/&lt;job name&gt;.pdf in the app's data folder.</summary>
	public class PrintManager : Java.Lang.Object
	{
		/// <summary>
		/// Android's print returns a PrintJob and calls the adapter later from the system print UI.
		/// This stub instead runs OnStart, one OnLayout, at most one OnWrite for all pages, and
		/// OnFinish before it returns.
		/// </summary>
		public void Print(string printJobName, PrintDocumentAdapter documentAdapter, PrintAttributes attributes)
		{
			var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "print");
			Directory.CreateDirectory(folder);
			var path = Path.Combine(folder, Path.GetFileNameWithoutExtension(printJobName) + ".pdf");
			var signal = new CancellationSignal();
			var layout = new PrintDocumentAdapter.LayoutResultCallback();
			documentAdapter.OnStart();
			documentAdapter.OnLayout(null, attributes ?? new PrintAttributes(), signal, layout, new Bundle());
			if (layout.Done)
			{
				var write = new PrintDocumentAdapter.WriteResultCallback();
				documentAdapter.OnWrite(new[] { PageRange.AllPages }, new ParcelFileDescriptor(path), signal, write);
				AndroidHost.Device.Log.Add(write.Failure == null ? "printed: " + path : "print failed: " + write.Failure);
			}
			documentAdapter.OnFinish();
		}
	}
}

namespace Android.Webkit
{
	public class WebViewClient : Java.Lang.Object { }

	public class WebChromeClient : Java.Lang.Object
	{
		public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

		public class FileChooserParams : Java.Lang.Object { }
	}

	public interface IValueCallback : IJavaObject
	{
		void OnReceiveValue(Java.Lang.Object value);
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class JavascriptInterfaceAttribute : Attribute { }

	/// <summary>Loads nothing: the page asked for is recorded (Url) and logged for the host.</summary>
	public class WebView : Android.Views.ViewGroup
	{
		public WebView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		public WebView(Context context, IAttributeSet attrs, int defStyleAttr, bool privateBrowsing) : base(context, attrs) { }
		public WebView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
		public WebView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public string Url { get; private set; }

		/// <summary>
		/// Both setters ignore the client, so none of its callbacks is ever called. Android's
		/// WebView keeps the client and calls it as pages load.
		/// </summary>
		public void SetWebViewClient(WebViewClient client) { }
		public void SetWebChromeClient(WebChromeClient client) { }
		public void LoadUrl(string url) { Url = url; AndroidHost.Device.Log.Add("web page: " + url); }
		public virtual void Destroy() { }
	}
}
