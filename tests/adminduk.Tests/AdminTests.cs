/*
 * Drives the admin dialogs end to end against the test database, each on a UI thread started by
 * Ui.Run, and reaches their private fields and click handlers by reflection. Reload is the central
 * helper. It remembers the controller's BindingSource DataSource, runs the action, then pumps
 * until a different DataSource is assigned and returns that table's rows, so every assertion reads
 * data reloaded after the action. Names get a random suffix so reruns never collide with rows left
 * by earlier runs. Settings rows that a test changes are put back in a finally block, even when an
 * assertion fails.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using id.go.torlator.fenlerio.adminduk.Views.Admin;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;

namespace adminduk.Tests
{
    /// <summary>
    /// Sharing the UI collection keeps xUnit from running these classes in parallel, which matters
    /// because they share static sign-in and notification state.
    /// </summary>
    [Collection("UI")]
    public class AdminTests
    {
        /// <summary>
        /// Only non-public instance members are found; a public or static name returns null and the
        /// following GetValue or Invoke throws NullReferenceException.
        /// </summary>
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one: it signs in as
        /// admin and clears the static LastMessage so it only holds what the current test raised.
        /// </summary>
        public AdminTests()
        {
            Assert.True(TestData.SignIn("admin", "admin123"));
            NotifHelper.Answer = DialogResult.Yes;
            NotifHelper.LastMessage = null;
        }

        /// <summary>
        /// Example: Unik("Layanan Uji") appends a space and the first six hex digits of a new Guid,
        /// giving something like "Layanan Uji 3f9a1c".
        /// </summary>
        private static string Unik(string nama) => nama + " " + Guid.NewGuid().ToString("N").Substring(0, 6);

        // InputHasilDokumen derives from DataLayanan, so both are reached through DataLayanan's members.
        private static T Field<T>(Form form, string name) => (T) typeof(DataLayanan).GetField(name, Flags).GetValue(form);

        /// <summary>
        /// The private handler named button + "_Click" is invoked with the form as sender, so
        /// "ButtonSimpan" runs ButtonSimpan_Click as a real click would.
        /// </summary>
        private static void KlikLayanan(DataLayanan form, string button) =>
            typeof(DataLayanan).GetMethod(button + "_Click", Flags).Invoke(form, new object[] { form, EventArgs.Empty });

        /// <summary>Runs an action that reloads the dialog's grid and gives the new rows.</summary>
        private static DataRow[] Reload(DataLayanan form, Action act)
        {
            // The BindingSource is captured before acting because the wait compares DataSource by
            // reference. If no new table is assigned within Pump's default 20 seconds, the old
            // table's rows are returned instead.
            var bind = Field<LayananController>(form, "_controller").BindData;
            var old = bind.DataSource;
            act();
            Ui.Pump(() => bind.DataSource != old);
            // The cast assumes the controller binds a DataTable; any other source throws
            // InvalidCastException.
            return ((DataTable) bind.DataSource).Rows.Cast<DataRow>().ToArray();
        }

        /// <summary>
        /// Records are matched on their text, so an int id matches the column value. First throws
        /// when no record matches, and SetCurrent makes the match the record that the handlers act
        /// on.
        /// </summary>
        private static void Pilih(DataLayanan form, string column, object value) =>
            Field<GridGroupingControl>(form, "DataGGC").Table.Records
                .First(r => r.GetValue(column).ToString() == value.ToString()).SetCurrent();

        [Fact]
        public void Layanan_TambahUbahHapus()
        {
            var nama = Unik("Layanan Uji");
            Ui.Run(() =>
            {
                var form = new DataLayanan();
                Reload(form, form.Show);
                KlikLayanan(form, "ButtonSimpan");
                // Saving with an empty name must be refused with this validation message.
                Assert.Equal("Nama Layanan harus diisi.", NotifHelper.LastMessage);

                Field<RjTextBox>(form, "TextNama").Texts = nama;
                Field<RjTextBox>(form, "TextKet").Texts = "KTP";
                // Single both finds the new row and asserts that the unique name appears exactly
                // once.
                var row = Reload(form, () => KlikLayanan(form, "ButtonSimpan")).Single(r => (string) r["Jenis Layanan"] == nama);
                var id = (int) row["layanan_id"];

                // Double-click loads the row for editing; SIMPAN then updates it
                Pilih(form, "layanan_id", id);
                // The handler gets a null sender and null event args, so the TextKet check below
                // shows it loaded the record that Pilih made current.
                typeof(DataLayanan).GetMethod("DataGGC_TableControlCellDoubleClick", Flags).Invoke(form, new object[] { null, null });
                Assert.Equal("KTP", Field<RjTextBox>(form, "TextKet").Texts);
                Field<RjTextBox>(form, "TextNama").Texts = nama + " Baru";
                row = Reload(form, () => KlikLayanan(form, "ButtonSimpan")).Single(r => (int) r["layanan_id"] == id);
                Assert.Equal(nama + " Baru", row["Jenis Layanan"]);
                // After the update the row must name the updating employee, and the name box must
                // be cleared for the next entry.
                Assert.Equal("Administrator", row["Pegawai (Update)"]);
                Assert.Equal("", Field<RjTextBox>(form, "TextNama").Texts);

                Pilih(form, "layanan_id", id);
                // The id is selected again because the save cleared the form; the reloaded list
                // must no longer contain it.
                Assert.DoesNotContain(Reload(form, () => KlikLayanan(form, "ButtonHapus")), r => (int) r["layanan_id"] == id);
                form.Dispose();
            });
        }

        [Fact]
        public void HasilDokumen_TambahTolakNamaSamaHapus()
        {
            var nama = Unik("Hasil Uji");
            Ui.Run(() =>
            {
                var form = new InputHasilDokumen();
                Reload(form, form.Show);
                Field<RjTextBox>(form, "TextNama").Texts = nama;
                // Saving the unique name once yields the new row's hasil_id, which is used later
                // for deletion.
                var id = (int) Reload(form, () => KlikLayanan(form, "ButtonSimpan")).Single(r => (string) r["Hasil Dokumen"] == nama)["hasil_id"];

                // A second save with the same name must be refused with the duplicate message, and
                // the table must still hold exactly one row with that name.
                Field<RjTextBox>(form, "TextNama").Texts = nama;
                KlikLayanan(form, "ButtonSimpan");
                Assert.Equal("Nama hasil dokumen sudah ada.", NotifHelper.LastMessage);
                Assert.Equal(1, TestData.Scalar<int>("SELECT COUNT(*) FROM mshasil WHERE nama_hasil = @p0", nama));

                Pilih(form, "hasil_id", id);
                Assert.DoesNotContain(Reload(form, () => KlikLayanan(form, "ButtonHapus")), r => (int) r["hasil_id"] == id);
                form.Dispose();
            });
        }

        /// <summary>Opens a dialog and waits until its Load has filled the field.</summary>
        private static T Buka<T>(string field) where T : Form, new()
        {
            // The dialog is only returned once Load has put text in the field. If Load leaves it
            // empty, Pump waits the full timeout and returns anyway.
            var form = new T();
            form.Show();
            Ui.Pump(() => Ui.Get<RjTextBox>(form, field).Texts != "");
            return form;
        }

        [Fact]
        public void StatusLoket_TutupDenganKetLaluBuka()
        {
            // The stored note is read first so the finally block can restore it.
            var awal = TestData.Scalar<string>("SELECT TBTXT1 FROM mstbl WHERE TBCOD = 'APP' AND TBKEY = 'LOKET'");
            var ket = Unik("Loket tutup, rapat");
            try
            {
                Ui.Run(() =>
                {
                    var form = Buka<StatusLoket>("TextKet");
                    // The first save stores "0" with a unique note. Reopening then proves both
                    // values were persisted before the test switches back to "1".
                    Ui.Get<ComboBox>(form, "ComboStatus").SelectedValue = "0";
                    Ui.Get<RjTextBox>(form, "TextKet").Texts = ket;
                    Ui.Call(form, "ButtonSimpan_Click", form, EventArgs.Empty);
                    // A successful save closes and disposes the dialog, so waiting for IsDisposed
                    // is the signal that the save finished.
                    Ui.Pump(() => form.IsDisposed);

                    form = Buka<StatusLoket>("TextKet");
                    Assert.Equal("0", Ui.Get<ComboBox>(form, "ComboStatus").SelectedValue);
                    Assert.Equal(ket, Ui.Get<RjTextBox>(form, "TextKet").Texts);
                    Ui.Get<ComboBox>(form, "ComboStatus").SelectedValue = "1";
                    Ui.Call(form, "ButtonSimpan_Click", form, EventArgs.Empty);
                    Ui.Pump(() => form.IsDisposed);
                    Assert.True(form.IsDisposed);
                });
                // The second save changed only the status, so the note from the first save stays:
                // the expected text is "1|" followed by that note.
                Assert.Equal("1|" + ket, TestData.Scalar<string>("SELECT CONCAT(TBTXT0, '|', TBTXT1) FROM mstbl WHERE TBCOD = 'APP' AND TBKEY = 'LOKET'"));
            }
            finally
            {
                // TBTXT0 is always reset to '1' and TBTXT1 to its stored value, whatever point the
                // test reached.
                TestData.Exec("UPDATE mstbl SET TBTXT0 = '1', TBTXT1 = @p0 WHERE TBCOD = 'APP' AND TBKEY = 'LOKET'", awal);
            }
        }

        [Fact]
        public void Pengumuman_SimpanTampilKosongDitolak()
        {
            var awal = TestData.Scalar<string>("SELECT TBTXT0 FROM mstbl WHERE TBCOD = 'APP' AND TBKEY = 'INFO'");
            var teks = Unik("Pelayanan tutup tanggal 25");
            try
            {
                Ui.Run(() =>
                {
                    var form = Buka<InputPengumuman>("TextInfo");
                    Assert.Equal(awal, Ui.Get<RjTextBox>(form, "TextInfo").Texts);
                    // Text made only of spaces counts as empty: the save is refused and the dialog
                    // stays open.
                    Ui.Get<RjTextBox>(form, "TextInfo").Texts = "  ";
                    Ui.Call(form, "ButtonSimpan_Click", form, EventArgs.Empty);
                    Assert.Equal("Isi pengumuman harus diisi.", NotifHelper.LastMessage);
                    Assert.False(form.IsDisposed);

                    Ui.Get<RjTextBox>(form, "TextInfo").Texts = teks;
                    Ui.Call(form, "ButtonSimpan_Click", form, EventArgs.Empty);
                    Ui.Pump(() => form.IsDisposed);

                    form = Buka<InputPengumuman>("TextInfo");
                    Assert.Equal(teks, Ui.Get<RjTextBox>(form, "TextInfo").Texts);
                    form.Dispose();
                });
            }
            finally
            {
                // The original announcement is written back even if an assertion failed.
                TestData.Exec("UPDATE mstbl SET TBTXT0 = @p0 WHERE TBCOD = 'APP' AND TBKEY = 'INFO'", awal);
            }
        }

        [Fact]
        public void Pegawai_DaftarMemuatAdminDanOperator()
        {
            // This LINQ query is lazy, so the two SELECTs only run when the foreach below
            // enumerates it inside Ui.Run.
            var nik = new[] { "admin", "operator" }.Select(l => TestData.Scalar<string>("SELECT nik FROM pegawai WHERE login = @p0", l));
            Ui.Run(() =>
            {
                var controller = new PenggunaController();
                var grid = new GridGroupingControl();
                controller.GetDataPegawai(grid, new Form());
                // Loading completes through continuations that Pump runs, so the test waits until
                // a DataTable is bound.
                Ui.Pump(() => controller.BindData.DataSource is DataTable);

                var rows = ((DataTable) controller.BindData.DataSource).Rows.Cast<DataRow>().ToArray();
                foreach (var n in nik) Assert.Contains(rows, r => (string) r["N.I.K"] == n);
                Assert.True(controller.IsDataExist);
                // The id column must be hidden from the grid, and the drop-area header must report
                // the row count.
                Assert.DoesNotContain("pegawai_id", grid.TableDescriptor.VisibleColumns.Select(c => c.Name));
                Assert.StartsWith($"Data Pegawai [ Total: {rows.Length} ]", grid.GridGroupDropArea.DragColumnHeaderText);
            });
        }
    }
}
