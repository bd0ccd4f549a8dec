/*
 * Looks up display languages by string alias, as a list or a map, once InitLanguageMap has built
 * them.
 */
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.view_models.auth;
using System.Collections.Generic;

namespace lanlaVo.cs.services.utils
{
    public interface IDisplayLanguageService : IDataPair
    {
        string GetNameByAlias(string alias);

        DisplayLanguage GetDisplayLanguageByAlias(string alias);

        List<DisplayLanguage> GetAllDisplayLanguages();

        Dictionary<string, string> GetMap();

        void InitLanguageMap();
    }
}
