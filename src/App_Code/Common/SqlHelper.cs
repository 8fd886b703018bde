/*
 * Opens a fresh connection for each call, runs one statement and closes the connection again, so
 * nothing is shared between calls.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace ZoomLa.Common
{
    /// <summary>
    /// Runs the site's SQL through the provider that Web.config names. SQLite (Mono.Data.Sqlite)
    /// stands in for SQL Server here; naming SqlClient there would serve SQL Server instead.
    /// </summary>
    public class SqlHelper
    {
        public static DataTable ExecuteTable(string sql, SqlParameter[] prams)
        {
            DataTable dt = new DataTable();
            using (DbCommand cmd = CreateCommand(sql, prams))
            using (cmd.Connection)
            {
                // The reader is read fully into the table before the using blocks close the
                // connection.
                dt.Load(cmd.ExecuteReader());
            }
            return dt;
        }

        public static int ExecuteNonQuery(string sql, SqlParameter[] prams)
        {
            using (DbCommand cmd = CreateCommand(sql, prams))
            using (cmd.Connection)
            {
                // Returns the affected row count, which callers such as DeleteByID compare with
                // zero.
                return cmd.ExecuteNonQuery();
            }
        }

        private static DbCommand CreateCommand(string sql, SqlParameter[] prams)
        {
            // If no connection string named Connection exists, setting is null and the next line
            // throws.
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["Connection"];
            DbConnection conn = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection();
            conn.ConnectionString = setting.ConnectionString;
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            if (prams != null)
            {
                foreach (SqlParameter pram in prams)
                {
                    DbParameter param = cmd.CreateParameter();
                    // Only the name and value carry over from each SqlParameter; "ID" becomes
                    // "@ID", and a null value is sent as DBNull.
                    param.ParameterName = pram.ParameterName.StartsWith("@") ? pram.ParameterName : "@" + pram.ParameterName;
                    param.Value = pram.Value ?? DBNull.Value;
                    cmd.Parameters.Add(param);
                }
            }
            return cmd;
        }
    }
}
