/*
 * Holds app-wide constants: a module name, two API key values, and one mutable static string.
 */
namespace lanlaVo.cs
{
    public static class OPTConstants
    {
        public const string ApplozicModuleName = "tom-lite";
        public const string ChatAppKey = "YOUR_CHAT_APP_KEY";
        public const string GMapApiKey = "YOUR_GOOGLE_MAPS_API_KEY";
        public static string NKey = string.Empty;
    }
}
