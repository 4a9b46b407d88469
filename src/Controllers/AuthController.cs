/*
 * Handles admin sign-in. ApiLogin hands the credentials to the REST client. GetUserInfo then looks
 * up the employee through the sp_detail_pegawai stored procedure and copies the first result row
 * into Globals. The Globals user fields hold this login's data only after GetUserInfo has returned
 * true.
 */
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Threading.Tasks;
using id.go.torlator.fenlerio.adminduk.Helper;

namespace id.go.torlator.fenlerio.adminduk.Controllers
{
    class AuthController : DbConnection
    {
        private readonly NotifHelper _notif = new NotifHelper();
        private readonly CryptoHelper _crypto = new CryptoHelper();
        private readonly RestApi.AuthRest _authRest = new RestApi.AuthRest();

        public async Task<bool> ApiLogin(string login, string password)
        {
            return await _authRest.ApiLogin(login, password);
        }

        /// <summary>
        /// Tampilkan detail admin yang login
        /// </summary>
        /// <param name="login">username pegawai</param>
        /// <returns>boolean</returns>
        public async Task<bool> GetUserInfo(string login)
        {
            MySqlConnection conn = GetDbConnection();
            MySqlCommand cmd = new MySqlCommand("sp_detail_pegawai", conn)
            {
                CommandType = System.Data.CommandType.StoredProcedure
            };

            try
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@p_login", login);
                using (var reader = await cmd.ExecuteReaderAsync())
                {
                    // An empty result shows the warning and returns false without touching
                    // Globals.
                    if (!reader.HasRows)
                    {
                        _notif.MsgBoxWarning(@"Akun anda belum terdaftar. Silahkan hubungi admin untuk info selanjutnya.", "");
                        return false;
                    }
                    else
                    {
                        await reader.ReadAsync();

                        // Columns are read by position, so the procedure's column order (0 through
                        // 7) must match these getters. The id columns are read as 16-bit integers.
                        Globals.UserId = reader.GetInt16(0);
                        Globals.UserNik = reader.GetString(1);
                        Globals.UserNamaLengkap = reader.GetString(2);
                        Globals.UserJabatan = reader.GetString(3);
                        Globals.UserEmail = reader.GetString(4);
                        Globals.UserGrup = reader.GetString(5);
                        Globals.UserOpdId = reader.GetInt16(6);
                        // Only the exact string "1" counts as admin; any other value gives false.
                        Globals.UserOpdAdmin = reader.GetString(7) == "1";

                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failed query is logged and also returns false, so callers cannot tell it from
                // an unregistered account except by the missing warning box.
                DebugHelper.ErrorLog("LOGIN", nameof(AuthController), MethodBase.GetCurrentMethod()?.Name, ex, false, null, false);
                return false;
            }
            finally
            {
                // The finally block disposes the command and connection on every path, including
                // the early returns inside the try.
                cmd.Dispose();
                conn.Dispose();
            }
        }
    }
}
