/*
 * Backs the request-processing screens of a WinForms client: each public method takes the target
 * control and form, runs one MySQL stored procedure or one REST helper call, and writes the result
 * straight into a ListView, GridGroupingControl or ComboBox. Grid loaders fill a DataTable, route
 * it through the shared BindData source and set IsDataExist, while list loaders rebuild icon lists
 * and set IsFilesExist, so those members hold the outcome of whichever loader finished last.
 * Download methods fetch bytes over REST, write them into a temporary folder, then either open the
 * file or copy it to a path the user picks in a save dialog. Action methods ask for confirmation,
 * disable the form while the work runs and show a warning when the server or database reports
 * failure. The database and download methods catch exceptions and pass them to DebugHelper, while
 * the REST-backed confirm-and-act methods have no catch of their own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.Interfaces;
using id.go.torlator.fenlerio.adminduk.RestApi;
using MySql.Data.MySqlClient;

namespace id.go.torlator.fenlerio.adminduk.Controllers
{
    /// <summary>
    /// Gets GetDbConnection from DbConnection; every database method here opens its own connection
    /// inside a using block, so no connection or command is kept between calls and each call's
    /// resources are released when it returns.
    /// </summary>
    class PengajuanController : DbConnection
    {
        /// <summary>
        /// Used in the shown code only by UploadHasil, for its duplicate check on proses_files
        /// before any upload is attempted.
        /// </summary>
        private readonly DatabaseHelper _dbHelper = new DatabaseHelper();
        private readonly NotifHelper _notifHelper = new NotifHelper();
        /// <summary>
        /// One BindingSource shared by every grid loader; each loader replaces its DataSource, so a
        /// second grid loaded through this controller rebinds the same source, and a grid bound
        /// earlier follows the newer table.
        /// </summary>
        public BindingSource BindData = new BindingSource();
        /// <summary>
        /// Set by the grid loaders once their stored procedure returns: true when the table has at
        /// least one row, false when it is empty. An exception before that point leaves the
        /// previous value in place.
        /// </summary>
        public bool IsDataExist;
        /// <summary>
        /// Set by the ListView loaders from reader.HasRows; like IsDataExist it is shared, so it
        /// describes only the most recent list loaded through this instance.
        /// </summary>
        public bool IsFilesExist;
        private readonly InfoRest _infoRest = new InfoRest();
        private readonly PengajuanRest _pengajuanRest = new PengajuanRest();

        /// <summary>
        /// Callers can assign this, but its value can be read only from inside this class.
        /// </summary>
        public string WorkFolder { private get; set; }

        /// <summary>
        /// Fills a ListView with the identity files of one applicant, synchronously on the calling
        /// thread, and shows the list only when the procedure returned rows.
        /// </summary>
        public void GetIdentitas(int idPemohon, ListView listView, Form form)
        {
            using (new WaitCursor(form))
            using (var conn = GetDbConnection())
            using (var cmd = new MySqlCommand("sp_list_identitas", conn) { CommandType = CommandType.StoredProcedure })
            {
                try
                {
                    // The connection must be open before ExecuteReader; parameters may be added
                    // before or after, as here.
                    conn.Open();
                    cmd.Parameters.AddWithValue("@p_user_id", idPemohon);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // The list is cleared and rebuilt only when rows exist. On an empty result
                        // the old items stay in the ListView, which is hidden after the loop instead.
                        if (reader.HasRows)
                        {
                            // Clearing happens only after rows are confirmed, so a failed or empty
                            // query never wipes the previous items.
                            listView.Items.Clear();
                            listView.View = View.LargeIcon;
                            // A new image list is built on every load; the ImageIndex values below
                            // (0 to 3) are positions in that list and must stay in step with its
                            // order.
                            listView.LargeImageList = new ImageHelper().ListViewIcon();
                            listView.Refresh();
                            while (reader.Read())
                            {
                                // Column 0 becomes the visible label and column 2 the Tag, which
                                // click handlers can read back as the file key; column 1 is not
                                // read here.
                                var item = new ListViewItem
                                {
                                    Text = reader.GetString(0),
                                    Tag = reader.GetString(2)
                                };

                                // Extension matching is case-insensitive through ToLower, so "PDF"
                                // and "pdf" both get index 0; an extension not listed keeps the
                                // default ImageIndex of -1 and the item shows no icon. A NULL in
                                // column 3 makes GetString throw, which ends the loop in the catch
                                // with the list partly filled.
                                switch (reader.GetString(3).ToLower())
                                {
                                    case "pdf":
                                        item.ImageIndex = 0;
                                        break;
                                    case "xls":
                                    case "xlsx":
                                        item.ImageIndex = 1;
                                        break;
                                    case "doc":
                                    case "docx":
                                        item.ImageIndex = 2;
                                        break;
                                    case "bmp":
                                    case "png":
                                    case "jpg":
                                    case "jpeg":
                                        item.ImageIndex = 3;
                                        break;
                                }

                                listView.Items.Add(item);
                            }
                        }
                        // HasRows still reports the original result after the loop, so this is
                        // true whenever at least one item was read.
                        IsFilesExist = reader.HasRows;
                        listView.Visible = IsFilesExist;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only logged; the ListView keeps whatever state it had
                    // reached when the error occurred.
                    DebugHelper.ErrorLog("IDENTITAS", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, false);
                }
            }
        }

        /// <summary>
        /// async void, so the caller resumes at the first await and cannot await completion or
        /// observe failures; all outcomes are reported through message boxes or the error log.
        /// </summary>
        public async void DownloadIdentitas(string tempFolder, int idPemohon, string fileName, Form form, bool openFile = true)
        {
            using (new WaitCursor(form))
            {
                try
                {
                    // Creates the temp folder on first use; CreateDirectory also builds any
                    // missing parent folders.
                    if (!Directory.Exists(tempFolder)) Directory.CreateDirectory(tempFolder);

                    // If fileName is an absolute path, Path.Combine returns it unchanged and
                    // tempFolder is ignored.
                    var destFn = Path.Combine(tempFolder, fileName);
                    // While this await is pending the form stays usable; the WaitCursor lives
                    // until the using block ends after the download and save steps.
                    var outFile = await _infoRest.DownloadIdentitas(idPemohon, fileName);
                    // A null from the REST helper is treated as a failed download; the return
                    // exits the using block, disposing the WaitCursor.
                    if (outFile == null)
                    {
                        _notifHelper.MsgBoxWarning("Gagal download foto identitas.");
                        return;
                    }

                    // BytesToFile reports failure as false rather than throwing in this flow, so
                    // the warning here covers a download that arrived but could not be written.
                    if (!new FileHelper().BytesToFile(outFile, destFn))
                    {
                        _notifHelper.MsgBoxWarning("Gagal buka foto identitas.");
                        return;
                    }

                    // openFile true opens the temp copy directly; false offers a save dialog and
                    // keeps the temp copy as the source of the copy.
                    if (openFile)
                    {
                        // Passes the saved path to Process.Start so the file is opened outside the
                        // application.
                        Process.Start(destFn);
                    }
                    else
                    {
                        // Path.GetExtension("ktp.jpg") gives ".jpg", so ext becomes "jpg"; a name
                        // with no extension gives an empty ext.
                        var ext = Path.GetExtension(destFn).Replace(".", "");
                        // With ext "jpg" the filter reads "JPG file|*.jpg", restricting the dialog
                        // to the downloaded file's type.
                        var saveFileDialog = new SaveFileDialog
                        {
                            Title = @"Simpan file lampiran",
                            Filter = ext.ToUpper() + @" file|*." + ext,
                            DefaultExt = ext,
                            AddExtension = true
                        };
                        // The copy overwrites an existing file at the chosen path; cancelling the
                        // dialog leaves only the temp copy.
                        if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.CheckPathExists) File.Copy(destFn, saveFileDialog.FileName, true);
                    }
                }
                catch (Exception ex)
                {
                    DebugHelper.ErrorLog("IDENTITAS", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, false);
                }
            }
        }

        /// <summary>
        /// Loads incoming requests into the grid asynchronously; because the method is async void,
        /// IsDataExist read right after calling it still holds the previous value until the query
        /// finishes.
        /// </summary>
        public async void GetDataPengajuanMasuk(GridGroupingControl dataGrid, Form form)
        {
            using (new WaitCursor(form))
            {
                // The table is created outside the using blocks but filled only inside the try, so
                // a failed query leaves it empty and unbound.
                var dt = new DataTable();
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand("sp_list_pengajuan_masuk", conn) { CommandType = CommandType.StoredProcedure })
                {
                    try
                    {
                        conn.Open();
                        // Awaiting here returns control to the WinForms message loop, and the
                        // continuation resumes on the UI thread so the grid can be touched
                        // afterwards.
                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            // DataTable.Load consumes the whole reader and builds columns from the
                            // result set, so column names here are the ones the stored procedure
                            // returns.
                            dt.Load(reader);
                            // BindData is repointed even for an empty result, so anything still
                            // bound to it sees an empty table although the grid itself is not
                            // rebound.
                            BindData.DataSource = dt;

                            // Columns are hidden and formatting is applied only when rows exist.
                            // An empty result never rebinds the grid; it is only hidden below.
                            if (dt.Rows.Count > 0)
                            {
                                // Only a non-empty table is bound; with zero rows the grid keeps
                                // its old binding and is hidden instead.
                                dataGrid.DataSource = BindData;
                                // With 12 rows the drop-area text reads "Data Pengajuan Masuk [
                                // Total: 12 ]. Tarik judul kolom ke area ini untuk grup."
                                dataGrid.GridGroupDropArea.DragColumnHeaderText = string.Format("Data Pengajuan Masuk [ Total: {0} ]. Tarik judul kolom ke area ini untuk grup.", dt.Rows.Count);
                                // Removing from VisibleColumns only hides these key and helper
                                // columns; they stay in the DataTable and the bound records.
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengajuan_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengguna_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("tgl_buat");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("jam_durasi");
                                // UserGrup is compared as the string "1"; that group loses the
                                // Durasi column and gets the plain table format, every other group
                                // gets the duration format.
                                if (Globals.UserGrup == "1")
                                {
                                    dataGrid.TableDescriptor.VisibleColumns.Remove("Durasi");
                                    DataGridHelper.FormatTable(dataGrid, false);
                                }
                                else
                                {
                                    DataGridHelper.FormatTableDurasi(dataGrid);
                                }
                                IsDataExist = true;
                            }
                            else
                            {
                                IsDataExist = false;
                            }

                            // The grid's visibility always mirrors whether the latest query
                            // returned rows.
                            dataGrid.Visible = dt.Rows.Count > 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                    }
                }
            }
        }

        /// <summary>
        /// Same list-building flow as GetIdentitas, for the attachments of one request, with a
        /// different column layout.
        /// </summary>
        public void GetLampiranPengajuan(int idPengajuan, ListView listView, Form form)
        {
            using (new WaitCursor(form))
            using (var conn = GetDbConnection())
            using (var cmd = new MySqlCommand("sp_list_pengajuan_files", conn) { CommandType = CommandType.StoredProcedure })
            {
                try
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@p_pengajuan_id", idPengajuan);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            listView.Items.Clear();
                            listView.View = View.LargeIcon;
                            listView.LargeImageList = new ImageHelper().ListViewIcon();
                            listView.Refresh();
                            while (reader.Read())
                            {
                                // Column 0 is shown with a leading "#", so a value of "5" displays
                                // as "#5"; column 1 is the Tag and column 2 the extension.
                                var item = new ListViewItem
                                {
                                    Text = $@"#{reader.GetString(0)}",
                                    Tag = reader.GetString(1)
                                };

                                // Same icon mapping as the identity list; an unlisted extension
                                // keeps ImageIndex -1.
                                switch (reader.GetString(2).ToLower())
                                {
                                    case "pdf":
                                        item.ImageIndex = 0;
                                        break;
                                    case "xls":
                                    case "xlsx":
                                        item.ImageIndex = 1;
                                        break;
                                    case "doc":
                                    case "docx":
                                        item.ImageIndex = 2;
                                        break;
                                    case "bmp":
                                    case "png":
                                    case "jpg":
                                    case "jpeg":
                                        item.ImageIndex = 3;
                                        break;
                                }

                                listView.Items.Add(item);
                            }
                        }
                        // False after an empty result also hides the ListView, while its old items
                        // remain in it.
                        IsFilesExist = reader.HasRows;
                        listView.Visible = IsFilesExist;
                    }
                }
                catch (Exception ex)
                {
                    DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, false);
                }
            }
        }

        /// <summary>
        /// Same download-then-open-or-save flow as DownloadIdentitas, fetching a request attachment
        /// by request id, applicant id and file name.
        /// </summary>
        public async void DownloadLampiranPengajuan(string tempFolder, int idPengajuan, int idPemohon, string fileName, Form form, bool openFile = true)
        {
            using (new WaitCursor(form))
            {
                try
                {
                    if (!Directory.Exists(tempFolder)) Directory.CreateDirectory(tempFolder);

                    var destFn = Path.Combine(tempFolder, fileName);
                    // A null result means the REST helper returned no content; the user sees a
                    // warning and nothing is written to disk.
                    var outFile = await _pengajuanRest.DownloadLampiranPengajuan(idPengajuan, idPemohon, fileName);
                    if (outFile == null)
                    {
                        _notifHelper.MsgBoxWarning("Gagal download file lampiran.");
                        return;
                    }

                    // Written into tempFolder under fileName, so a second download of the same
                    // name replaces the earlier temp copy.
                    if (!new FileHelper().BytesToFile(outFile, destFn))
                    {
                        _notifHelper.MsgBoxWarning("Gagal buka lampiran surat masuk.");
                        return;
                    }

                    if (openFile)
                    {
                        Process.Start(destFn);
                    }
                    else
                    {
                        var ext = Path.GetExtension(destFn).Replace(".", "");
                        var saveFileDialog = new SaveFileDialog
                        {
                            Title = @"Simpan file lampiran",
                            Filter = ext.ToUpper() + @" file|*." + ext,
                            DefaultExt = ext,
                            AddExtension = true
                        };
                        // Overwrite is enabled, so saving onto an existing file replaces it.
                        if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.CheckPathExists) File.Copy(destFn, saveFileDialog.FileName, true);
                    }
                }
                catch (Exception ex)
                {
                    DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, false);
                }
            }
        }

        /// <summary>
        /// Loads the result-type choices into a ComboBox from sp_list_combobox; jenisData selects
        /// which list the procedure returns and defaults to "3". Returns a Task so callers can
        /// await the filled combo.
        /// </summary>
        public async Task FillComboHasil(ComboBox comboBox, Form form, string jenisData = "3")
        {
            // Existing items are detached before reloading; IntegralHeight is turned off during
            // the reload and back on only after new data is bound.
            if (comboBox.Items.Count > 0)
            {
                comboBox.DataSource = null;
                comboBox.IntegralHeight = false;
            }

            using (new WaitCursor(form))
            using (var conn = GetDbConnection())
            using (var cmd = new MySqlCommand("sp_list_combobox", conn) { CommandType = CommandType.StoredProcedure })
            {
                try
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@p_jenis_data", jenisData);
                    // The data id is always sent as "0" from this method.
                    cmd.Parameters.AddWithValue("@p_data_id", "0");
                    using (var reader = await cmd.ExecuteReaderAsync())
                    {
                        // With no rows the method returns early, leaving the combo cleared if it
                        // had items before, and with no selection set.
                        if (!reader.HasRows) return;

                        var dsCombo = new List<ComboBoxHelper>();
                        while (await reader.ReadAsync())
                        {
                            // Values are read with ToString, so a DBNull column becomes an empty
                            // string rather than throwing.
                            dsCombo.Add(new ComboBoxHelper(reader[0].ToString(), reader[1].ToString()));
                        }

                        // DataSource is set first and the member names after it, so the combo
                        // binds the list and then uses the Description and Value properties of
                        // each item.
                        comboBox.DataSource = dsCombo;
                        comboBox.DisplayMember = "Description";
                        comboBox.ValueMember = "Value";
                        comboBox.IntegralHeight = true;
                        // No item is preselected; the user must choose explicitly, and
                        // SelectedValue stays null until then.
                        comboBox.SelectedIndex = -1;
                    }
                }
                catch (Exception ex)
                {
                    DebugHelper.ErrorLog("FILL COMBO PEGAWAI", nameof(PenggunaController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                }
            }
        }

        /// <summary>
        /// Accepts a request after a Yes/No prompt; a No returns false without touching the form.
        /// </summary>
        public async Task<bool> ProsesTerima(int idPengajuan, string namaPengajuan, string pesan, Form form)
        {
            if (_notifHelper.MsgBoxQuestion("Terima pengajuan ini?") != DialogResult.Yes) return false;

            form.Enabled = false;
            // true is passed to ProsesPengajuan to mark acceptance; a successful call returns with
            // the form still disabled, and only the failure path below re-enables it.
            if (await _pengajuanRest.ProsesPengajuan(true, idPengajuan, namaPengajuan, pesan)) return true;

            _notifHelper.MsgBoxWarning("Gagal terima pengajuan.");
            // Re-enabled so the user can retry after the warning.
            form.Enabled = true;
            return false;
        }

        /// <summary>
        /// Mirror of ProsesTerima that passes false to ProsesPengajuan to reject; on success it
        /// also returns with the form disabled.
        /// </summary>
        public async Task<bool> ProsesTolak(int idPengajuan, string namaPengajuan, string pesan, Form form)
        {
            if (_notifHelper.MsgBoxQuestion("Tolak pengajuan ini?") != DialogResult.Yes) return false;

            form.Enabled = false;
            if (await _pengajuanRest.ProsesPengajuan(false, idPengajuan, namaPengajuan, pesan)) return true;

            _notifHelper.MsgBoxWarning("Gagal tolak pengajuan.");
            form.Enabled = true;
            return false;
        }

        /// <summary>
        /// Sends a request back for reprocessing directly through the database, synchronously; it
        /// returns a completed Task so callers can await it like the REST-based actions.
        /// </summary>
        public Task<bool> ProsesKembali(int idPengajuan, int idProses, string namaPengajuan, string namaPemohon, string pesan, Form form)
        {
            // A No answer returns a finished false task and leaves the form enabled.
            if (_notifHelper.MsgBoxQuestion("Proses kembali pengajuan ini?") != DialogResult.Yes) return Task.FromResult(false);

            // Disabled before the using blocks so the form is locked while the connection opens;
            // the finally below restores it on every path after this point.
            form.Enabled = false;

            using (new WaitCursor(form))
            using (var conn = GetDbConnection())
            using (var cmd = new MySqlCommand("sp_proses_kembali", conn) { CommandType = CommandType.StoredProcedure })
            {
                try
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@p_pengajuan_id", idPengajuan);
                    cmd.Parameters.AddWithValue("@p_proses_id", idProses);
                    // The procedure's effect is not inspected; any statement that does not throw
                    // counts as success.
                    cmd.ExecuteNonQuery();

                    // Logged only after the update succeeded; the entry records request id, name,
                    // applicant and reason, e.g. "ID: #42, Nama: 'X' a/n Y, Alasan: Z".
                    DebugHelper.EventLog("RE-PROSES", "SUCCESS", $@"[PENGAJUAN] ID: #{idPengajuan}, Nama: '{namaPengajuan}' a/n {namaPemohon}, Alasan: {pesan}");

                    // The finally runs before this value reaches the caller, so the form is
                    // enabled again whether the call succeeds or fails.
                    return Task.FromResult(true);
                }
                catch (Exception ex)
                {
                    DebugHelper.ErrorLog("RE-PROSES", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                    return Task.FromResult(false);
                }
                finally
                {
                    form.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Loads the requests being processed by the current user (Globals.UserId) into the grid;
        /// same bind, hide and format pattern as GetDataPengajuanMasuk.
        /// </summary>
        public async void GetDataProsesPengajuan(GridGroupingControl dataGrid, Form form)
        {
            using (new WaitCursor(form))
            {
                var dt = new DataTable();
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand("sp_list_proses_pengajuan", conn) { CommandType = CommandType.StoredProcedure })
                {
                    try
                    {
                        conn.Open();
                        // Globals.UserId must be set before this call; its current value is read
                        // each time the method runs.
                        cmd.Parameters.AddWithValue("@p_user_id", Globals.UserId);
                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            dt.Load(reader);
                            BindData.DataSource = dt;

                            if (dt.Rows.Count > 0)
                            {
                                dataGrid.DataSource = BindData;
                                dataGrid.GridGroupDropArea.DragColumnHeaderText = string.Format("Data Proses Pengajuan [ Total: {0} ]. Tarik judul kolom ke area ini untuk grup.", dt.Rows.Count);
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengajuan_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengguna_id");
                                // proses_id and ket_pengajuan are hidden from view but stay in the
                                // bound rows for later lookups.
                                dataGrid.TableDescriptor.VisibleColumns.Remove("proses_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("ket_pengajuan");
                                DataGridHelper.FormatTable(dataGrid, false);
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
                        DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the result files of one process into a grid; unlike the request lists it does not
        /// update the drop-area caption.
        /// </summary>
        public async void GetDataFileHasil(int idProses, GridGroupingControl dataGrid, Form form)
        {
            using (new WaitCursor(form))
            {
                var dt = new DataTable();
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand("sp_list_proses_files", conn) { CommandType = CommandType.StoredProcedure })
                {
                    try
                    {
                        conn.Open();
                        cmd.Parameters.AddWithValue("@p_proses_id", idProses);
                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            dt.Load(reader);
                            BindData.DataSource = dt;

                            if (dt.Rows.Count > 0)
                            {
                                dataGrid.DataSource = BindData;
                                // File id, name and extension are hidden but kept in the rows, so
                                // a selected record still carries what a download or delete needs.
                                dataGrid.TableDescriptor.VisibleColumns.Remove("file_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("file_name");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("file_ext");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengajuan_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengguna_id");
                                DataGridHelper.FormatTable(dataGrid, false);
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
                        DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                    }
                }
            }
        }

        /// <summary>
        /// Uploads a result file for a process after checking that no file of the same result type
        /// exists for it; returns false on a duplicate, a failed upload or an exception.
        /// </summary>
        public async Task<bool> UploadHasil(int idPemohon, int idPengajuan, int idProses, int idHasil, string namaFile, Form form)
        {
            try
            {
                // Disabled inside the try so the finally re-enables the form on every exit,
                // including the duplicate early return.
                form.Enabled = false;

                // The ids are formatted straight into the SQL text; for idProses 7 and idHasil 2
                // it becomes "SELECT file_id FROM proses_files WHERE proses_id = 7 AND hasil_id =
                // 2". A hit means that result type is already attached.
                if (_dbHelper.CheckDataExistSql($"SELECT file_id FROM proses_files WHERE proses_id = {idProses} AND hasil_id = {idHasil}"))
                {
                    _notifHelper.MsgBoxWarning("Jenis hasil proses sudah ada.");
                    return false;
                }

                // The upload itself is delegated to the REST helper with all identifying ids and
                // the file name.
                if (await _pengajuanRest.UploadHasil(idPemohon, idPengajuan, idProses, idHasil, namaFile)) return true;

                _notifHelper.MsgBoxWarning("Gagal upload file hasil proses pengajuan.");
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions here go only to the console; the user sees no message and the caller
                // gets false.
                Console.WriteLine(ex);
                return false;
            }
            finally
            {
                // Runs after every return above, so the form is never left disabled by this method
                // once the try is entered.
                form.Enabled = true;
            }
        }

        /// <summary>
        /// Deletes one result file through the REST helper after a confirmation; a No answer
        /// returns false with no server call.
        /// </summary>
        public async Task<bool> HapusHasil(int idPengguna, int idPengajuan, int idFile, string namaFile, Form form)
        {
            if (_notifHelper.MsgBoxQuestion("Hapus file hasil proses pengajuan ini?") != DialogResult.Yes) return false;

            form.Enabled = false;
            var result = await _pengajuanRest.HapusHasil(idPengguna, idPengajuan, idFile, namaFile);
            // The form is re-enabled as soon as the call returns, before the result is checked, so
            // the warning below appears over an enabled form.
            form.Enabled = true;

            if (result) return true;

            _notifHelper.MsgBoxWarning("Gagal hapus file hasil proses pengajuan");
            return false;
        }

        /// <summary>
        /// Same download-then-open-or-save flow as the attachment download, for a result file;
        /// unlike the other download methods it also disables the form while working.
        /// </summary>
        public async void DownloadHasil(string tempFolder, int idPengajuan, int idPemohon, string fileName, Form form, bool openFile = true)
        {
            using (new WaitCursor(form))
            {
                try
                {
                    // Disabled inside the try so the finally restores it after the early returns,
                    // the save dialog and any exception.
                    form.Enabled = false;

                    if (!Directory.Exists(tempFolder)) Directory.CreateDirectory(tempFolder);

                    var destFn = Path.Combine(tempFolder, fileName);
                    // The result file is requested by request id and applicant id; a null response
                    // is reported as a failed download.
                    var outFile = await _pengajuanRest.DownloadHasil(idPengajuan, idPemohon, fileName);
                    if (outFile == null)
                    {
                        _notifHelper.MsgBoxWarning("Gagal download file lampiran.");
                        return;
                    }

                    if (!new FileHelper().BytesToFile(outFile, destFn))
                    {
                        _notifHelper.MsgBoxWarning("Gagal buka lampiran surat masuk.");
                        return;
                    }

                    if (openFile)
                    {
                        Process.Start(destFn);
                    }
                    else
                    {
                        var ext = Path.GetExtension(destFn).Replace(".", "");
                        var saveFileDialog = new SaveFileDialog
                        {
                            Title = @"Simpan file lampiran",
                            Filter = ext.ToUpper() + @" file|*." + ext,
                            DefaultExt = ext,
                            AddExtension = true
                        };
                        // The dialog runs while the form is still disabled; Enabled is restored
                        // only when this method's finally runs.
                        if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.CheckPathExists) File.Copy(destFn, saveFileDialog.FileName, true);
                    }
                }
                catch (Exception ex)
                {
                    DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, false);
                }
                finally
                {
                    form.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Marks a process as finished through the REST helper after a confirmation prompt; returns
        /// the helper's result and warns on false.
        /// </summary>
        public async Task<bool> SelesaiProses(int idProses, string namaLayanan, Form form)
        {
            if (_notifHelper.MsgBoxQuestion("Selesaikan proses pengajuan ini?") != DialogResult.Yes) return false;

            form.Enabled = false;
            var result = await _pengajuanRest.SelesaiProses(idProses, namaLayanan);
            // Restored straight after the await, whatever the outcome.
            form.Enabled = true;

            if (result) return true;

            _notifHelper.MsgBoxWarning("Gagal selesaikan proses pengajuan.");
            return false;
        }

        /// <summary>
        /// Loads the current operator's processing history for one month and year into the grid;
        /// isShort hides identity and contact columns for a compact view.
        /// </summary>
        public async void GetDataRiwayatProsesOperator(string jenisData, int bulan, int tahun, bool isShort, GridGroupingControl dataGrid, Form form)
        {
            using (new WaitCursor(form))
            {
                var dt = new DataTable();
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand("sp_list_riwayat_proses_opr", conn) { CommandType = CommandType.StoredProcedure })
                {
                    try
                    {
                        conn.Open();
                        // jenisData, the current user, month and year are all passed through to
                        // the procedure; bulan and tahun are sent as given, without range checks
                        // here.
                        cmd.Parameters.AddWithValue("@p_jenis_data", jenisData);
                        cmd.Parameters.AddWithValue("@p_user_id", Globals.UserId);
                        cmd.Parameters.AddWithValue("@p_bulan", bulan);
                        cmd.Parameters.AddWithValue("@p_tahun", tahun);
                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            dt.Load(reader);
                            BindData.DataSource = dt;

                            if (dt.Rows.Count > 0)
                            {
                                dataGrid.DataSource = BindData;
                                dataGrid.GridGroupDropArea.DragColumnHeaderText = string.Format("Data Riwayat Proses Pengajuan [ Total: {0} ]. Tarik judul kolom ke area ini untuk grup.", dt.Rows.Count);
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengajuan_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengguna_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("proses_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("ket_pengajuan");
                                // In short mode N.I.K, No. Telp and Keterangan are hidden; Remove
                                // on a column name not in the result is harmless, so the procedure
                                // may omit them.
                                if (isShort)
                                {
                                    dataGrid.TableDescriptor.VisibleColumns.Remove("N.I.K");
                                    dataGrid.TableDescriptor.VisibleColumns.Remove("No. Telp");
                                    dataGrid.TableDescriptor.VisibleColumns.Remove("Keterangan");
                                }
                                // The history grids use FormatRiwayatTable rather than
                                // FormatTable, with true as its second argument.
                                DataGridHelper.FormatRiwayatTable(dataGrid, true);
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
                        DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                    }
                }
            }
        }

        /// <summary>
        /// Admin variant of the history loader: same month and year filter and column handling, but
        /// without a user filter and without hiding ket_pengajuan.
        /// </summary>
        public async void GetDataRiwayatProsesAdmin(string jenisData, int bulan, int tahun, bool isShort, GridGroupingControl dataGrid, Form form)
        {
            using (new WaitCursor(form))
            {
                var dt = new DataTable();
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand("sp_list_riwayat_proses_adm", conn) { CommandType = CommandType.StoredProcedure })
                {
                    try
                    {
                        conn.Open();
                        // No user id is sent, so the procedure's result is not tied to
                        // Globals.UserId.
                        cmd.Parameters.AddWithValue("@p_jenis_data", jenisData);
                        cmd.Parameters.AddWithValue("@p_bulan", bulan);
                        cmd.Parameters.AddWithValue("@p_tahun", tahun);
                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            dt.Load(reader);
                            BindData.DataSource = dt;

                            if (dt.Rows.Count > 0)
                            {
                                dataGrid.DataSource = BindData;
                                dataGrid.GridGroupDropArea.DragColumnHeaderText = string.Format("Data Riwayat Proses Pengajuan [ Total: {0} ]. Tarik judul kolom ke area ini untuk grup.", dt.Rows.Count);
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengajuan_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengguna_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("proses_id");
                                if (isShort)
                                {
                                    dataGrid.TableDescriptor.VisibleColumns.Remove("N.I.K");
                                    dataGrid.TableDescriptor.VisibleColumns.Remove("No. Telp");
                                    dataGrid.TableDescriptor.VisibleColumns.Remove("Keterangan");
                                }
                                DataGridHelper.FormatRiwayatTable(dataGrid, true);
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
                        DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the SiPDKT requests visible to the current user into the grid, using the common
        /// bind, hide and format steps.
        /// </summary>
        public async void GetDataSiPdktMasuk(GridGroupingControl dataGrid, Form form)
        {
            using (new WaitCursor(form))
            {
                var dt = new DataTable();
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand("sp_list_pengajuan_sipkdt", conn) { CommandType = CommandType.StoredProcedure })
                {
                    try
                    {
                        conn.Open();
                        cmd.Parameters.AddWithValue("@p_user_id", Globals.UserId);
                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            dt.Load(reader);
                            BindData.DataSource = dt;

                            if (dt.Rows.Count > 0)
                            {
                                dataGrid.DataSource = BindData;
                                dataGrid.GridGroupDropArea.DragColumnHeaderText = string.Format("Data Kolaborasi SiPDKT [ Total: {0} ]. Tarik judul kolom ke area ini untuk grup.", dt.Rows.Count);
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengajuan_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengguna_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("proses_id");
                                // flg_capil is hidden along with the key columns but stays in each
                                // row.
                                dataGrid.TableDescriptor.VisibleColumns.Remove("flg_capil");
                                DataGridHelper.FormatTable(dataGrid, false);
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
                        DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the SiPDKT response history without any parameter, so the list does not depend on
        /// the logged-in user.
        /// </summary>
        public async void GetDataRiwayatSiPdkt(GridGroupingControl dataGrid, Form form)
        {
            using (new WaitCursor(form))
            {
                var dt = new DataTable();
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand("sp_list_riwayat_sipdkt", conn) { CommandType = CommandType.StoredProcedure })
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
                                dataGrid.GridGroupDropArea.DragColumnHeaderText = string.Format("Data Riwayat Respon SiPDKT [ Total: {0} ]. Tarik judul kolom ke area ini untuk grup.", dt.Rows.Count);
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengajuan_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengguna_id");
                                // Both flg and flg_capil are hidden; their values remain available
                                // on the bound records.
                                dataGrid.TableDescriptor.VisibleColumns.Remove("flg");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("proses_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("flg_capil");
                                DataGridHelper.FormatTable(dataGrid, false);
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
                        DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                    }
                }
            }
        }

        /// <summary>
        /// Operator variant of the SiPDKT history that limits the procedure by Globals.UserId; it
        /// shares caption and hidden columns with GetDataRiwayatSiPdkt.
        /// </summary>
        public async void GetDataRiwayatSiPdktOpr(GridGroupingControl dataGrid, Form form)
        {
            using (new WaitCursor(form))
            {
                var dt = new DataTable();
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand("sp_list_riwayat_sipdkt_opr", conn) { CommandType = CommandType.StoredProcedure })
                {
                    try
                    {
                        conn.Open();
                        cmd.Parameters.AddWithValue("@p_user_id", Globals.UserId);
                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            dt.Load(reader);
                            BindData.DataSource = dt;

                            if (dt.Rows.Count > 0)
                            {
                                dataGrid.DataSource = BindData;
                                dataGrid.GridGroupDropArea.DragColumnHeaderText = string.Format("Data Riwayat Respon SiPDKT [ Total: {0} ]. Tarik judul kolom ke area ini untuk grup.", dt.Rows.Count);
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengajuan_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengguna_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("flg");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("proses_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("flg_capil");
                                DataGridHelper.FormatTable(dataGrid, false);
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
                        DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the attachments of a SiPDKT request in a ListView with the same icon rules as the
        /// other list loaders.
        /// </summary>
        public void GetLampiranSipdkt(int idLampiran, ListView listView, Form form)
        {
            using (new WaitCursor(form))
            using (var conn = GetDbConnection())
            using (var cmd = new MySqlCommand("sp_list_sipdkt_files", conn) { CommandType = CommandType.StoredProcedure })
            {
                try
                {
                    conn.Open();
                    // idLampiran is sent as the @p_pengajuan_id parameter of sp_list_sipdkt_files.
                    cmd.Parameters.AddWithValue("@p_pengajuan_id", idLampiran);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            listView.Items.Clear();
                            listView.View = View.LargeIcon;
                            listView.LargeImageList = new ImageHelper().ListViewIcon();
                            listView.Refresh();
                            while (reader.Read())
                            {
                                // As with request attachments, column 0 gets a "#" prefix for
                                // display and column 1 goes into Tag.
                                var item = new ListViewItem
                                {
                                    Text = $@"#{reader.GetString(0)}",
                                    Tag = reader.GetString(1)
                                };

                                switch (reader.GetString(2).ToLower())
                                {
                                    case "pdf":
                                        item.ImageIndex = 0;
                                        break;
                                    case "xls":
                                    case "xlsx":
                                        item.ImageIndex = 1;
                                        break;
                                    case "doc":
                                    case "docx":
                                        item.ImageIndex = 2;
                                        break;
                                    case "bmp":
                                    case "png":
                                    case "jpg":
                                    case "jpeg":
                                        item.ImageIndex = 3;
                                        break;
                                }

                                listView.Items.Add(item);
                            }
                        }
                        IsFilesExist = reader.HasRows;
                        listView.Visible = IsFilesExist;
                    }
                }
                catch (Exception ex)
                {
                    DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, false);
                }
            }
        }

        /// <summary>
        /// Lists the process files of a SiPDKT request; only the label and icon are set, with the
        /// extension read from column 3.
        /// </summary>
        public void GetProsesSipdkt(int idPengajuan, ListView listView, Form form)
        {
            using (new WaitCursor(form))
            using (var conn = GetDbConnection())
            using (var cmd = new MySqlCommand("sp_list_proses_sipdkt_files", conn) { CommandType = CommandType.StoredProcedure })
            {
                try
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@p_pengajuan_id", idPengajuan);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            listView.Items.Clear();
                            listView.View = View.LargeIcon;
                            listView.LargeImageList = new ImageHelper().ListViewIcon();
                            listView.Refresh();
                            while (reader.Read())
                            {
                                // No Tag is assigned here, so handlers reading item.Tag for these
                                // entries get null.
                                var item = new ListViewItem
                                {
                                    Text = reader.GetString(0)
                                };

                                switch (reader.GetString(3).ToLower())
                                {
                                    case "pdf":
                                        item.ImageIndex = 0;
                                        break;
                                    case "xls":
                                    case "xlsx":
                                        item.ImageIndex = 1;
                                        break;
                                    case "doc":
                                    case "docx":
                                        item.ImageIndex = 2;
                                        break;
                                    case "bmp":
                                    case "png":
                                    case "jpg":
                                    case "jpeg":
                                        item.ImageIndex = 3;
                                        break;
                                }

                                listView.Items.Add(item);
                            }
                        }
                        IsFilesExist = reader.HasRows;
                        listView.Visible = IsFilesExist;
                    }
                }
                catch (Exception ex)
                {
                    DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, false);
                }
            }
        }

        /// <summary>
        /// Uploads a SiPDKT result file with no confirmation prompt and no duplicate check, unlike
        /// UploadHasil; the form is disabled only for the REST call.
        /// </summary>
        public async Task<bool> UploadHasilSipdkt(int idPemohon, int idPengajuan, int idProses, int idHasil, string namaFile, Form form)
        {
            form.Enabled = false;
            var result = await _pengajuanRest.UploadHasilSipdkt(idPemohon, idPengajuan, idProses, idHasil, namaFile);
            // Re-enabled before the result is inspected; the warning below shows over an enabled
            // form.
            form.Enabled = true;

            if (result) return true;

            _notifHelper.MsgBoxWarning("Gagal upload file hasil proses SiPDKT.");
            return false;
        }

        /// <summary>
        /// Loads the result files of a SiPDKT process into a grid, hiding the same file and key
        /// columns as GetDataFileHasil so both grids expose the same visible layout.
        /// </summary>
        public async void GetDataFileHasilSipdkt(int idProses, GridGroupingControl dataGrid, Form form)
        {
            using (new WaitCursor(form))
            {
                var dt = new DataTable();
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand("sp_list_proses_files_sipdkt", conn) { CommandType = CommandType.StoredProcedure })
                {
                    try
                    {
                        conn.Open();
                        cmd.Parameters.AddWithValue("@p_proses_id", idProses);
                        using (var reader = await cmd.ExecuteReaderAsync())
                        {
                            dt.Load(reader);
                            BindData.DataSource = dt;

                            if (dt.Rows.Count > 0)
                            {
                                dataGrid.DataSource = BindData;
                                dataGrid.TableDescriptor.VisibleColumns.Remove("file_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("file_name");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("file_ext");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengajuan_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengguna_id");
                                DataGridHelper.FormatTable(dataGrid, false);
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
                        DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a SiPDKT result file after confirmation, following the same disable, call,
        /// re-enable and warn pattern as HapusHasil.
        /// </summary>
        public async Task<bool> HapusHasilSipdkt(int idPengguna, int idPengajuan, int idFile, string namaFile, Form form)
        {
            if (_notifHelper.MsgBoxQuestion("Hapus file hasil proses pengajuan ini?") != DialogResult.Yes) return false;

            form.Enabled = false;
            var result = await _pengajuanRest.HapusHasilSipdkt(idPengguna, idPengajuan, idFile, namaFile);
            form.Enabled = true;

            if (result) return true;

            _notifHelper.MsgBoxWarning("Gagal hapus file hasil proses SiPDKT.");
            return false;
        }

        /// <summary>
        /// Same download-then-open-or-save flow as the other downloads, fetching a SiPDKT
        /// attachment through the REST helper.
        /// </summary>
        public async void DownloadLampiranSipdkt(string tempFolder, int idPengajuan, int idPemohon, string fileName, Form form, bool openFile = true)
        {
            using (new WaitCursor(form))
            {
                try
                {
                    if (!Directory.Exists(tempFolder)) Directory.CreateDirectory(tempFolder);

                    var destFn = Path.Combine(tempFolder, fileName);
                    // Only the REST method differs from DownloadLampiranPengajuan; temp path, null
                    // handling and save dialog are the same.
                    var outFile = await _pengajuanRest.DownloadLampiranSipdkt(idPengajuan, idPemohon, fileName);
                    if (outFile == null)
                    {
                        _notifHelper.MsgBoxWarning("Gagal download file lampiran.");
                        return;
                    }

                    if (!new FileHelper().BytesToFile(outFile, destFn))
                    {
                        _notifHelper.MsgBoxWarning("Gagal buka lampiran surat masuk.");
                        return;
                    }

                    if (openFile)
                    {
                        Process.Start(destFn);
                    }
                    else
                    {
                        var ext = Path.GetExtension(destFn).Replace(".", "");
                        var saveFileDialog = new SaveFileDialog
                        {
                            Title = @"Simpan file lampiran",
                            Filter = ext.ToUpper() + @" file|*." + ext,
                            DefaultExt = ext,
                            AddExtension = true
                        };
                        if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.CheckPathExists) File.Copy(destFn, saveFileDialog.FileName, true);
                    }
                }
                catch (Exception ex)
                {
                    DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, false);
                }
            }
        }

        /// <summary>
        /// Download flow for SiPDKT process files, identical to DownloadLampiranSipdkt apart from
        /// the REST method it calls.
        /// </summary>
        public async void DownloadProsesSipdkt(string tempFolder, int idPengajuan, int idPemohon, string fileName, Form form, bool openFile = true)
        {
            using (new WaitCursor(form))
            {
                try
                {
                    if (!Directory.Exists(tempFolder)) Directory.CreateDirectory(tempFolder);

                    var destFn = Path.Combine(tempFolder, fileName);
                    // A null result is reported with the same attachment warning text used by the
                    // other download methods.
                    var outFile = await _pengajuanRest.DownloadProsesSipdkt(idPengajuan, idPemohon, fileName);
                    if (outFile == null)
                    {
                        _notifHelper.MsgBoxWarning("Gagal download file lampiran.");
                        return;
                    }

                    if (!new FileHelper().BytesToFile(outFile, destFn))
                    {
                        _notifHelper.MsgBoxWarning("Gagal buka lampiran surat masuk.");
                        return;
                    }

                    if (openFile)
                    {
                        Process.Start(destFn);
                    }
                    else
                    {
                        var ext = Path.GetExtension(destFn).Replace(".", "");
                        var saveFileDialog = new SaveFileDialog
                        {
                            Title = @"Simpan file lampiran",
                            Filter = ext.ToUpper() + @" file|*." + ext,
                            DefaultExt = ext,
                            AddExtension = true
                        };
                        if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.CheckPathExists) File.Copy(destFn, saveFileDialog.FileName, true);
                    }
                }
                catch (Exception ex)
                {
                    DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanController), MethodBase.GetCurrentMethod()?.Name, ex, false);
                }
            }
        }

        /// <summary>
        /// Records through sp_update_read_sipdkt that the current user has handled a SiPDKT
        /// request; it takes no form, shows no wait cursor and runs synchronously.
        /// </summary>
        public void UpdateStatusSipdkt(int idPengajuan, string namaPengajuan)
        {
            using (var conn = GetDbConnection())
            using (var cmd = new MySqlCommand("sp_update_read_sipdkt", conn) { CommandType = CommandType.StoredProcedure })
            {
                try
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@p_pengajuan_id", idPengajuan);
                    // Both the request id and Globals.UserId go to the procedure, so the update is
                    // tied to the logged-in user.
                    cmd.Parameters.AddWithValue("@p_user_id", Globals.UserId);
                    cmd.ExecuteNonQuery();

                    // The event log entry is written only after the procedure ran without error
                    // and includes the user's full name.
                    DebugHelper.EventLog("SIPDKT", "SUCCESS", $@"[PROSES] ID: #{idPengajuan}, Nama: '{namaPengajuan}', User: '{Globals.UserNamaLengkap}'");
                }
                catch (Exception ex)
                {
                    // The method name is passed as a literal here instead of through reflection,
                    // so renaming the method does not change the logged name.
                    DebugHelper.ErrorLog("SIPDKT", nameof(PengajuanController), "UpdateStatusSipdkt", ex, true);
                }
            }
        }

        /// <summary>
        /// Finishes a SiPDKT process synchronously after a confirmation prompt; returns true once
        /// the procedure ran without an exception.
        /// </summary>
        public bool SelesaiProsesSipdkt(int idPengajuan, string namaLayanan, Form form)
        {
            if (_notifHelper.MsgBoxQuestion("Selesaikan proses SiPDKT ini?") != DialogResult.Yes) return false;

            using (var conn = GetDbConnection())
            using (var cmd = new MySqlCommand("sp_proses_selesai_sipdkt", conn) { CommandType = CommandType.StoredProcedure })
            {
                try
                {
                    // Set inside the try so the finally also covers the connection opening and any
                    // failure.
                    form.Enabled = false;

                    conn.Open();
                    cmd.Parameters.AddWithValue("@p_pengajuan_id", idPengajuan);
                    // As in ProsesKembali, the affected row count is not checked; only an
                    // exception counts as failure.
                    cmd.ExecuteNonQuery();

                    DebugHelper.EventLog("SIPDKT", "SUCCESS", $@"[PROSES] ID: #{idPengajuan}, Nama: '{namaLayanan}', User: '{Globals.UserNamaLengkap}'");
                    return true;
                }
                catch (Exception ex)
                {
                    DebugHelper.ErrorLog("SIPDKT", nameof(PengajuanController), "SelesaiProsesSipdkt", ex, true);
                    return false;
                }
                finally
                {
                    // Runs on both the success and failure returns, so the form is enabled again
                    // before the caller sees the result.
                    form.Enabled = true;
                }
            }
        }
    }
}
