using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.view_models.restaurant;

namespace lanlaVo.cs.services.restaurant
{
    /// <summary>
    /// storing the list of the available restaurants
    /// </summary>
	public class GlobalAvailableRestaurants : List<Restaurant>
	{
		/// <summary>
		/// The list loads once when constructed. Call RefreshData again after
		/// "_available_restaurants" changes.
		/// </summary>
		public GlobalAvailableRestaurants()
		{
            //init the data
            RefreshData();
        }

		/// <summary>
		/// reload the restaurants from db_config table
		/// </summary>
		public void RefreshData()
		{
			var db_restaurants = DbFConfig.Get("_available_restaurants");
			if (db_restaurants != null)
			{
				try
				{
                    // The list is cleared before parsing. Unparsable JSON leaves it empty, and a
                    // failing element leaves only the restaurants added before it. If no row is
                    // stored, the old list is kept.
                    this.Clear();
					var json = JArray.Parse(db_restaurants.Value);
					if (json != null)
					{
						foreach (var value in json)
						{
							var restaurant = Restaurant.makeModel((JObject)value);
							// Entries with an id of 0 or below are dropped.
							if (restaurant.Id > 0)
							{
								this.Add(restaurant);
							}
						}
					}
				}
				catch (Exception) { }
			}
		}

		/// <summary>
		/// A new list is built on each read, so adding to it does not change this collection.
		/// </summary>
		public List<Restaurant> ChatEnabledRestaurants
		{
            get
            {
				var rv = new List<Restaurant>();
				foreach (var restaurant in this)
				{
					if (restaurant.ChatEnabled)
                    {
                        rv.Add(restaurant);
                    }
				}
				return rv;
            }
		}

		/// <summary>
		/// Gets the count number of the chat enabled restaurants
		/// </summary>
		/// <value>The chat enabled restaurants count.</value>
        public int ChatEnabledRestaurantsCount
        {
			get
			{
                var count = 0;
				foreach (var restaurant in this)
				{
					if (restaurant.ChatEnabled)
					{
						count++;
					}
				}
                return count;
			}
        }
	}
}
