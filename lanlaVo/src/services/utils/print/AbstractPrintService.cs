/*
 * Base for platform print services that print a downloaded file under a name; remove defaults to
 * true.
 */
using Plugin.DownloadManager.Abstractions;

namespace lanlaVo.cs.services.utils.print
{
    public abstract class AbstractPrintService
    {
        public abstract void Print(string name, IDownloadFile file, bool remove = true);
    }
}
