/*
 * Looks up preferences by string value or lists them after decoding a JSON object. Images load
 * from a URL through a success callback.
 */
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.view_models.reservation;
using System;
using System.Collections.Generic;

namespace lanlaVo.cs.services.reservation
{
    public interface IPreferenceService : IDataPair
    {
        Preference GetPreference(string value);

        List<Preference> GetAllPreferences();

        void DecodeJsonMap(JObject json);
     
        void GetImage(string url, Action<object> success);
    }
}
