/*
 * Reads and writes rows of the mstbl table under TBCOD 'APP': the LOKET status and note, the INFO
 * announcement, and the UPDATE notice used to check for a newer application version. Readers fill
 * string properties and return true only when the row exists, while failures are logged with
 * DebugHelper.ErrorLog and reported as false. Writers show a wait cursor and disable the given
 * form while their UPDATE runs, re-enable it in finally, and show an error box through NotifHelper
 * on failure. CekUpdate compares the stored version with the running assembly's version and, when
 * they differ, warns the user and may open the update location.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.Interfaces;
using MySql.Data.MySqlClient;

namespace id.go.torlator.fenlerio.adminduk.Controllers
{
    /// <summary>
    /// Each method opens its own connection from the inherited GetDbConnection, so only the
    /// properties carry state between calls.
    /// </summary>
    class InfoController : DbConnection
    {
        /// <summary>
        /// The save methods and CekUpdate use this to show their message boxes.
        /// </summary>
        private readonly NotifHelper _notifHelper = new NotifHelper();

        #region Method

        /// <summary>
        /// Both are set only by a successful StatusLoket, from TBTXT0 and TBTXT1, and keep their
        /// earlier values when the row is missing.
        /// </summary>
        public string LoketStatus { get; private set; }
        public string LoketKet { get; private set; }

        /// <summary>
        /// Reads the LOKET row. ReadAsync runs before HasRows is checked, so an empty result
        /// returns false and leaves both properties unchanged.
        /// </summary>
        public async Task<bool> StatusLoket()
        {
            try
            {
                using (var conn = GetDbConnection())
                {
                    var cmd = new MySqlCommand("SELECT TBTXT0, TBTXT1 FROM mstbl WHERE TBCOD = 'APP' AND TBKEY = 'LOKET'", conn)
                    {
                        CommandType = System.Data.CommandType.Text
                    };

                    using (cmd)
                    {
                        conn.Open();

                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            await reader.ReadAsync();

                            if (!reader.HasRows)
                                return false;

                            LoketStatus = reader.GetString(0);
                            LoketKet = reader.GetString(1);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DebugHelper.ErrorLog("LOKET", GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex, true);
                return false;
            }
        }

        /// <summary>
        /// Writes status and ket to the LOKET row. WaitCursor wraps the whole call, and the form is
        /// disabled only inside the try, so the finally re-enables it whether the update succeeds
        /// or throws.
        /// </summary>
        public async Task<bool> SimpanStatusLoket(string status, string ket, Form form)
        {
            using (new WaitCursor(form))
            {
                using (var conn = GetDbConnection())
                {
                    var cmd = new MySqlCommand("UPDATE mstbl SET TBTXT0 = @p_status, TBTXT1 = @p_ket WHERE TBCOD = 'APP' AND TBKEY = 'LOKET'", conn)
                    {
                        CommandType = System.Data.CommandType.Text
                    };

                    using (cmd)
                    {
                        try
                        {
                            form.Enabled = false;

                            conn.Open();

                            cmd.Parameters.AddWithValue("@p_status", status);
                            cmd.Parameters.AddWithValue("@p_ket", ket);

                            await cmd.ExecuteNonQueryAsync();

                            // The event log says BUKA LOKET only when status is exactly "1"; every
                            // other value is logged as TUTUP LOKET.
                            DebugHelper.EventLog("LOKET", "STATUS", (status == "1" ? "BUKA LOKET" : "TUTUP LOKET"));

                            return true;
                        }
                        catch (Exception ex)
                        {
                            DebugHelper.ErrorLog("LOKET", GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex, true);
                            _notifHelper.MsgBoxError("Gagal simpan status loket.");
                            return false;
                        }
                        finally
                        {
                            form.Enabled = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Method : CekUpdate
        /// </summary>
        public async Task<bool> CekUpdate()
        {
            try
            {
                var currVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                
                using (var conn = GetDbConnection())
                {
                    // Going by its use below, TBTXT0 holds the published version, TBTXT1 the
                    // update location and TBNUM0 the choice of message.
                    var cmd = new MySqlCommand("SELECT TBTXT0, TBTXT1, TBNUM0 FROM mstbl WHERE TBCOD = 'APP' AND TBKEY = 'UPDATE'", conn)
                    {
                        CommandType = System.Data.CommandType.Text
                    };

                    using (cmd)
                    {
                        try
                        {
                            conn.Open();

                            using (var reader = await cmd.ExecuteReaderAsync())
                            {
                                await reader.ReadAsync();

                                if (!reader.HasRows)
                                    return false;

                                if (reader.GetString(0) == currVersion)
                                    return false;

                                var folder = AppDomain.CurrentDomain.BaseDirectory;

                                // A TBNUM0 of 0 asks the user to overwrite the files in the
                                // application folder; any other value asks for a reinstall from
                                // the Setup folder.
                                var pesanUpdate = (reader.GetInt16(2) == 0)
                                            ? "Update aplikasi versi '" + reader.GetString(0) + "' telah tersedia. Silahkan download update dan timpa file aplikasi di " + folder
                                            : "Update aplikasi versi '" + reader.GetString(0) + "' telah tersedia. Dikarenakan ada perubahan yang cukup signifikan, anda diharuskan untuk melakukan instalasi ulang aplikasi.\n\n" +
                                              "Silahkan download file instalasi terbaru di folder Setup.";

                                _notifHelper.MsgBoxWarning(pesanUpdate);

                                var lokasiUpdate = reader.GetString(1);
                                // The location is opened only when IsLokasiUpdate accepts it;
                                // otherwise the warning has still been shown and true is returned.
                                if (IsLokasiUpdate(lokasiUpdate))
                                    Process.Start(lokasiUpdate);

                                return true;
                            }
                        }
                        catch (Exception ex)
                        {
                            DebugHelper.ErrorLog("UPDATE", GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex, true);
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors outside the inner try, such as from GetDbConnection or reading the
                // assembly version, are written to the console and rethrown, so callers can get an
                // exception here rather than false.
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// Returns false for null, empty or whitespace input. An absolute URI passes only with an
        /// http or https scheme; anything else, including a relative path, passes only if
        /// Directory.Exists finds it.
        /// </summary>
        private static bool IsLokasiUpdate(string lokasi)
        {
            if (string.IsNullOrWhiteSpace(lokasi))
                return false;

            Uri uri;
            if (Uri.TryCreate(lokasi, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                return true;

            return Directory.Exists(lokasi);
        }

        /// <summary>
        /// Set by Pengumuman, where a NULL TBTXT0 becomes an empty string.
        /// </summary>
        public string InfoText { get; private set; }

        /// <summary>
        /// Reads the announcement row from mstbl, the same way as StatusLoket. Returns true only
        /// when the row exists; errors are logged and reported as false.
        /// </summary>
        public async Task<bool> Pengumuman()
        {
            try
            {
                using (var conn = GetDbConnection())
                {
                    var cmd = new MySqlCommand("SELECT TBTXT0 FROM mstbl WHERE TBCOD = 'APP' AND TBKEY = 'INFO'", conn)
                    {
                        CommandType = System.Data.CommandType.Text
                    };

                    using (cmd)
                    {
                        conn.Open();

                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            await reader.ReadAsync();

                            if (!reader.HasRows)
                                return false;

                            InfoText = reader.IsDBNull(0) ? "" : reader.GetString(0);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DebugHelper.ErrorLog("INFO", GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex, true);
                return false;
            }
        }

        /// <summary>
        /// Saves the announcement text. The form stays disabled while the update runs, as in
        /// SimpanStatusLoket.
        /// </summary>
        public async Task<bool> SimpanPengumuman(string text, Form form)
        {
            using (new WaitCursor(form))
            {
                using (var conn = GetDbConnection())
                {
                    var cmd = new MySqlCommand("UPDATE mstbl SET TBTXT0 = @p_text WHERE TBCOD = 'APP' AND TBKEY = 'INFO'", conn)
                    {
                        CommandType = System.Data.CommandType.Text
                    };

                    using (cmd)
                    {
                        try
                        {
                            form.Enabled = false;

                            conn.Open();

                            // The text is bound as a parameter, so quotes inside it are sent as
                            // data rather than as part of the SQL.
                            cmd.Parameters.AddWithValue("@p_text", text);

                            await cmd.ExecuteNonQueryAsync();

                            // The event is logged only after ExecuteNonQueryAsync completes
                            // without throwing.
                            DebugHelper.EventLog("INFO", "PENGUMUMAN", "SIMPAN PENGUMUMAN");

                            return true;
                        }
                        catch (Exception ex)
                        {
                            DebugHelper.ErrorLog("INFO", GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex, true);
                            _notifHelper.MsgBoxError("Gagal simpan pengumuman.");
                            return false;
                        }
                        finally
                        {
                            form.Enabled = true;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
