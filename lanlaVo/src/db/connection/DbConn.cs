/*
 * Default connection that opens welvevio.db read-write, creates the file if it is absent, and
 * makes sure the DbFConfig table exists.
 */
using lanlaVo.cs.db.tables;
using SQLite;
using System.IO;

namespace lanlaVo.cs.db.connection
{
    public abstract class DbConn : AbstractDbConn
    {
        protected static string DB_PATH = "welvevio.db";

        public DbConn() : this(DB_PATH, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false) {}

        protected DbConn(string databasePath, SQLiteOpenFlags openFlags, bool storeDateTimeAsTicks = false)
            : base(databasePath, openFlags, storeDateTimeAsTicks) { }

        protected override void EnsureTables()
        {
            // sqlite-net's CreateTable adds the table when it is missing and leaves existing rows
            // intact.
            CreateTable<DbFConfig>();
        }
    }
}
