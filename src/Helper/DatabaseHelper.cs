/*
 * Small synchronous MySQL helpers that each open their own connection from GetDbConnection, run
 * one statement and dispose everything before returning. Failures never reach the caller as
 * exceptions: they are logged with no message box and become an empty pair or false.
 * CheckDataExist and CheckDataExistSql share CheckData, which reports only whether the query
 * returned any row.
 */
using System;
using System.Reflection;
using MySql.Data.MySqlClient;

namespace id.go.torlator.fenlerio.adminduk.Helper
{
    public class DatabaseHelper : DbConnection
    {
        /// <summary>
        /// Address of REST server 'key' (mstbl TBCOD 'API'): [TBTXT0, TBTXT1]. [0] is empty on failure.
        /// </summary>
        public string[] LoadApiInfo(string key)
        {
            try
            {
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand("SELECT TBTXT0, TBTXT1 FROM mstbl WHERE TBCOD = 'API' AND TBKEY = @p_key", conn))
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@p_key", key);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read; with no match, control falls
                        // through to the empty pair below.
                        if (reader.Read())
                            return new[] { reader[0].ToString(), reader[1].ToString() };
                    }
                }
            }
            catch (Exception ex)
            {
                DebugHelper.ErrorLog("DATABASE", nameof(DatabaseHelper), MethodBase.GetCurrentMethod()?.Name, ex, false);
            }

            // Reached both when no row matched and after an error, so a caller sees the same two
            // empty strings in either case.
            return new[] { "", "" };
        }

        /// <summary>
        /// Runs the given text as is, with no parameters; true means it ran without throwing,
        /// whatever number of rows it affected.
        /// </summary>
        public bool ExecuteSqlString(string sql)
        {
            try
            {
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand(sql, conn))
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                DebugHelper.ErrorLog("DATABASE", nameof(DatabaseHelper), MethodBase.GetCurrentMethod()?.Name, ex, false);
                return false;
            }
        }

        /// <summary>
        /// True when a row of 'table' has 'whereField' equal to 'value'.
        /// </summary>
        public bool CheckDataExist(string field, string table, string whereField, string value) =>
            CheckData($"SELECT {field} FROM {table} WHERE {whereField} = @p_value LIMIT 1", value);

        public bool CheckDataExistSql(string sql) => CheckData(sql, null);

        private bool CheckData(string sql, string value)
        {
            try
            {
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand(sql, conn))
                {
                    conn.Open();
                    if (value != null)
                        cmd.Parameters.AddWithValue("@p_value", value);
                    // The rows are never read; true means at least one came back.
                    using (var reader = cmd.ExecuteReader())
                        return reader.HasRows;
                }
            }
            catch (Exception ex)
            {
                DebugHelper.ErrorLog("DATABASE", nameof(DatabaseHelper), MethodBase.GetCurrentMethod()?.Name, ex, false);
                return false;
            }
        }
    }
}
