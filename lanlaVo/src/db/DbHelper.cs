/*
 * Reads and writes named configuration rows in the DbFConfig table through the SQLite connection
 * held in the MvvmCross IoC container.
 */
using MvvmCross.Platform;
using lanlaVo.cs.db.connection;
using lanlaVo.cs.db.tables;
using System;
using System.Linq;

namespace lanlaVo.cs.db
{
    public static class DbHelper
    {
        /// <summary>
        /// Resolves the connection from the container each time it is called rather than caching
        /// it.
        /// </summary>
        public static AbstractDbConn GetConn()
        {
            return Mvx.Resolve<AbstractDbConn>();
        }

        ///
        /// DbFConfig Related
        ///
        public static void Replace(DbFConfig config)
        {
            // Acts as an upsert keyed on Name, the primary key: an existing row with that name is
            // updated, otherwise a new row is inserted.
            if(GetConn().Table<DbFConfig>().Where(x => x.Name.Equals(config.Name)).FirstOrDefault() != null)
                GetConn().Update(config);
            else
                GetConn().Insert(config);
        }

        public static DbFConfig GetConfig(string config_name)
        {
            return GetConn()
                        .Table<DbFConfig>()
                        .Where(x => x.Name.Equals(config_name))
                        .FirstOrDefault();
        }

        /// <returns>empty string if none</returns>
        public static string GetConfigValue(string config_name)
        {
            var val = string.Empty;
            var config = GetConn()
                            .Table<DbFConfig>()
                            .Where(x => x.Name.Equals(config_name))
                            .FirstOrDefault();
            // A missing row gives an empty string, while a row whose Value is null returns null.
            if (config != null)
                val = config.Value;

            return val;
        }
    }
}
