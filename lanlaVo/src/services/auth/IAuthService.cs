/*
 * Holds permission names decoded from a JSON array and tells whether a given name is granted.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace lanlaVo.cs.services.auth
{
    public interface IAuthService
    {
        bool HasAuth(string name);

        List<string> GetList();

        void DecodeJsonMap(JArray json);
    }
}
