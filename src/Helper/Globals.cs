/*
 * Process-wide static state with no locking: the signed-in employee's details, the token and base
 * address used by the REST calls, and the shared form background colour.
 */
using System;
using System.Drawing;

namespace id.go.torlator.fenlerio.adminduk.Helper
{
    /// <summary>
    /// Data of the signed-in employee and the REST session, shared by every screen.
    /// </summary>
    public static class Globals
    {
        public static int? UserId { get; set; }
        public static string UserNik { get; set; }
        public static string UserNamaLengkap { get; set; }
        public static string UserJabatan { get; set; }
        public static string UserEmail { get; set; }
        public static string UserGrup { get; set; }
        public static int? UserOpdId { get; set; }
        public static bool UserOpdAdmin { get; set; }
        public static DateTime UserLoginTime { get; set; }

        /// <summary>
        /// Read by every ChatRest and InfoRest call to build its JWT authenticator, so it must be
        /// set before any of them runs.
        /// </summary>
        public static string ApiToken { get; set; }
        public static string ApiAppBaseUrl { get; set; }

        public static Color PrimaryBgColor { get; set; } = Color.FromArgb(241, 245, 249);
    }
}
