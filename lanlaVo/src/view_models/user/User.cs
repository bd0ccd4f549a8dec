/*
 * Holds a user's id, name and timezone offset, and builds one from a JSON object.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.view_models;
using Newtonsoft.Json.Linq;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using lanlaVo.cs.app.utils.localization;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.helpers.json;

namespace lanlaVo.cs.view_models.user
{
    public class User
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public float TimezoneOffset { get; set; }

        public User(int id, string name, float timezone)
        {
            Id = id;
            Name = name;
            TimezoneOffset = timezone;
        }

        /// <summary>
        /// Reads id, name and timezone through JsonHelper; the timezone is read as a double and
        /// narrowed to float, which can drop precision.
        /// </summary>
        public static User makeModel(JObject json)
        {
            int id = JsonHelper.getInt(json, "id");
            string name = JsonHelper.getString(json, "name");
            float timezone = (float)JsonHelper.getDouble(json, "timezone");

            return new User(id, name, timezone);
        }
    }
}
