using System;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Views;

namespace id.go.torlator.fenlerio.adminduk
{
    static class Program
    {
        /// <summary>
        /// Starts at the login window. The loop lives as long as the first Login: it only hides
        /// itself after sign-in, and MainForm ends the program with Application.Exit.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // An error no screen caught is logged and shown; it does not end the program.
            Application.ThreadException += (sender, e) =>
                DebugHelper.ErrorLog("APP", nameof(Program), nameof(Main), e.Exception);
            Application.Run(new Login());
        }
    }
}
