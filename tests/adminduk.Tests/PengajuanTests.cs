/*
 * Exercises the request-handling screens end to end. Each test seeds an applicant and requests
 * through TestData, then opens the real forms inside Ui.Run and calls their private handlers by
 * name. It checks the grids and then the database rows the actions left. Most helpers reach the
 * PengajuanController behind a form through its _controller member and wait for its
 * BindData.DataSource to be replaced, because loading finishes after the triggering call returns.
 * Steps inside a test must keep their order, since each one changes the status the next one reads.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using id.go.torlator.fenlerio.adminduk.RestApi;
using id.go.torlator.fenlerio.adminduk.Views;
using id.go.torlator.fenlerio.adminduk.Views.Common;
using id.go.torlator.fenlerio.adminduk.Views.Dinas;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;

namespace adminduk.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel. The static NotifHelper settings
    /// and the signed-in user are shared by every form, so these tests depend on running one at a
    /// time.
    /// </summary>
    [Collection("UI")]
    public class PengajuanTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. Clearing
        /// LastMessage stops an assertion from matching a message left by an earlier test.
        /// </summary>
        public PengajuanTests()
        {
            Assert.True(TestData.SignIn());
            NotifHelper.Answer = DialogResult.Yes;
            NotifHelper.LastMessage = null;
        }

        /// <summary>Runs a (re)load of the form and gives its controller's new result set.</summary>
        private static DataTable Reload(Form form, Action load)
        {
            // The current result set is captured before load runs, so the wait ends only when a
            // different DataTable replaces it. Checking only for a DataTable would return at once
            // with the stale rows.
            var bind = Ui.Get<PengajuanController>(form, "_controller").BindData;
            var old = bind.DataSource;
            load();
            Ui.Pump(() => bind.DataSource != old && bind.DataSource is DataTable);
            return (DataTable) bind.DataSource;
        }

        /// <summary>Opens a list the way the ribbon button does (MDI child of MainForm), loaded.</summary>
        private static T Buka<T>(MainForm main, string button) where T : Form
        {
            // Single throws if the handler opened no child of type T or more than one, so each
            // list is opened once per MainForm.
            Ui.Call(main, button, main, EventArgs.Empty);
            var form = main.MdiChildren.OfType<T>().Single();
            var bind = Ui.Get<PengajuanController>(form, "_controller").BindData;
            // This is the first load, so there is no earlier result set to compare against. Any
            // DataTable ends the wait.
            Ui.Pump(() => bind.DataSource is DataTable);
            return form;
        }

        /// <summary>
        /// Reads the result set as it stands without waiting, so it is only meaningful right after
        /// Buka or Reload has returned.
        /// </summary>
        private static DataTable Rows(Form form) => (DataTable) Ui.Get<PengajuanController>(form, "_controller").BindData.DataSource;

        private static int[] Ids(DataTable rows, string column) =>
            rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[column])).ToArray();

        /// <summary>
        /// Values are compared as strings, so an int id matches whatever numeric type the grid
        /// holds. First throws when no record matches, and SetCurrent makes the match the row the
        /// form's buttons act on.
        /// </summary>
        private static void Pilih(Form form, string column, object value) =>
            Ui.Get<GridGroupingControl>(form, "DataGGC").Table.Records
                .First(r => r.GetValue(column).ToString() == value.ToString()).SetCurrent();

        /// <summary>
        /// The handler is registered before anything shows the dialog, so this must be called
        /// before the click that opens InputPesan.
        /// </summary>
        private static void JawabPesan(string pesan) => Ui.SaatTampil<InputPesan>(dlg =>
        {
            Ui.Get<RjTextBox>(dlg, "TextPesan").Texts = pesan;
            Ui.Call(dlg, "ButtonSimpan_Click", dlg, EventArgs.Empty);
        });

        /// <summary>Opens a file of DaftarLampiran (double-click path) and gives its downloaded bytes.</summary>
        private static byte[] Lampiran(string jenis, int idData, int idPemohon, string fileName)
        {
            var dlg = new DaftarLampiran { JenisLampiran = jenis, IdData = idData, IdPemohon = idPemohon };
            dlg.Show();
            // Items of kind "4" are matched by their visible text, and the other kinds by the file
            // name kept in Tag.
            var item = Ui.Get<ListView>(dlg, "ListLampiran").Items.Cast<ListViewItem>()
                .First(i => (jenis == "4" ? i.Text : i.Tag as string) == fileName);
            item.Selected = true;
            Ui.Call(dlg, "Unduh", true);
            var folder = Ui.Get<string>(dlg, "_tempFolder");
            // The download lands in the dialog's own _tempFolder some time after Unduh returns, so
            // the test waits for the file before reading it.
            Ui.Pump(() => File.Exists(Path.Combine(folder, fileName)));
            var bytes = File.ReadAllBytes(Path.Combine(folder, fileName));
            dlg.Close();
            // Closing the dialog must remove its temporary folder. That is why the bytes are read
            // before Close.
            Assert.False(Directory.Exists(folder));
            return bytes;
        }

        private static string FileHasil(string name, string text)
        {
            // A fresh GUID folder lets each file keep the exact name given while two calls with
            // the same name, such as "kk.pdf", never collide. The folder is not removed here.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Chooses the result type and the file (as PILIH FILE does), then UPLOAD.</summary>
        private static void Unggah(UploadProsesPengajuan dlg, string hasil, string file)
        {
            var combo = Ui.Get<ComboBox>(dlg, "ComboHasil");
            // A name missing from the list gives -1, which leaves no type selected.
            combo.SelectedIndex = combo.FindStringExact(hasil);
            // Sets the private _namaFile directly in place of the file picker. If the field is
            // renamed, GetField returns null and SetValue throws.
            typeof(UploadProsesPengajuan).GetField("_namaFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dlg, file);
            // Cleared so that a rejection raised by this upload, and only this one, can be
            // asserted afterwards.
            NotifHelper.LastMessage = null;
            Ui.Call(dlg, "ButtonUpload_Click", dlg, EventArgs.Empty);
        }

        /// <summary>
        /// Use this only for uploads that succeed. A rejected upload never replaces the result set,
        /// so callers expecting a rejection call Unggah directly.
        /// </summary>
        private static DataTable Upload(UploadProsesPengajuan dlg, string hasil, string file) =>
            Reload(dlg, () => Unggah(dlg, hasil, file));

        private static byte[] BukaHasil(UploadProsesPengajuan dlg, string fileName)
        {
            Pilih(dlg, "file_name", fileName);
            // The handler is called with null sender and arguments, so it works only from the
            // record made current by Pilih.
            Ui.Call(dlg, "DataGGC_TableControlCellDoubleClick", null, null);
            var file = Path.Combine(Ui.Get<string>(dlg, "_tempFolder"), fileName);
            // Waiting for the dialog to be enabled again as well as for the file means the handler
            // has finished before the bytes are read.
            Ui.Pump(() => File.Exists(file) && dlg.Enabled);
            return File.ReadAllBytes(file);
        }

        [Fact]
        public void PengajuanMasuk_LampiranTerimaTolak()
        {
            var pemohon = TestData.NewPemohon("Pemohon Masuk");
            // Two requests from one applicant, one to accept and one to reject.
            var terima = TestData.NewPengajuan(pemohon);
            var tolak = TestData.NewPengajuan(pemohon);
            Ui.Run(() =>
            {
                var main = new MainForm();
                main.Show();
                var form = Buka<DataPengajuan>(main, "SButtonPengajuanIn_Click");
                var rows = Rows(form);
                Assert.Contains(terima, Ids(rows, "pengajuan_id"));
                Assert.Contains(tolak, Ids(rows, "pengajuan_id"));

                // Nothing is current yet, so the click must only produce the prompt.
                Ui.Call(form, "ButtonTerima_Click", form, EventArgs.Empty);
                Assert.Equal("Pilih data yang akan diproses.", NotifHelper.LastMessage);

                // Attachment kinds "1" and "2" must give back the exact bytes TestData stored.
                Assert.Equal(TestData.Pdf, Lampiran("1", terima, pemohon, "KTP & KK+1.pdf"));
                Assert.Equal(TestData.Png, Lampiran("2", terima, pemohon, "ktp.png"));

                Pilih(form, "pengajuan_id", terima);
                JawabPesan("Berkas lengkap");
                // Accepting reloads the list without the request and leaves the form enabled
                // again.
                rows = Reload(form, () => Ui.Call(form, "ButtonTerima_Click", form, EventArgs.Empty));
                Assert.True(form.Enabled);
                Assert.DoesNotContain(terima, Ids(rows, "pengajuan_id"));

                Pilih(form, "pengajuan_id", tolak);
                JawabPesan("Lampiran tidak terbaca");
                rows = Reload(form, () => Ui.Call(form, "ButtonTolak_Click", form, EventArgs.Empty));
                Assert.DoesNotContain(tolak, Ids(rows, "pengajuan_id"));

                // The accepted request must now appear in the processing list opened from the same
                // MainForm.
                Assert.Contains(terima, Ids(Rows(Buka<DataProsesPengajuan>(main, "SButtonDinasProses_Click")), "pengajuan_id"));
                main.Dispose();
            });
            // The accepted row is tied to the signed-in user through Globals.UserId and keeps the
            // note typed into InputPesan. The rejected row is looked up by request only.
            Assert.Equal("SEDANG DIPROSES|Berkas lengkap", TestData.Scalar<string>(
                "SELECT CONCAT(status, '|', ket_proses) FROM proses WHERE pengajuan_id = @p0 AND pegawai_id = @p1", terima, Globals.UserId));
            Assert.Equal("DIBATALKAN|Lampiran tidak terbaca", TestData.Scalar<string>(
                "SELECT CONCAT(status, '|', ket_proses) FROM proses WHERE pengajuan_id = @p0", tolak));
        }

        [Fact]
        public void ProsesPengajuan_UploadBukaHapusSelesai()
        {
            var pemohon = TestData.NewPemohon("Pemohon Proses", kecamatan: "Coblong");
            var id = TestData.NewPengajuan(pemohon);
            // Puts the request into processing through PengajuanRest, off the UI thread, so a
            // proses row exists before any form opens. Result blocks until the call finishes.
            Assert.True(System.Threading.Tasks.Task.Run(() => new PengajuanRest().ProsesPengajuan(true, id, "Kartu Keluarga", "Diproses")).Result);
            var idProses = TestData.Scalar<int>("SELECT proses_id FROM proses WHERE pengajuan_id = @p0", id);
            var kk = FileHasil("kk.pdf", "hasil kartu keluarga");
            Ui.Run(() =>
            {
                // The list's double-click opens the dialog with the applicant's address
                var main = new MainForm();
                main.Show();
                var proses = Buka<DataProsesPengajuan>(main, "SButtonDinasProses_Click");
                Pilih(proses, "proses_id", idProses);
                string alamat = null;
                // The handler copies the address and closes the dialog, so the double-click on the
                // next line returns.
                Ui.SaatTampil<UploadProsesPengajuan>(dlg => { alamat = dlg.AlamatPemohon; dlg.Close(); });
                Ui.Call(proses, "DataGGC_TableControlCellDoubleClick", null, null);
                Assert.Equal("RT 001, Ling. 002, Kel. Sukaluyu Kec. Coblong", alamat);

                // A second dialog is built with the same ids directly, and Reload waits for its
                // first listing after Show.
                var dlg2 = new UploadProsesPengajuan { IdProses = idProses, IdPengajuan = id, IdPemohon = pemohon, JenisLayanan = "Kartu Keluarga" };
                Reload(dlg2, dlg2.Show);
                // No result type has been chosen yet, so the upload must stop with a message.
                Ui.Call(dlg2, "ButtonUpload_Click", dlg2, EventArgs.Empty);
                Assert.Equal("Pilih jenis hasil proses.", NotifHelper.LastMessage);

                Upload(dlg2, "Kartu Keluarga", kk);
                var rows = Upload(dlg2, "Lainnya", FileHasil("lain.txt", "catatan"));
                // Two different result types are allowed and are listed in upload order.
                Assert.Equal(new[] { "Kartu Keluarga", "Lainnya" }, rows.Rows.Cast<DataRow>().Select(r => r["Hasil Dokumen"].ToString()));

                // Repeating an existing type is rejected, so the result set is not reloaded and
                // only the message is checked.
                Unggah(dlg2, "Kartu Keluarga", kk);
                Assert.Equal("Jenis hasil proses sudah ada.", NotifHelper.LastMessage);

                Assert.Equal(File.ReadAllBytes(kk), BukaHasil(dlg2, rows.Rows[0]["file_name"].ToString()));

                // Deletes the second upload by its file_id, leaving only the "Kartu Keluarga" row.
                Pilih(dlg2, "file_id", rows.Rows[1]["file_id"]);
                rows = Reload(dlg2, () => Ui.Call(dlg2, "ButtonHapus_Click", dlg2, EventArgs.Empty));
                Assert.Equal(new[] { "Kartu Keluarga" }, rows.Rows.Cast<DataRow>().Select(r => r["Hasil Dokumen"].ToString()));

                Ui.Call(dlg2, "ButtonSelesai_Click", dlg2, EventArgs.Empty);
                // IsDataSaved turns true only after the finish call completes, so the test pumps
                // until it does.
                Ui.Pump(() => dlg2.IsDataSaved);
                Assert.True(dlg2.IsDataSaved);
                // A finished request must drop out of the processing list once it is refreshed.
                Assert.DoesNotContain(id, Ids(Reload(proses, () => Ui.Call(proses, "ButtonRefresh_Click", proses, EventArgs.Empty)), "pengajuan_id"));
                main.Dispose();
            });
            Assert.Equal("SELESAI DIPROSES", TestData.Scalar<string>("SELECT status FROM proses WHERE proses_id = @p0", idProses));
        }

        [Fact]
        public void ProsesSipdkt_UploadHapusSelesai()
        {
            var pemohon = TestData.NewPemohon("Pemohon SiPDKT");
            var id = TestData.NewSipdkt(pemohon);
            var surat = FileHasil("surat_balasan.pdf", "balasan SiPDKT");
            Ui.Run(() =>
            {
                // Kind "3" lists the attachments of a SiPDKT request.
                Assert.Equal(TestData.Pdf, Lampiran("3", id, pemohon, "surat.pdf"));

                // For SiPDKT, the sipdkt id serves as both IdProses and IdPengajuan.
                var dlg = new UploadProsesPengajuan { IsSipdkt = true, IdProses = id, IdPengajuan = id, IdPemohon = pemohon, JenisLayanan = "KTP Elektronik" };
                Reload(dlg, dlg.Show);
                var rows = Upload(dlg, "Lainnya", FileHasil("draf.txt", "draf"));
                Assert.Single(rows.Rows);
                Pilih(dlg, "file_id", rows.Rows[0]["file_id"]);
                // Deleting the only upload must leave an empty result set.
                Assert.Empty(Reload(dlg, () => Ui.Call(dlg, "ButtonHapus_Click", dlg, EventArgs.Empty)).Rows);

                rows = Upload(dlg, "KTP Elektronik", surat);
                var fileName = rows.Rows[0]["file_name"].ToString();
                Assert.Equal(File.ReadAllBytes(surat), BukaHasil(dlg, fileName));
                Ui.Call(dlg, "ButtonSelesai_Click", dlg, EventArgs.Empty);
                // Unlike the regular flow, this is asserted straight after the click, with no
                // wait.
                Assert.True(dlg.IsDataSaved);

                // The finished result must be readable as a kind "4" attachment under its stored
                // file name.
                Assert.Equal(File.ReadAllBytes(surat), Lampiran("4", id, pemohon, fileName));
            });
            // Checks the flg column of the sipdkt row.
            Assert.Equal("S", TestData.Scalar<string>("SELECT flg FROM sipdkt WHERE sipdkt_id = @p0", id));
        }
    }
}
