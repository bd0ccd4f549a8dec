/*
 * Supplies reservation channels built from the Channels enum, each labelled with display text
 * looked up under a key derived from the member name. The dictionary is filled on the first
 * GetRsvnChannels call or replaced through SetValue. GetChannelById and GetNameById go through
 * GetRsvnChannels, so they also trigger the fill, while GetMap only reads what is already there.
 */
using System;
using lanlaVo.cs.view_models.person;
using System.Collections.Generic;
using lanlaVo.cs.db.tables;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using lanlaVo.cs.app.opt.helpers;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.enums.reservation;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.models.reservation;

namespace lanlaVo.cs.services.reservation
{
    public class RsvnChannelService : IRsvnChannelService, IDataPair
    {
        private Dictionary<int, RsvnChannel> _rsvn_channels;

        public RsvnChannelService()
        {
            _rsvn_channels = new Dictionary<int, RsvnChannel>();
        }

        /// <summary>
        /// Gets all reservation channels
        /// </summary>
        /// <returns>The reservation channels.</returns>
        public List<RsvnChannel> GetRsvnChannels()
        {
            if (_rsvn_channels.Count == 0)
            {
                // Fills only when empty. For a hypothetical member Web with value 2, the label key
                // is label_rsvn_channel_web and the dictionary key is 2.
                var values = Enum.GetValues(typeof(Channels));
                foreach (Channels channel in values)
                {
                    var desc = TextHelper.GetDisplayText("label_rsvn_channel_"+channel.ToString().ToLower());
                    // Dictionary.Add throws if two enum members share an integer value.
                    _rsvn_channels.Add((int)channel, new RsvnChannel((int)channel, desc));
                }
            }
            return _rsvn_channels.Values.ToList<RsvnChannel>();
        }

        /// <summary>
        /// Gets the map
        /// </summary>
        /// <returns>The map.</returns>
        public Dictionary<string, string> GetMap()
        {
            var map = new Dictionary<string, string>();
            foreach (var rsvn_channel in _rsvn_channels.Values)
            {
                // Does not trigger the fill, so before GetRsvnChannels or SetValue this returns an
                // empty map.
                map.Add(Convert.ToString(rsvn_channel.id), rsvn_channel.name);
            }
            return map;
        }

        /// <summary>
        /// Gets the name by identifier
        /// </summary>
        /// <returns>The name by identifier.</returns>
        /// <param name="id">Identifier.</param>
        public string GetNameById(int id)
        {
            string name = null;
			var channel = GetChannelById(id);
			if (channel != null)
            {
				name = channel.name;
            }
            return name;
        }

        /// <summary>
        /// Gets the channel by identifier.
        /// </summary>
        /// <returns>The channel by identifier.</returns>
        /// <param name="id">Identifier.</param>
        public RsvnChannel GetChannelById(int id)
        {
            RsvnChannel result = null;
			// Called to make sure the dictionary is filled; it returns a new list and never null,
			// so this test always passes.
			if (GetRsvnChannels() != null)
            {
                // An unknown id leaves result null, and GetNameById turns that into a null name.
                if (_rsvn_channels.ContainsKey(id))
                {
                    _rsvn_channels.TryGetValue(id, out result);
                }
            }
            return result;
        }

        public object GetValue()
        {
            return _rsvn_channels;
        }

        public void SetValue(object value)
        {
            // Setting a non-empty dictionary stops GetRsvnChannels from rebuilding channels from
            // the enum.
            _rsvn_channels = (Dictionary<int, RsvnChannel>)value;
        }

        public string GetName()
        {
            return string.Empty;
        }
    }
}
