/*
 * Holds tables decoded from a JSON array, keyed by string id. It looks them up by id or name,
 * lists them or maps them, and can be cleared.
 */
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.view_models.restaurant;
using System.Collections.Generic;

namespace lanlaVo.cs.services.restaurant
{
    public interface ITableService : IDataPair
    {
        string GetNameById(string id);

        Table GetTableById(string id);

        Table GetTableByName(string name);

        List<Table> GetAllTables();

        Dictionary<string, string> GetMap();

        void Clear();

        void DecodeJsonMap(JArray json);
    }
}
