/*
 * Opens the app's SQLite database read-write, creating it if missing. The file sits at the base
 * class's DB_PATH under the Personal special folder, which on Xamarin.Android is the app's
 * internal files directory.
 */
namespace lanlaVo.Droid.cs.db.connection
{
    using System;
    using System.IO;

    using SQLite;

    using lanlaVo.cs.db.connection;

    public class AndroidDbConn : DbConn
    {
        private static string PATH
        {
            get
            {
                var full_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                full_path = Path.Combine(full_path, DB_PATH);
                return full_path;
            }
        }

        public AndroidDbConn() : base(PATH, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false)
        {
        }
    }
}
