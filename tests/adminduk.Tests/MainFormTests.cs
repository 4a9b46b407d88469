/*
 * Opens MainForm with Globals set directly, as if a user had signed in, and checks tab
 * permissions, dashboard totals and logout. NewOperator inserts a fresh employee so the dashboard
 * figures count only the rows seeded for that employee. Each test runs on a Ui.Run thread and
 * reads private controls by reflection.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Views;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace adminduk.Tests
{
    [Collection("UI")]
    public class MainFormTests
    {
        /// <summary>
        /// Globals are set before the form is created and shown, and the login time is set five
        /// minutes in the past.
        /// </summary>
        private static MainForm Open(int id, string nama, string grup, bool opdAdmin = false)
        {
            NotifHelper.Answer = DialogResult.Yes;
            Globals.UserId = id;
            Globals.UserNamaLengkap = nama;
            Globals.UserGrup = grup;
            Globals.UserOpdAdmin = opdAdmin;
            Globals.UserLoginTime = DateTime.Now.AddMinutes(-5);
            var form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// A random eight-hex-digit login keeps inserts unique. The password is empty and the group
        /// is "5", and the new pegawai id is returned.
        /// </summary>
        private static int NewOperator(string nama) =>
            TestData.Insert("INSERT INTO pegawai (login, password, nama_lengkap, grup) VALUES (@p0, '', @p1, '5')",
                "opr" + Guid.NewGuid().ToString("N").Substring(0, 8), nama);

        /// <summary>
        /// Each row gives group, OPD-admin flag, expected admin tab and expected history button.
        /// For example, "3" with the flag shows the admin tab, while "3" without it shows the Dinas
        /// tab.
        /// </summary>
        [Theory]
        [InlineData("0", false, true, false)]
        [InlineData("3", true, true, false)]
        [InlineData("5", false, false, true)]
        [InlineData("3", false, false, false)]
        public void SetPermission_ShowsTabsByGroup(string grup, bool opdAdmin, bool admin, bool riwayat) => Ui.Run(() =>
        {
            using (var form = Open(1, "Pegawai", grup, opdAdmin))
            {
                Assert.Equal(admin, Ui.Get<ToolStripTabItem>(form, "RtsAdmin").Visible);
                Assert.Equal(!admin, Ui.Get<ToolStripTabItem>(form, "RtsDinas").Visible);
                // The history button is only checked when the Dinas tab is the one shown.
                if (!admin)
                    Assert.Equal(riwayat, Ui.Get<ToolStripButton>(form, "SButtonDinasProsesAll").Enabled);
            }
        });

        [Fact]
        public void Dashboard_TotalsReachLabels()
        {
            var id = NewOperator("Pegawai Dasbor");
            // Four process rows for the new employee: one in progress, two finished and one
            // cancelled.
            foreach (var status in new[] { "SEDANG DIPROSES", "SELESAI DIPROSES", "SELESAI DIPROSES", "DIBATALKAN" })
                TestData.Exec("INSERT INTO proses (pengajuan_id, pegawai_id, status) VALUES (0, @p0, @p1)", id, status);
            var masuk = TestData.Scalar<int>("SELECT COUNT(*) FROM pengajuan WHERE flg = 'N'");

            Ui.Run(() =>
            {
                using (var form = Open(id, "Pegawai Dasbor", "5"))
                {
                    string Text(string label) => Ui.Get<Label>(form, label).Text;
                    Assert.Equal("PEGAWAI DASBOR", Text("LabelNamaUser"));
                    Assert.True(Ui.Get<Panel>(form, "PanelMain").Top >= Ui.Get<RibbonControlAdv>(form, "RibbonMain").Bottom);
                    // The expected figures come from those four rows: total 4, one in progress,
                    // two finished, three accepted and one refused. 3 of 4 gives 75%.
                    Assert.Equal("4", Text("LabelTotalProses"));
                    Assert.Equal("1", Text("LabelTotalSedangProses"));
                    Assert.Equal("2", Text("LabelTotalSelesai"));
                    Assert.Equal("3", Text("LabelTotalTerima"));
                    Assert.Equal("1", Text("LabelTotalTolak"));
                    Assert.Equal("75%", Text("LabelTotalPersen"));
                    // The id-ID format groups thousands with a dot, so a count of 1234 must show
                    // as "1.234".
                    Assert.Equal(masuk.ToString("N0", new CultureInfo("id-ID")), Text("LabelMasuk"));
                }
            });
        }

        [Fact]
        public void Dashboard_NoProcessedRequests_ShowsZeroPercentAndNotice()
        {
            var id = NewOperator("Pegawai Baru");
            TestData.NewPengajuan(TestData.NewPemohon("Pemohon Dasbor"));

            Ui.Run(() =>
            {
                NotifHelper.LastMessage = null;
                using (var form = Open(id, "Pegawai Baru", "5"))
                {
                    Assert.Null(NotifHelper.LastMessage);
                    Assert.Equal("0%", Ui.Get<Label>(form, "LabelTotalPersen").Text);
                    // With no processed requests, the percentage must read 0%, no error box may
                    // appear, and the notice label must be visible.
                    Assert.True(Ui.Get<Label>(form, "LabelNotifikasi").Visible);
                }
            });
        }

        [Fact]
        public void GantiPengguna_LogsLogoutAndOpensLogin() => Ui.Run(() =>
        {
            var id = TestData.Scalar<int>("SELECT pegawai_id FROM pegawai WHERE login = 'operator'");
            var form = Open(id, "Operator", "5");
            Ui.Call(form, "SButtonLogout_Click", form, EventArgs.Empty);

            // The log file is named after today's date in yyyyMMdd form, inside
            // DebugHelper.LogFolder.
            var log = File.ReadAllText(Path.Combine(DebugHelper.LogFolder, DateTime.Now.ToString("yyyyMMdd") + ".log"));
            Assert.Contains($"[LOGOUT] [SUCCESS] [LOGOUT] ID: #{id}, Nama: 'Operator'", log);
            // Logging out must leave exactly one visible Login form and remove this MainForm from
            // the open forms.
            var login = Ui.Open<Login>().Single(f => f.Visible);
            Assert.DoesNotContain(form, Ui.Open<MainForm>());
            login.Dispose();
        });
    }
}
