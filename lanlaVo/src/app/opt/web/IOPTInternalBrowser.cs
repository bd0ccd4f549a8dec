/*
 * Contract for an in-app browser that opens a URL.
 */
namespace lanlaVo.cs.app.opt.web
{
    public interface IOPTInternalBrowser 
    {
        void LoadPage(string url);
    }
}
