/*
 * Loads, adds and deletes two lookup lists, service types (mslayanan) and document results
 * (mshasil), and shows them in Syncfusion grouping grids on a Windows form. Each Get method reads
 * rows into a DataTable, places it in the shared BindData, binds the grid only when rows exist,
 * hides key and flag columns, and records in IsDataExist whether anything came back. The save
 * methods run parameterized INSERT or UPDATE statements over a connection from GetDbConnection.
 * The delete methods ask for confirmation first and then run a SQL string through DatabaseHelper.
 * Every method logs failures through DebugHelper and does not rethrow.
 */
using System;
using System.Data;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Syncfusion.Windows.Forms.Grid.Grouping;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.Interfaces;

namespace id.go.torlator.fenlerio.adminduk.Controllers
{
    /// <summary>
    /// GetDbConnection, used by every database method here, is inherited from the DbConnection base
    /// class.
    /// </summary>
    internal class LayananController : DbConnection
    {
        /// <summary>
        /// Set by the most recent successful Get call: true when rows came back, false when the
        /// result was empty. A failed read leaves the value as it was.
        /// </summary>
        public bool IsDataExist;
        /// <summary>
        /// One BindingSource is shared by both Get methods, so each load replaces the data behind
        /// any grid already bound to it.
        /// </summary>
        public BindingSource BindData = new BindingSource();
        private readonly DatabaseHelper _dbHelper = new DatabaseHelper();
        private readonly NotifHelper _notifHelper = new NotifHelper();

        #region GET - LAYANAN 
        /// <summary>
        /// Because this is async void, a caller cannot await it, so IsDataExist and the grid are
        /// only current after the read has finished. The rows come from the stored procedure
        /// sp_list_mslayanan.
        /// </summary>
        public async void GetDataLayanan(GridGroupingControl dataGrid, Form form)
        {
            using (new WaitCursor(form, false))
            {
                DataTable dt = new DataTable();

                using (MySqlConnection conn = GetDbConnection())
                using (MySqlCommand cmd = new MySqlCommand("sp_list_mslayanan", conn)
                {
                    CommandType = CommandType.StoredProcedure
                })
                {
                    try
                    {                              
                        conn.Open();
                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            dt.Load(reader);
                            // The table is assigned even when it is empty, but the grid is only
                            // rebound when there are rows.
                            BindData.DataSource = dt;
                            if (dt.Rows.Count > 0)
                            {
                                dataGrid.DataSource = BindData;
                                // With 12 rows the header reads "Data Jenis Layanan [ Total: 12 ].
                                // Tarik judul kolom ke area ini untuk grup."
                                dataGrid.GridGroupDropArea.DragColumnHeaderText = string.Format("Data Jenis Layanan [ Total: {0} ]. Tarik judul kolom ke area ini untuk grup.", dt.Rows.Count);
                                // Hidden columns stay in the DataTable, so row ids and flags can
                                // still be read from the bound data.
                                dataGrid.TableDescriptor.VisibleColumns.Remove("syarat");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("layanan_id");

                                dataGrid.TableDescriptor.VisibleColumns.Remove("flg");

                                // Only user group "0" keeps the add and update audit columns and
                                // the group drop area. Any other group value hides them.
                                if (Globals.UserGrup != "0")
                                {
                                    dataGrid.ShowGroupDropArea = false;
                                    dataGrid.TableDescriptor.VisibleColumns.Remove("Tanggal (Add)");
                                    dataGrid.TableDescriptor.VisibleColumns.Remove("Pegawai (Add)");
                                    dataGrid.TableDescriptor.VisibleColumns.Remove("Tanggal (Update)");
                                    dataGrid.TableDescriptor.VisibleColumns.Remove("Pegawai (Update)");
                                }
                                else
                                {
                                    dataGrid.ShowGroupDropArea = true;
                                }

                                DataGridHelper.FormatTable(dataGrid);
                                IsDataExist = true;
                            }
                            else
                            {
                                IsDataExist = false;
                            }

                            // An empty result hides the grid instead of showing an empty table.
                            dataGrid.Visible = dt.Rows.Count > 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure the error is only logged, and the grid and IsDataExist keep
                        // their earlier state.
                        DebugHelper.ErrorLog("LAYANAN", nameof(LayananController), MethodInfo.GetCurrentMethod()?.Name, ex);
                    }
                }
            }
        }
        #endregion

