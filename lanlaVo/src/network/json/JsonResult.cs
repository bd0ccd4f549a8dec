/*
 * Names the strings that ResponseHandler compares a response's "result" field against to choose
 * how to handle the response.
 */
namespace lanlaVo.cs.network.json
{
    public static class JsonResult
    {
        public static string SUCCESS { get { return "success"; } }
        public static string ERROR { get { return "error"; } }
        public static string ACTION { get { return "action"; } }
        public static string WARNING { get { return "warning"; } }
        public static string DENIAL { get { return "request_denied"; } }
    }
}
