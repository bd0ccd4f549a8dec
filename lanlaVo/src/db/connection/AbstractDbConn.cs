/*
 * Base SQLite connection that calls EnsureTables from its constructor. The base version throws, so
 * each concrete subclass must override it.
 */
using SQLite;
using System;

namespace lanlaVo.cs.db.connection
{
    public abstract class AbstractDbConn : SQLiteConnection
    {

        public AbstractDbConn(string databasePath, SQLiteOpenFlags openFlags, bool storeDateTimeAsTicks = false) : 
            base(databasePath, openFlags, storeDateTimeAsTicks)
        {
            // Runs before any subclass constructor body executes.
            EnsureTables();
        }

        protected virtual void EnsureTables()
        {
            throw new NotImplementedException("Please implement Ensure Table function");
        }
    }
}
