/*
 * Main window shown after login. It picks which ribbon tab the user sees from their group, opens
 * list screens as MDI children inside itself, and opens other screens as modal dialogs. Two loops
 * run on the UI thread: one refreshes the clock label every second and one refreshes the dashboard
 * counters every five minutes. When the form closes it writes one logout entry to the event log,
 * then either shows the Login form again (after a confirmed user switch) or exits the application.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Views.Admin;
using id.go.torlator.fenlerio.adminduk.Views.Common;
using id.go.torlator.fenlerio.adminduk.Views.Dinas;
using id.go.torlator.fenlerio.adminduk.Helper;



namespace id.go.torlator.fenlerio.adminduk.Views
{
    public partial class MainForm : Syncfusion.Windows.Forms.Tools.RibbonForm
    {
        /// <summary>
        /// Win32 imports used only by RemoveChildBorder to change the extended window style of the
        /// MDI client area.
        /// </summary>
        [DllImport("User32.Dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("User32.Dll")]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        /// <summary>
        /// GWL_EXSTYLE selects the extended style word, and WS_EX_CLIENTEDGE is its sunken-border
        /// bit. The SWP flags make SetWindowPos reapply the frame without moving, resizing,
        /// reordering or activating the window.
        /// </summary>
        const Int32 GWL_EXSTYLE = -20;
        const Int32 WS_EX_CLIENTEDGE = 0x200;
        const UInt32 SWP_NOACTIVATE = 0x0010;
        const UInt32 SWP_NOMOVE = 0x0002;
        const UInt32 SWP_NOSIZE = 0x0001;
        const UInt32 SWP_NOZORDER = 0x0004;
        const UInt32 SWP_NOOWNERZORDER = 0x0200;
        const UInt32 SWP_FRAMECHANGED = 0x0020;
        /// <summary>
        /// Cleared after the first logout entry is written, so any later FormClosing call skips
        /// logging.
        /// </summary>
        private bool _writeLog = true;
        /// <summary>
        /// Set only by SButtonLogout_Click after the user confirms. FormClosing reads it to choose
        /// between reopening Login and exiting the application.
        /// </summary>
        private bool _isLogout;
        /// <summary>
        /// Used for "N0" formatting of the dashboard counts; for example, 1234567 is shown as
        /// "1.234.567".
        /// </summary>
        readonly CultureInfo _cultureInfo = new CultureInfo("id-ID");
        readonly DashboardController _dashboardController = new DashboardController();
        public MainForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the designer setup does not overwrite these
            // values.
            RibbonMain.Height = 175;
            this.PanelMain.BackColor = Globals.PrimaryBgColor;
        }

        /// <summary>
        /// Write-only: it can hide or show the dashboard panel, but there is no getter.
        /// </summary>
        public bool ShowPanel
        {
            set => PanelMain.Visible = value;
        }

        /// <summary>
        /// Group "0" or an OPD admin sees only the Admin tab. Every other group sees only the
        /// DUKCAPIL tab, where the all-process history button is enabled only for groups "5", "6"
        /// and "7". For example, group "3" gets that button disabled.
        /// </summary>
        private void SetPermission()
        {
            if (Globals.UserGrup == "0" || Globals.UserOpdAdmin)
            {
                RtsAdmin.Visible = true;
                RtsDinas.Visible = false;
            }
            else
            {
                RtsAdmin.Visible = false;
                RtsDinas.Visible = true;
                SButtonDinasProsesAll.Enabled = (Globals.UserGrup == "5" || Globals.UserGrup == "6" || Globals.UserGrup == "7");
            }
        }

        private void CloseChildForms()
        {
            // Each open MDI child is closed and then disposed, so the next screen opened into the
            // form is the only child.
            foreach (Form frm in this.MdiChildren)
            {
                frm.Close();
                frm.Dispose();
            }
        }

        public void RemoveChildBorder()
        {
            // An MdiClient exists among the form's controls because IsMdiContainer is true. Only
            // the first one found is changed, and the loop then stops.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is MdiClient)
                {
                    // Remove border  
                    var currentStyle = GetWindowLong(ctrl.Handle, GWL_EXSTYLE);
                    // Clears only the 0x200 bit and leaves all other style bits unchanged.
                    currentStyle &= ~WS_EX_CLIENTEDGE;
                    SetWindowLong(ctrl.Handle, GWL_EXSTYLE, currentStyle);

                    // Changing the style alone does not redraw the frame. SWP_FRAMECHANGED forces
                    // Windows to recalculate and repaint it without the border.
                    SetWindowPos(ctrl.Handle, IntPtr.Zero,
                    0, 0, 0, 0,
                    SWP_NOACTIVATE | SWP_NOZORDER | SWP_NOOWNERZORDER | SWP_NOMOVE | SWP_NOSIZE | SWP_FRAMECHANGED);


                    break;
                }
            }
        }

        private async Task DoTanggalJam()
        {
            // Each await resumes on the UI thread, so the label can be set directly. The loop ends
            // once the form is disposed.
            while (!IsDisposed)
            {
                var tgl = DateTime.Now;
                // 24-hour HH:mm, so seconds are never shown even though the label is rewritten
                // every second.
                LabelJamDash.Text = tgl.ToString("HH") + ":" + tgl.ToString("mm");
                await Task.Delay(TimeSpan.FromSeconds(1));
            }
        }

        private async Task LoadDashboard()
        {
            while (!IsDisposed)
            {
                // The controller fills its Tot* properties and also receives the notification
                // label. The labels below are then set from those properties.
                _dashboardController.GetDataDashboard(LabelNotifikasi);
                LabelTotalProses.Text = _dashboardController.TotProses.ToString("N0", _cultureInfo);
                LabelTotalSedangProses.Text = _dashboardController.TotSedangProses.ToString("N0", _cultureInfo);
                LabelTotalSelesai.Text = _dashboardController.TotSelesai.ToString("N0", _cultureInfo);
                LabelMasuk.Text = _dashboardController.TotMasuk.ToString("N0", _cultureInfo);
                LabelMasukHari.Text = _dashboardController.TotMasukHari.ToString("N0", _cultureInfo);
                // The percentage is formatted like the other counts and then has "%" appended, so
                // 87 becomes "87%".
                LabelTotalPersen.Text = _dashboardController.TotPersentase.ToString("N0", _cultureInfo) + "%";
                LabelTotalTerima.Text = _dashboardController.TotTerima.ToString("N0", _cultureInfo);
                LabelTotalTolak.Text = _dashboardController.TotTolak.ToString("N0", _cultureInfo);

                await Task.Delay(TimeSpan.FromMinutes(5));
            }
        }

        #region Main form ---------------------------------------------------------------------------
        private void MainForm_Load(object sender, EventArgs e)
        {
            LabelNamaUser.Text = Globals.UserNamaLengkap.ToUpper();
            SetPermission();
            // Neither loop is awaited, so Load returns at once while both keep running for the
            // life of the form.
            DoTanggalJam();
            LoadDashboard();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_writeLog)
            {
                var tgNow = DateTime.Now;
                var helper = new AppHelper();
                // Session length runs from the stored login time to the moment of closing. It is
                // logged together with the user id and name.
                var dur = helper.TimeDuration(Globals.UserLoginTime, tgNow);

                DebugHelper.EventLog("LOGOUT", "SUCCESS", $"[LOGOUT] ID: #{Globals.UserId}, Nama: '{Globals.UserNamaLengkap}', " +
                                                          $"Start: '{Globals.UserLoginTime:G}', End: '{tgNow:G}', Duration: '{dur}'");
                _writeLog = false;
            }

            // Only a confirmed "Ganti pengguna" reopens Login. Any other close, including the
            // window's close box, ends the whole application.
            if (_isLogout)
            {
                var login = new Login();
                login.Show();
            }
            else
                Application.Exit();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #endregion

        #region Admin button ---------------------------------------------------------------------
        private void SButtonAdminPegawai_Click(object sender, EventArgs e)
        {
            // List screens follow this pattern: clear existing children, then open the new form as
            // an MDI child that fills the main window.
            CloseChildForms();
            var frm = new DataPegawai { MdiParent = this };
            frm.Show();
        }

        private void SButtonAdminLayanan_Click(object sender, EventArgs e)
        {
            // Dialog screens do not call CloseChildForms, so the current MDI child stays open
            // behind the modal window.
            var frm = new DataLayanan();
            frm.ShowDialog();
        }

        private void SButtonAdminHasil_Click(object sender, EventArgs e)
        {
            var frm = new InputHasilDokumen();
            frm.ShowDialog();
        }

        private void SButtonAdminInfo_Click(object sender, EventArgs e)
        {
            var frm = new InputPengumuman();
            frm.ShowDialog();
        }

        private void SButtonAdminProsesHis_Click(object sender, EventArgs e)
        {
            CloseChildForms();
            var frm = new DataRiwayatProsesAdmin { MdiParent = this, IsShort = true };
            frm.Show();
        }

        private void SButtonAdminSipdkt_Click(object sender, EventArgs e)
        {
            CloseChildForms();
            var frm = new DataRiwayatSipdkt { MdiParent = this };
            frm.Show();
        }

        private void SButtonAdminDash_Click(object sender, EventArgs e)
        {
            var frm = new Dashboard();
            frm.ShowDialog();
        }

        private void SButtonAdminChatUmum_Click(object sender, EventArgs e)
        {
            // A general chat is opened with pengajuan id 0 and the current user as the requester.
            // Globals.UserId.Value throws if the user id has no value.
            var frm = new ChatPengajuan
            {
                IdPengajuan = 0,
                IdPemohon = Globals.UserId.Value,
                Perihal = "Percakapan Umum",
                AvatarPemohon = Properties.Resources.user2
            };
            frm.ShowDialog();
        }

        private void SButtonAdminLoket_Click(object sender, EventArgs e)
        {
            var frm = new StatusLoket();
            frm.ShowDialog();
        }

        #endregion

        #region Dinas button ---------------------------------------------------------------------

        private void SButtonPengajuanIn_Click(object sender, EventArgs e)
        {
            CloseChildForms();
            var frm = new DataPengajuan { MdiParent = this };
            frm.Show();
        }

        private void SButtonDinasProses_Click(object sender, EventArgs e)
        {
            CloseChildForms();
            var frm = new DataProsesPengajuan { MdiParent = this };
            frm.Show();
        }

        private void SButtonDinasProsesHis_Click(object sender, EventArgs e)
        {
            CloseChildForms();
            var frm = new DataRiwayatProsesOperator { MdiParent = this };
            frm.Show();

        }

        private void SButtonDinasChat_Click(object sender, EventArgs e)
        {
            CloseChildForms();
            var frm = new DataChatPengajuan { MdiParent = this };
            frm.Show();
        }

        private void SButtonDinasDash_Click(object sender, EventArgs e)
        {
            var frm = new Dashboard();
            frm.ShowDialog();
        }

        private void SButtonDinasChatUmum_Click(object sender, EventArgs e)
        {
            var frm = new ChatPengajuan
            {
                IdPengajuan = 0,
                IdPemohon = Globals.UserId.Value,
                Perihal = "Percakapan Umum",
                AvatarPemohon = Properties.Resources.user2
            };
            frm.ShowDialog();
        }

        private void SButtonDinasProsesAll_Click(object sender, EventArgs e)
        {
            CloseChildForms();
            // Opens the same form with the same settings as the Admin tab's process history
            // button.
            var frm = new DataRiwayatProsesAdmin { MdiParent = this, IsShort = true };
            frm.Show();
        }

        #endregion


        private void SButtonLogout_Click(object sender, EventArgs e)
        {
            // Anything other than Yes leaves the session unchanged.
            var dlg = new NotifHelper().MsgBoxQuestion("Ganti pengguna?", "");
            if (dlg != DialogResult.Yes)
                return;

            _isLogout = true;
            // Close raises FormClosing, which logs the logout and then shows Login because
            // _isLogout is now true.
            Close();
        }

        private void TSMenuKolab_Click(object sender, EventArgs e)
        {
            CloseChildForms();
            var frm = new DataSipdkt() { MdiParent = this };
            frm.Show();
        }

        private void TSMRiwayatKolab_Click(object sender, EventArgs e)
        {
            CloseChildForms();
            // Same history form as the Admin tab's SiPDKT button, but with IsAdmin explicitly set
            // to false.
            var frm = new DataRiwayatSipdkt() { MdiParent = this, IsAdmin = false };
            frm.Show();
        }
    }
}
