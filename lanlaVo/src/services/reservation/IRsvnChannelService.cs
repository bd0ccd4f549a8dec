/*
 * Looks up reservation channels by int id, as a list or as a string map. It has no decode method,
 * unlike its sibling services.
 */
using System.Collections.Generic;
using lanlaVo.cs.models.reservation;
using lanlaVo.cs.app.opt.datatype;

namespace lanlaVo.cs.services.reservation
{
    public interface IRsvnChannelService : IDataPair
    {
        string GetNameById(int id);

        RsvnChannel GetChannelById(int id);

        List<RsvnChannel> GetRsvnChannels();

        Dictionary<string, string> GetMap();
    }
}