        #region CRUD - LAYANAN
        /// <summary>
        /// isEdit selects the statement. An update stamps date_update with NOW() and user_update,
        /// while an insert sets flg to 'N' and user_add. idLayanan is used only when editing.
        /// </summary>
        public async Task<bool> SimpanLayanan(bool isEdit, string namaLayanan, string syarat, int idLayanan, Form form)
        {
            using (new WaitCursor(form, false))
            {
                string query = isEdit
                    ? "UPDATE mslayanan SET nama_layanan = @p_nama, syarat = @p_syarat, date_update = NOW(), user_update = @p_user_id WHERE layanan_id = @p_layanan_id"
                    : "INSERT INTO mslayanan (nama_layanan, syarat, flg, user_add) VALUES (@p_nama, @p_syarat, 'N', @p_user_id)";

                using (MySqlConnection conn = GetDbConnection())
                using (MySqlCommand cmd = new MySqlCommand(query, conn)
                {
                    CommandType = CommandType.Text
                })
                {
                    try
                    {
                        // The form is disabled while the statement runs, and the finally block
                        // always enables it again, whether the save succeeds or fails.
                        form.Enabled = false;
                        conn.Open();

                        if (isEdit)
                        {
                            // Only the UPDATE text has a @p_layanan_id placeholder, so this
                            // parameter is added only in edit mode.
                            cmd.Parameters.AddWithValue("@p_layanan_id", idLayanan);
                        }
                    
                        cmd.Parameters.AddWithValue("@p_nama", namaLayanan);
                        cmd.Parameters.AddWithValue("@p_syarat", syarat);
                        cmd.Parameters.AddWithValue("@p_user_id", Globals.UserId);

                        // The affected row count is not checked, so an update that matches no row
                        // still returns true.
                        await cmd.ExecuteNonQueryAsync();

                        DebugHelper.EventLog("LAYANAN", "SUCCESS", isEdit ? $"[EDIT] Nama: '{namaLayanan}'" : $"[TAMBAH] Nama: '{namaLayanan}'");
                        return true;
                    }
                    catch (Exception ex)
                    {
                        DebugHelper.ErrorLog("LAYANAN", nameof(LayananController), MethodInfo.GetCurrentMethod()?.Name, ex);
                        // Unlike the delete methods, a failed save also shows an error message
                        // box.
                        _notifHelper.MsgBoxError("Gagal simpan data layanan.");
                        return false;
                    }
                    finally
                    {
                        form.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs synchronously and returns tasks that are already completed, so awaiting it does not
        /// free the UI thread.
        /// </summary>
        public Task<bool> HapusLayanan(int idLayanan, string namaLayanan, Form form)
        {
            try
            {
                // The form is disabled before the confirmation dialog. The finally block
                // re-enables it on every path, including a cancel.
                form.Enabled = false;

                // Only DialogResult.No cancels the delete. Any other result goes ahead with it.
                if (_notifHelper.MsgBoxQuestion($"Hapus data layanan '{namaLayanan}'?") == DialogResult.No)
                    return Task.FromResult(false);

                // A false result from ExecuteSqlString is turned into an exception so that it
                // reaches the same logging path and returns false.
                if (!_dbHelper.ExecuteSqlString($"DELETE FROM mslayanan WHERE layanan_id = {idLayanan}"))
                    throw new Exception("ExecuteSqlString(query) ERROR");

                DebugHelper.EventLog("LAYANAN", "SUCCESS", $"[HAPUS] ID: #{idLayanan}, Nama: '{namaLayanan}'");
                return Task.FromResult(true);
            }
            catch (Exception ex)
            {
                DebugHelper.ErrorLog("LAYANAN", nameof(LayananController), MethodInfo.GetCurrentMethod()?.Name, ex);
                return Task.FromResult(false);
            }
            finally
            {
                form.Enabled = true;
            }
        }

        /// <summary>
        /// Wraps the synchronous CheckDataExist in a completed task. The arguments name the column
        /// to select, the table, and the column to match against namaLayanan.
        /// </summary>
        private Task<bool> CekDataLayanan(string namaLayanan) =>
            Task.FromResult(_dbHelper.CheckDataExist("nama_layanan", "mslayanan", "nama_layanan", namaLayanan));
        #endregion

        #region GET - HASIL DOKUMEN 
        /// <summary>
        /// Works the same way as GetDataLayanan, but uses inline SQL and applies no user-group
        /// column rules.
        /// </summary>
        public async void GetDataHasilDokumen(GridGroupingControl dataGrid, Form form)
        {
            using (new WaitCursor(form, false))
            {
                DataTable dt = new DataTable();

                // Rows whose flg is 'D' are left out, a null ket is shown as '-', and rows are
                // sorted by name. The aliases become the grid column headers.
                using (MySqlConnection conn = GetDbConnection())
                using (MySqlCommand cmd = new MySqlCommand("SELECT nama_hasil as 'Hasil Dokumen', IFNULL(ket, '-') as 'Keterangan', flg, hasil_id FROM mshasil WHERE flg <> 'D' ORDER BY nama_hasil", conn)
                {
                    CommandType = CommandType.Text
                })
                {
                    try
                    {
                        conn.Open();
                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            dt.Load(reader);
                            BindData.DataSource = dt;
                            if (dt.Rows.Count > 0)
                            {
                                dataGrid.DataSource = BindData;
                                // With 5 rows the header reads "Data Hasil Dokumen [ Total: 5 ].
                                // Tarik judul kolom ke area ini untuk grup."
                                dataGrid.GridGroupDropArea.DragColumnHeaderText = string.Format("Data Hasil Dokumen [ Total: {0} ]. Tarik judul kolom ke area ini untuk grup.", dt.Rows.Count);
                                dataGrid.TableDescriptor.VisibleColumns.Remove("hasil_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("flg");

                                DataGridHelper.FormatTable(dataGrid);
                                IsDataExist = true;
                            }
                            else
                            {
                                IsDataExist = false;
                            }

                            dataGrid.Visible = dt.Rows.Count > 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugHelper.ErrorLog("HASIL DOKUMEN", nameof(LayananController), MethodInfo.GetCurrentMethod()?.Name, ex);
                    }
                }
            }
        }
        #endregion

        #region CRUD - HASIL DOKUMEN
        /// <summary>
        /// Only inserts, with no edit path. A name that already exists is rejected with a warning
        /// and false before any cursor change or form disabling.
        /// </summary>
        public async Task<bool> SimpanHasilDokumen(string namaHasil, string ket, Form form)
        {
            // The duplicate check uses its own call through DatabaseHelper, separate from the
            // insert connection opened below.
            if (await CekDataHasilDokumen(namaHasil))
            {
                _notifHelper.MsgBoxWarning("Nama hasil dokumen sudah ada.");
                return false;
            }

            using (new WaitCursor(form, false))
            {
                using (MySqlConnection conn = GetDbConnection())
                using (MySqlCommand cmd = new MySqlCommand("INSERT INTO mshasil (nama_hasil, ket, flg) VALUES (@p_nama, @p_ket, 'N')", conn)
                {
                    CommandType = CommandType.Text
                })
                {
                    try
                    {
                        form.Enabled = false;
                        conn.Open();
                    
                        cmd.Parameters.AddWithValue("@p_nama", namaHasil);
                        cmd.Parameters.AddWithValue("@p_ket", ket);

                        await cmd.ExecuteNonQueryAsync();

                        DebugHelper.EventLog("HASIL DOKUMEN", "SUCCESS", $"[TAMBAH] Nama: '{namaHasil}'");
                        return true;
                    }
                    catch (Exception ex)
                    {
                        DebugHelper.ErrorLog("HASIL DOKUMEN", nameof(LayananController), MethodInfo.GetCurrentMethod()?.Name, ex);
                        _notifHelper.MsgBoxError("Gagal simpan data hasil dokumen.");
                        return false;
                    }
                    finally
                    {
                        form.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same confirm, delete and log sequence as HapusLayanan, working on mshasil by
        /// hasil_id.
        /// </summary>
        public Task<bool> HapusHasilDokumen(int idHasil, string namaHasil, Form form)
        {
            try
            {
                form.Enabled = false;

                if (_notifHelper.MsgBoxQuestion($"Hapus data hasil dokumen '{namaHasil}'?") == DialogResult.No)
                    return Task.FromResult(false);

                if (!_dbHelper.ExecuteSqlString($"DELETE FROM mshasil WHERE hasil_id = {idHasil}"))
                    throw new Exception("ExecuteSqlString(query) ERROR");

                DebugHelper.EventLog("HASIL DOKUMEN", "SUCCESS", $"[HAPUS] ID: #{idHasil}, Nama: '{namaHasil}'");
                return Task.FromResult(true);
            }
            catch (Exception ex)
            {
                DebugHelper.ErrorLog("HASIL DOKUMEN", nameof(LayananController), MethodInfo.GetCurrentMethod()?.Name, ex);
                return Task.FromResult(false);
            }
            finally
            {
                form.Enabled = true;
            }
        }

        /// <summary>
        /// Checks whether any mshasil row already has this nama_hasil. SimpanHasilDokumen calls it
        /// to block duplicates.
        /// </summary>
        private Task<bool> CekDataHasilDokumen(string namaHasil) =>
            Task.FromResult(_dbHelper.CheckDataExist("nama_hasil", "mshasil", "nama_hasil", namaHasil));

        #endregion
    }
}
