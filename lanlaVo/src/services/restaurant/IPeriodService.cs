/*
 * Holds periods decoded from a JSON array and finds the one containing a long timestamp.
 */
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.view_models.restaurant;
using System.Collections.Generic;

namespace lanlaVo.cs.services.restaurant
{
    public interface IPeriodService : IDataPair
    {
        List<Period> GetAllPeriods();

        Period GetPeriodWithin(long timestamp);

        void DecodeJsonMap(JArray json);
    }
}
