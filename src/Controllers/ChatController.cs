/*
 * Drives the admin chat screens. GetPesan fetches a room's messages as JSON from the REST client
 * and redraws a Telerik chat control. KirimChat posts a message and warns on failure.
 * GetDataChatPengajuan loads pending chat submissions from a stored procedure into a Syncfusion
 * grid. Each shows a wait cursor on the given form while it runs. GetPesan remembers the last row
 * count in _chatCount to skip needless redraws, while GetDataChatPengajuan exposes its table
 * through BindData and reports through IsDataExist whether rows came back.
 */
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.Interfaces;
using id.go.torlator.fenlerio.adminduk.RestApi;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Telerik.WinControls.UI;

namespace id.go.torlator.fenlerio.adminduk.Controllers
{
    class ChatController : DbConnection
    {
        private readonly ChatRest _rest = new ChatRest();
        private readonly NotifHelper _notifHelper = new NotifHelper();
        /// <summary>
        /// Set only by GetDataChatPengajuan; it keeps its previous value when that method fails.
        /// </summary>
        public bool IsDataExist = false;
        public BindingSource BindData = new BindingSource();
        /// <summary>
        /// Starts at 0, so if the very first response has zero rows, the count check below returns
        /// before anything is drawn.
        /// </summary>
        private int _chatCount;

        /// <summary>
        /// Tampilkan pesan antara admin dan pemohon
        /// </summary>
        public async Task GetPesan(int idRoom, RadChat chatUi, Author author, Image avatarPemohon, Form form)
        {
            using (new WaitCursor(form))
            {
                try
                {
                    var json = await _rest.GetPesan(idRoom);
                    // A null response ends quietly; the finally block still makes the chat control
                    // visible.
                    if (json == null)
                        return;
                    var dt = JsonConvert.DeserializeObject<DataTable>(json);

                    // Only the row count is compared: a response with the same number of rows as
                    // last time is not redrawn, even if its contents differ.
                    if (_chatCount == dt.Rows.Count) return;
                    _chatCount = dt.Rows.Count;

                    // Each redraw clears every message and re-adds all rows from scratch.
                    chatUi.ChatElement.MessagesViewElement.Items.Clear();
                    foreach (DataRow row in dt.Rows)
                    {
                        ChatTextMessage message;
                        // Rows are read by position: 0 timestamp, 1 sender id, 2 sender name, 3
                        // text, 7 avatar flag. The sender test compares column 1 with the user id
                        // followed by the literal 2. For example, with UserId 15, a row whose
                        // column 1 is "152" uses the admin's own author.
                        if (row[1].ToString() != $@"{Globals.UserId}2")
                        {
                            // When column 7 is "1", the sender gets the applicant's avatar;
                            // otherwise the bundled user image is used.
                            var authorPengirim = new Author(
                                row[7].ToString() == "1"
                                    ? avatarPemohon
                                    : Properties.Resources.user
                                , row[2].ToString());
                            // DateTime.Parse uses the current culture. An unparsable timestamp
                            // throws into the catch, leaving only the messages added before it.
                            message = new ChatTextMessage(row[3].ToString(), authorPengirim, DateTime.Parse(row[0].ToString()));
                        }

                        else
                            message = new ChatTextMessage(row[3].ToString(), author, DateTime.Parse(row[0].ToString()));

                        chatUi.AddMessage(message);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are written only to the console; the user sees no notice.
                    Console.WriteLine(ex);
                }
                finally
                {
                    // The chat control is made visible on every outcome, including errors and
                    // skipped redraws.
                    if (chatUi.Visible == false)
                        chatUi.Visible = true;
                }
            }
        }

        /// <summary>
        /// Kirim pesan dari admin
        /// </summary>
        public async Task<bool> KirimChat(int idRoom, string pesan, int idPemohon, string namaLayanan, Form form)
        {
            using (new WaitCursor(form))
            {
                var data = await _rest.KirimPesan(idRoom, pesan, idPemohon, namaLayanan);
                // On failure a warning is shown, but the false result is still returned so the
                // caller can react.
                if (data == false)
                {
                    _notifHelper.MsgBoxWarning("Gagal kirim pesan. Periksa koneksi internet atau hubungi admin.", "");
                }

                return data;
            }
        }

        /// <summary>
        /// Tampilkan data chat pengajuan yang belum selesai (pending, didisposisi, ditinjau, belum diketahui)
        /// </summary>
        public async void GetDataChatPengajuan(GridGroupingControl dataGrid, Form form)
        {
            // Being async void, this method returns to its caller at the first await. The grid,
            // BindData and IsDataExist are updated later, and callers cannot await completion.
            using (new WaitCursor(form))
            {
                DataTable dt = new DataTable();
                using (MySqlConnection conn = GetDbConnection())
                using (MySqlCommand cmd = new MySqlCommand("sp_list_chat", conn)
                { CommandType = System.Data.CommandType.StoredProcedure })
                {
                    try
                    {
                        conn.Open();
                        cmd.Parameters.AddWithValue("@p_user_id", Globals.UserId);

                        using (var dr = await cmd.ExecuteReaderAsync())
                        {
                            dt.Load(dr);

                            // BindData gets the new table even when it is empty, but the grid is
                            // only rebound when rows exist.
                            BindData.DataSource = dt;

                            if (dt.Rows.Count > 0)
                            {
                                dataGrid.DataSource = BindData;
                                dataGrid.GridGroupDropArea.DragColumnHeaderText =
                                    $@"Data Chat Pengajuan [ Total: {dt.Rows.Count} ]. Tarik judul kolom ke area ini untuk grup.";

                                // These columns stay in the bound table and are only hidden from
                                // view; flg_chat is still used by the filter expression below.
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pengajuan_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("nik");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("pemohon_id");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("ket_pengajuan");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("flg_proses");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("flg_chat");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("tanggal_selesai");
                                dataGrid.TableDescriptor.VisibleColumns.Remove("ket_proses");

                                // Passes the flg_chat = 'N' expression and a dark green colour to
                                // the grid helper.
                                DataGridHelper.FormatTable(dataGrid, true, "[flg_chat] = 'N'", Color.DarkGreen);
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
                        // The error is logged and the grid is left unchanged.
                        DebugHelper.ErrorLog("CHAT", nameof(ChatController), MethodBase.GetCurrentMethod()?.Name, ex, true, null, false);
                    }
                }
            }
        }
    }
}
