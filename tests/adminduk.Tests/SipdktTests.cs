/*
 * Follows one SiPDKT request through its whole life. The operator opens it, views its attachments,
 * reads it, uploads a result, finishes it and sees it in history. An admin then sees the same
 * result file. Modal dialogs are caught with Dialog, which polls with a timer and closes the first
 * visible dialog of the wanted type so the opening call can return. Muat reloads the list and can
 * wait for a row to appear or to disappear.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Views.Common;
using id.go.torlator.fenlerio.adminduk.Views.Dinas;
using Record = Syncfusion.Grouping.Record;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;

namespace adminduk.Tests
{
    [Collection("UI")]
    public class SipdktTests
    {
        public SipdktTests()
        {
            Assert.True(TestData.SignIn());
            NotifHelper.Answer = DialogResult.Yes;
            NotifHelper.LastMessage = null;
        }

        /// <summary>Loads the form's list and gives the record of a request (null when not listed).</summary>
        private static Record Muat(Form form, int id, bool ada = true)
        {
            var grid = Ui.Get<GridGroupingControl>(form, "DataGGC");
            Record Baris() => grid.Table.Records.FirstOrDefault(r => Convert.ToInt32(r.GetValue("pengajuan_id")) == id);
            Ui.Call(form, "LoadData");
            Ui.Pump(() => (Baris() != null) == ada, 5000);
            return Baris();
        }

        /// <summary>Runs an action that opens a modal dialog of type T, and gives the dialog (closed).</summary>
        private static T Dialog<T>(Action open) where T : Form
        {
            T dlg = null;
            // The timer ticks on the UI thread while open() blocks inside the modal loop, checking
            // every 50 for the dialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                dlg = Ui.Open<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                // Disposing the timer first stops any further tick from catching another dialog.
                // Closing the dialog lets open() return with dlg set.
                timer.Dispose();
                dlg.Close();
            };
            timer.Start();
            open();
            // Null if open() returned before any tick found a visible dialog.
            return dlg;
        }

        [Fact]
        public void KolaborasiSipdkt_DibukaDiprosesMasukRiwayat()
        {
            var pemohon = TestData.NewPemohon("Pemohon Kolaborasi", kecamatan: "Coblong");
            var id = TestData.NewSipdkt(pemohon);
            // The request id in the name keeps each run's result file distinct, and the name is
            // checked again at the end.
            var file = Path.Combine(Path.GetTempPath(), "balasan-" + id + ".pdf");
            File.WriteAllBytes(file, TestData.Pdf);
            try
            {
                Ui.Run(() =>
                {
                    var form = new DataSipdkt();
                    var baris = Muat(form, id);
                    // A new request starts as "BELUM DIBACA".
                    Assert.Equal("BELUM DIBACA", baris.GetValue("Status"));
                    baris.SetCurrent();

                    // The attachments button must pass kind "3" with the request and applicant
                    // ids.
                    var lampiran = Dialog<DaftarLampiran>(() => Ui.Call(form, "ButtonLampiran_Click", form, EventArgs.Empty));
                    Assert.Equal(new object[] { "3", id, pemohon }, new object[] { lampiran.JenisLampiran, lampiran.IdData, lampiran.IdPemohon });

                    // Opening marks it read by the operator, then shows its processing
                    var dlg = Dialog<UploadProsesPengajuan>(() => Ui.Call(form, "DataGGC_TableControlCellDoubleClick", null, null));
                    Assert.True(dlg.IsSipdkt);
                    Assert.Equal(new[] { id, id, pemohon }, new[] { dlg.IdProses, dlg.IdPengajuan, dlg.IdPemohon });
                    Assert.Equal("RT 001, Ling. 002, Kel. Sukaluyu Kec. Coblong", dlg.AlamatPemohon);
                    // The status changes only because the double-click opened the request.
                    Assert.Equal("DIBACA Operator", Muat(form, id).GetValue("Status"));

                    var controller = new PengajuanController();
                    // The upload is asynchronous, so the test pumps messages until the task
                    // completes before reading Result.
                    var upload = controller.UploadHasilSipdkt(pemohon, id, id, 2, file, form);
                    Ui.Pump(() => upload.IsCompleted);
                    Assert.True(upload.Result);
                    Assert.True(controller.SelesaiProsesSipdkt(id, "KTP Elektronik", form));
                    // A finished request must leave the open list, so Muat waits for its absence.
                    Assert.Null(Muat(form, id, false));
                    form.Dispose();

                    var riwayat = new DataRiwayatSipdkt { IsAdmin = false };
                    // The operator's history names "Operator" in the Pegawai column.
                    Assert.Equal("Operator", Muat(riwayat, id)?.GetValue("Pegawai"));
                    riwayat.Dispose();

                    // The later lists are checked as admin. The finally block signs back in with
                    // the default account for the tests that follow.
                    Assert.True(TestData.SignIn("admin", "admin123"));
                    riwayat = new DataRiwayatSipdkt();
                    Muat(riwayat, id).SetCurrent();
                    // In admin history, a double-click opens the results as kind "4", listing only
                    // the uploaded file.
                    var hasil = Dialog<DaftarLampiran>(() => Ui.Call(riwayat, "DataGGC_TableControlCellDoubleClick", null, null));
                    Assert.Equal(new object[] { "4", id, pemohon }, new object[] { hasil.JenisLampiran, hasil.IdData, hasil.IdPemohon });
                    Assert.Equal(new[] { Path.GetFileName(file) },
                        Ui.Get<ListView>(hasil, "ListLampiran").Items.Cast<ListViewItem>().Select(i => i.Text));
                });
                // The join on pegawai confirms that the row was handled by the operator login, and
                // the query reads both flags together.
                Assert.Equal("S|Y", TestData.Scalar<string>(
                    "SELECT CONCAT(s.flg, '|', s.flg_capil) FROM sipdkt s JOIN pegawai g ON g.pegawai_id = s.pegawai_id " +
                    "WHERE s.sipdkt_id = @p0 AND g.login = 'operator'", id));
            }
            finally
            {
                // Restores the default sign-in even when an assertion failed after switching to
                // admin.
                TestData.SignIn();
            }
        }
    }
}
