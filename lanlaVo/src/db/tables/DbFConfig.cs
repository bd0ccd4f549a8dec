/*
 * Maps one name-value configuration row of the DbFConfig SQLite table. Name is the primary key, so
 * each name has at most one row.
 */
using System;
using System.Linq;
using SQLite;

namespace lanlaVo.cs.db.tables
{
    [Table("DbFConfig")]
    public class DbFConfig : AbstractDbTable
    {
        [PrimaryKey, Column("_cfgName")]
        public string Name { get; set; }

        [Column("_cfgValue")]
        public string Value { get; set; }

        /// <summary>
        /// string | int | bool | double
        /// </summary>
        [Column("_cfgType")]
        public string Type { get; set; } = "string";

        /// <summary>
        /// sqlite-net needs a parameterless constructor to build rows read from the table.
        /// </summary>
        public DbFConfig() { }

        public DbFConfig(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        /// <returns>null when not found, the config when found</returns>
        public static DbFConfig Get(string name)
        {
            // Returns the matching row or null, like DbHelper.GetConfig.
            return DbHelper.GetConn().Table<DbFConfig>().Where(x => x.Name.Equals(name)).FirstOrDefault();
        }
    }
}
