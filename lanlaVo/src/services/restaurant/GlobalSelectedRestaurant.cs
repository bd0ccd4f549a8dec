using System;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.view_models.restaurant;

namespace lanlaVo.cs.services.restaurant
{
    /// <summary>
    /// storing the information about the current selected restaurant
    /// </summary>
	public class GlobalSelectedRestaurant : Restaurant
    {
		#region functions

		/// <summary>
		/// The constructor.
		/// </summary>
		public GlobalSelectedRestaurant() : base(0, string.Empty, string.Empty, "", false)
		{
			//init the data
			RefreshData();
		}

		/// <summary>
		/// reload the restaurant information from db_config table
		/// </summary>
		public void RefreshData()
		{
			// If no row is stored, or the JSON cannot be parsed, the current values are kept.
			var db_restaurant = DbFConfig.Get("_selected_restaurant_json");
			if (db_restaurant != null)
			{
				try
				{
					var json = JObject.Parse(db_restaurant.Value);
					if (json != null)
					{
						// All fields are read before any is assigned, so a failure while reading
						// updates nothing.
						var id = JsonHelper.getInt(json, "id", 0);
						var name = JsonHelper.getString(json, "name", "");
						var logo = JsonHelper.getString(json, "logo", string.Empty);
						// AbstractChatService.GetUserIdOnRestaurant returns this value as the chat
						// user id.
						var appid = JsonHelper.getString(json, "applozic_uid", string.Empty);
                        Id = id;
                        Name = name;
                        LogoUrl = logo;
                        ApplozicUid = appid;
					}
				}
				catch (System.Exception) { }
			}
		}

		#endregion
	}
}
