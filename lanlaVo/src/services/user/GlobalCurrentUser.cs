/*
 * A User that loads itself from the stored _current_user config entry when constructed.
 * RefreshData can be called again to reload id, name and timezone offset from that JSON.
 */
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.view_models.user;

namespace lanlaVo.cs.services.user
{
	public class GlobalCurrentUser : User
	{

		#region functions

		/// <summary>
		/// The constructor.
		/// </summary>
		public GlobalCurrentUser() : base(0, string.Empty, 0F)
		{
            //init the data
            RefreshData();
		}

        /// <summary>
        /// reload the user information from db_config table
        /// </summary>
        public void RefreshData()
        {
			var db_user = DbFConfig.Get("_current_user");
			if (db_user != null)
			{
				// A parse failure is swallowed, and because the fields are assigned only after all
				// reads, a failed or missing entry leaves all three unchanged.
				try
				{
					var json = JObject.Parse(db_user.Value);
					if (json != null)
					{
						var id = JsonHelper.getInt(json, "id", 0);
						var name = JsonHelper.getString(json, "name", "");
                        var timezone = (float)JsonHelper.getDouble(json, "timezone", 0);
                        Id = id;
                        Name = name;
                        TimezoneOffset = timezone;
					}
				}
				catch (System.Exception) { }
			}
        }

		#endregion
	}
}
