/*
 * PrintDocumentAdapter that passes an existing PDF file to the Android print framework unchanged.
 * OnLayout describes one document named file_name. OnWrite copies the file's bytes into the
 * destination descriptor in 4096-byte chunks, then reports either all pages as written or one
 * failure with the exception text. OnFinish raises PrintFinishedEvtHandler with the file and then
 * drops the file and context references. The framework drives these calls in the order start,
 * layout, write, finish.
 */
namespace lanlaVo.Droid.cs.services.utils.print
{
    using System;

    using Android.Content;
    using Android.Graphics.Pdf;
    using Android.OS;
    using Android.Print;

    using Java.IO;
    using File = Java.IO.File;

    public class PrintPdfAdapter : PrintDocumentAdapter
    {
        Context mContext;
        /// <summary>
        /// Raised once from OnFinish, while the file reference is still set.
        /// </summary>
        public event EventHandler<PrintFinishedEvtArgs> PrintFinishedEvtHandler;
        private File mFile = null;
        /// <summary>
        /// Only the name given to the print framework; the bytes come from mFile.
        /// </summary>
        private String file_name = "file.pdf";

        public PrintPdfAdapter(Context context, string name, File file)
        {
            mContext = context;
            file_name = name;
            mFile = file;
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle metadata)
        {
            // A cancelled layout is reported as cancelled, and no document info is sent.
            if (cancellationSignal.IsCanceled)
            {
                callback.OnLayoutCancelled();
            }
            else
            {
                var info = new PrintDocumentInfo.Builder(file_name)
                                          .SetContentType(PrintContentType.Document)
                                          .Build();
                // true reports the layout as changed.
                callback.OnLayoutFinished(info, true);
            }
        }

        public override void OnWrite(PageRange[] pageRanges, Android.OS.ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback)
        {
            if (cancellationSignal.IsCanceled)
            {
                callback.OnWriteCancelled();
            }
            else
            {
                InputStream input = null;
                OutputStream output = null;
                // Tracks whether a failure has already been reported, so the callback gets just
                // one final result: either OnWriteFailed or OnWriteFinished.
                bool failed = false;
                try
                {
                    input = new FileInputStream(mFile);
                    output = new FileOutputStream(destination.FileDescriptor);

                    byte[] buf = new byte[4096];
                    int bytesRead;

                    // Read returns -1 at end of file, and each pass writes only bytesRead bytes.
                    // Example: a 10000-byte file is copied as 4096, 4096 and 1808 bytes.
                    while ((bytesRead = input.Read(buf)) != -1)
                    {
                        output.Write(buf, 0, bytesRead);
                    }
                }
                catch (FileNotFoundException ee)
                {
                    // Reached when mFile cannot be opened for reading.
                    failed = true;
                    callback.OnWriteFailed(ee.ToString());
                }
                catch (Exception e)
                {
                    failed = true;
                    callback.OnWriteFailed(e.ToString());
                }
                finally
                {
                    try
                    {
                        input?.Close();
                        output?.Close();
                    }
                    catch (IOException e)
                    {
                        // A close error is reported only when nothing has failed yet, which keeps
                        // the callback to a single failure.
                        if (!failed)
                        {
                            callback.OnWriteFailed(e.ToString());
                        }
                        failed = true;
                    }
                }

                // Reported as finished for all pages only when no step above failed.
                if (!failed)
                {
                    callback.OnWriteFinished(new PageRange[] { PageRange.AllPages });
                }
            }
        }

        public override void OnFinish()
        {
            base.OnFinish();

            // Subscribers receive the file before the references below are cleared.
            PrintFinishedEvtHandler?.Invoke(this, new PrintFinishedEvtArgs(this, mFile));

            // After OnFinish the adapter holds neither the file nor the context.
            mFile = null;
            mContext = null;
        }
    }

    /// <summary>
    /// Carries the adapter and its file to PrintFinishedEvtHandler subscribers. Only code in this
    /// assembly can create one.
    /// </summary>
    public class PrintFinishedEvtArgs
    {
        public PrintPdfAdapter Adapter
        {
            get;
            private set;
        }

        public Java.IO.File File
        {
            get;
            private set;
        }

        internal PrintFinishedEvtArgs(PrintPdfAdapter adapter, Java.IO.File file)
        {
            this.Adapter = adapter;
            this.File = file;
        }
    }
}
