namespace lanlaVo.Droid.cs.services.utils.print
{
    using Android.Content;
    using Android.Print;

    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;

    using Plugin.DownloadManager;
    using Plugin.DownloadManager.Abstractions;

    using lanlaVo.cs.services.utils.print;

    /// <summary>
    /// Hands a downloaded PDF to the system print service from the top activity; with remove the
    /// file is deleted once the print job ends.
    /// </summary>
    public class AndroidPrintService : AbstractPrintService
    {
        public override void Print(string name, IDownloadFile file, bool remove = true)
        {
            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            var path = CrossDownloadManager.Current.PathNameForDownloadedFile(file);
            var adapter = new PrintPdfAdapter(activity, name, new Java.IO.File(path));

            if (remove)
            {
                adapter.PrintFinishedEvtHandler += (sender, args) => System.IO.File.Delete(args.File.AbsolutePath);
            }

            var manager = (PrintManager)activity.GetSystemService(Context.PrintService);
            manager.Print(name, adapter, null);
        }
    }
}
