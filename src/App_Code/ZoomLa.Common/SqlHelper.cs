/*
 * Opens a new SQLite connection for each call, binds positional arguments, and returns any result
 * rows as a DataTable.
 */
using System.Data;
using System.Web;
using Mono.Data.Sqlite;

namespace ZoomLa.Common
{
    /// <summary>
    /// App_Data/ZoomLa.db 的查询，参数依次为 @0, @1 …
    /// </summary>
    public class SqlHelper
    {
        public static DataTable ExecuteTable(string sql, params object[] args)
        {
            // The path is resolved through the current request, so this works only inside an HTTP
            // request.
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + HttpContext.Current.Server.MapPath("~/App_Data/ZoomLa.db")))
            {
                SqliteCommand cmd = new SqliteCommand(sql, conn);
                for (int i = 0; i < args.Length; i++)
                {
                    // Argument i binds to @i; for example ExecuteTable("... WHERE P_ID=@0", 5)
                    // binds 5 to @0.
                    cmd.Parameters.AddWithValue("@" + i, args[i]);
                }
                DataTable dt = new DataTable();
                // Fill opens the connection itself and runs the statement; INSERT and DELETE give
                // an empty table.
                new SqliteDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }
    }
}
