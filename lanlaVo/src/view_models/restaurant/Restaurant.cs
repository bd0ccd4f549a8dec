/*
 * Lightweight restaurant record, built either directly or from server JSON by makeModel.
 */
using MvvmCross.Core.ViewModels;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers.json;

namespace lanlaVo.cs.view_models.restaurant
{
    /// <summary>
    /// The class derives from MvxNotifyPropertyChanged, yet its auto-properties raise no change
    /// notifications when set.
    /// </summary>
    public class Restaurant : MvxNotifyPropertyChanged
    {
        public int Id { get; set; }

        public string Name { get; set; } = string.Empty;

        public string LogoUrl { get; set; } = string.Empty;

        public string ApplozicUid { get; set; } = string.Empty;

        public bool ChatEnabled { get; set; }

        /// <summary>
        /// The optional parameters default to empty text and chat disabled.
        /// </summary>
        public Restaurant(int id, string name, string logo = "", string applozic_uid = "", bool chat_enabled=false)
        {
			Id = id;
			Name = name;
            LogoUrl = logo;
            ChatEnabled = chat_enabled;
            ApplozicUid = applozic_uid;
        }

		protected Restaurant()
		{
		}

        public static Restaurant makeModel(JObject json)
        {
            // The id comes from value when that key is present, otherwise from id. Missing text
            // fields become empty strings, and chat defaults to off.
            int rest_id = JsonHelper.getInt(json, "value", JsonHelper.getInt(json, "id"));
            string name = JsonHelper.getString(json, "name", "");
            string logo_url = JsonHelper.getString(json, "logo", string.Empty);
            bool chat_enabled = JsonHelper.getBoolean(json, "chat_enabled", false);
            string app_uid = JsonHelper.getString(json, "applozic_uid", string.Empty);

            return new Restaurant(rest_id, name, logo_url, app_uid, chat_enabled);
        }
    }
}
