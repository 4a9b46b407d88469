/*
 * Loads the employee list from the stored procedure sp_list_pegawai into a DataTable, publishes it
 * through BindData and binds it to a Syncfusion grouping grid that is shown only when rows came
 * back. The caller passes the grid and its form; the whole load runs inside a WaitCursor for that
 * form, and any database error is logged and shown as a message box.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.Interfaces;
using MySql.Data.MySqlClient;

namespace id.go.torlator.fenlerio.adminduk.Controllers
{
    /// <summary>
    /// Controller for the employee (pengguna/pegawai) list. Like PengajuanController, one instance
    /// holds a single BindData and IsDataExist that each load overwrites.
    /// </summary>
    class PenggunaController : DbConnection
    {
        /// <summary>
        /// Kept public so callers can set Filter on the loaded rows; its DataSource is replaced
        /// with the new DataTable on every load, even an empty one.
        /// </summary>
        public BindingSource BindData = new BindingSource();
        public bool IsDataExist;

        /// <summary>
        /// Loads every employee into the grid. async void, so the caller cannot await the data or
        /// the IsDataExist result.
        /// </summary>
        public async void GetDataPegawai(GridGroupingControl dataGrid, Form form)
        {
            // Everything, including the error message in the catch block, runs inside this using
            // block.
            using (new WaitCursor(form))
            {
                var dt = new DataTable();
                using (var conn = GetDbConnection())
                using (var cmd = new MySqlCommand("sp_list_pegawai", conn) { CommandType = CommandType.StoredProcedure })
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
                                dataGrid.GridGroupDropArea.DragColumnHeaderText = string.Format("Data Pegawai [ Total: {0} ]. Tarik judul kolom ke area ini untuk grup.", dt.Rows.Count);
                                // pegawai_id stays in the bound table, so its value is still there
                                // for code that reads it, but it never appears as a grid column.
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pegawai_id");
                                DataGridHelper.FormatTable(dataGrid, false);
                                IsDataExist = true;
                            }
                            else
                            {
                                IsDataExist = false;
                            }
                            // With zero rows the grid is hidden and keeps whatever DataSource it
                            // had before, because it is only reassigned when rows exist.
                            dataGrid.Visible = dt.Rows.Count > 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The final true makes ErrorLog also show a message box; on failure
                        // IsDataExist is left untouched and keeps its previous value.
                        DebugHelper.ErrorLog("PEGAWAI", nameof(PenggunaController), MethodBase.GetCurrentMethod()?.Name, ex, true);
                    }
                }
            }
        }
    }
}
