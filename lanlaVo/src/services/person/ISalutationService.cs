/*
 * Looks up salutations by int id, as a list or as a string map, after decoding them from a JSON
 * array. It also acts as a named data pair.
 */
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.view_models.person;
using System.Collections.Generic;

namespace lanlaVo.cs.services.person
{
    public interface ISalutationService : IDataPair
    {
        string GetNameById(int id);

        Salutation GetSalutationById(int id);

        List<Salutation> GetAllSalutations();

        Dictionary<string, string> GetMap();

        void DecodeJsonMap(JArray json);
    }
}
