/*
 * Tests the history lists. Every test gets fresh fixtures: the constructor uses PengajuanRest to
 * accept one request, upload a result file for it and finish it, and to reject a second request.
 * Each test then opens an operator or admin history form and looks up those rows with Muat. Muat
 * calls a named load member and waits until the record appears.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using id.go.torlator.fenlerio.adminduk.RestApi;
using id.go.torlator.fenlerio.adminduk.Views.Admin;
using id.go.torlator.fenlerio.adminduk.Views.Common;
using id.go.torlator.fenlerio.adminduk.Views.Dinas;
using Record = Syncfusion.Grouping.Record;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;

namespace adminduk.Tests
{
    [Collection("UI")]
    public class RiwayatTests
    {
        /// <summary>
        /// Set once per test instance by the constructor. _proses is the processing id of the
        /// finished request.
        /// </summary>
        private readonly int _pemohon, _selesai, _batal, _proses;

        /// <summary>
        /// The operator finishes one request (with a result file) and rejects another, this month.
        /// </summary>
        public RiwayatTests()
        {
            Assert.True(TestData.SignIn());
            NotifHelper.Answer = DialogResult.Yes;
            _pemohon = TestData.NewPemohon("Pemohon Riwayat");
            _selesai = TestData.NewPengajuan(_pemohon, 2);
            _batal = TestData.NewPengajuan(_pemohon, 2);
            // The same temporary path is rewritten for every test instance. Its name is the file
            // name Detail_ListsResultFiles expects.
            var file = Path.Combine(Path.GetTempPath(), "hasil-ktp.pdf");
            File.WriteAllBytes(file, TestData.Pdf);
            // The REST calls run on the thread pool and Wait blocks until they finish. A failed
            // assertion inside the task surfaces as an AggregateException from Wait.
            Task.Run(async () =>
            {
                var rest = new PengajuanRest();
                Assert.True(await rest.ProsesPengajuan(true, _selesai, "KTP Elektronik", "Diterima"));
                Assert.True(await rest.ProsesPengajuan(false, _batal, "KTP Elektronik", "Berkas kurang"));
                // The proses row exists only once the request has been accepted, so it is read
                // after the first call.
                var proses = TestData.Scalar<int>("SELECT proses_id FROM proses WHERE pengajuan_id = @p0", _selesai);
                Assert.True(await rest.UploadHasil(_pemohon, _selesai, proses, 2, file));
                Assert.True(await rest.SelesaiProses(proses, "KTP Elektronik"));
            }).Wait();
            _proses = TestData.Scalar<int>("SELECT proses_id FROM proses WHERE pengajuan_id = @p0", _selesai);
        }

        /// <summary>Loads the form's list and gives the record of a request (null when not listed).</summary>
        private static Record Muat(Form form, int idPengajuan, string load = "LoadData")
        {
            var grid = Ui.Get<GridGroupingControl>(form, "DataGGC");
            // The lookup is a local function so each call searches the current records, because
            // loading replaces them.
            Record Baris() => grid.Table.Records.FirstOrDefault(r => Convert.ToInt32(r.GetValue("pengajuan_id")) == idPengajuan);
            Ui.Call(form, load);
            // If the record never appears within the limit, Baris returns null and the caller gets
            // null.
            Ui.Pump(() => Baris() != null, 5000);
            return Baris();
        }

        [Fact]
        public void Operator_ListsFinishedAndRejectedOfThisMonth() => Ui.Run(() =>
        {
            using (var form = new DataRiwayatProsesOperator())
            {
                // The null-conditional turns a missing record into a failed equality check rather
                // than an exception.
                Assert.Equal("SELESAI DIPROSES", Muat(form, _selesai)?.GetValue("Status"));
                Assert.Equal("DIBATALKAN", Muat(form, _batal)?.GetValue("Status"));
            }
        });

        [Fact]
        public void Detail_ListsResultFiles() => Ui.Run(() =>
        {
            // Not disposed: Mono's DataGridView throws disposing a selection it never showed
            var form = new DataRiwayatProsesOperator();
            // Making the record current is what the double-click handler reads.
            Muat(form, _selesai).SetCurrent();
            string[] files = null;
            string status = null;
            // Registered before the double-click. It waits for the result grid to fill, then
            // captures the file names and status before closing the dialog.
            Ui.SaatTampil<DetailProsesPengajuan>(dlg =>
            {
                var grid = Ui.Get<GridGroupingControl>(dlg, "DataGGC");
                Ui.Pump(() => grid.Table.Records.Any());
                files = grid.Table.Records.Select(r => r.GetValue("file_name").ToString()).ToArray();
                status = Ui.Get<Label>(dlg, "LabelStatus").Text;
                dlg.Close();
            });
            Ui.Call(form, "DataGGC_TableControlCellDoubleClick", null, null);
            Assert.Equal(new[] { "hasil-ktp.pdf" }, files);
            Assert.Equal("SELESAI DIPROSES", status);
        });

        [Fact]
        public void Admin_HidesNikPhoneAndNote() => Ui.Run(() =>
        {
            using (var form = new DataRiwayatProsesAdmin { IsShort = true })
            {
                Assert.NotNull(Muat(form, _batal));
                var columns = Ui.Get<GridGroupingControl>(form, "DataGGC").TableDescriptor.VisibleColumns.Select(c => c.Name).ToArray();
                Assert.Contains("Nama Pemohon", columns);
                // Besides NIK, phone and note, the internal proses_id must not be visible either.
                Assert.Empty(columns.Intersect(new[] { "N.I.K", "No. Telp", "Keterangan", "proses_id" }));
            }
        });

        [Fact]
        public void ProsesKembali_ReturnsToProsesPengajuan() => Ui.Run(() =>
        {
            using (var form = new DataRiwayatProsesAdmin { IsShort = true })
            using (var proses = new DataProsesPengajuan())
            {
                // Processing the finished request again first asks for confirmation, which
                // NotifHelper answers Yes, and then for a note given through InputPesan.
                Muat(form, _selesai).SetCurrent();
                Ui.SaatTampil<InputPesan>(dlg =>
                {
                    Ui.Get<RjTextBox>(dlg, "TextPesan").Texts = "Hasil salah cetak";
                    Ui.Call(dlg, "ButtonSimpan_Click", dlg, EventArgs.Empty);
                });
                Ui.Call(form, "ButtonProsesKembali_Click", form, EventArgs.Empty);
                Assert.Equal("Proses kembali pengajuan ini?", NotifHelper.LastMessage);
                // The request must come back to the processing list with the same proses_id,
                // loaded through that form's InitData member.
                Assert.Equal(_proses, Convert.ToInt32(Muat(proses, _selesai, "InitData")?.GetValue("proses_id")));
            }
        });
    }
}
