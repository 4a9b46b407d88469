/*
 * Tests the chat screens against seeded applicants, requests and messages. Pesan turns what a
 * RadChat shows into plain strings, prefixing own messages with "saya: ". It reads each item's
 * non-public Message property to do this. Muat opens an invisible chat in a throwaway form and
 * loads a room through ChatController, which shows what was stored independently of the dialog
 * under test. Kirim sends through the dialog's private SendMessage handler and waits for the item
 * count to grow. Chat dialogs that block the calling handler are driven by WinForms timers, whose
 * Tick runs inside the dialog's message loop.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Views;
using id.go.torlator.fenlerio.adminduk.Views.Dinas;
using Record = Syncfusion.Grouping.Record;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Telerik.WinControls.UI;
using Xunit;

namespace adminduk.Tests
{
    [Collection("UI")]
    public class ChatTests
    {
        /// <summary>
        /// Runs before every test: it signs in with TestData's default account and clears the
        /// shared notification state.
        /// </summary>
        public ChatTests()
        {
            Assert.True(TestData.SignIn());
            NotifHelper.Answer = DialogResult.Yes;
            NotifHelper.LastMessage = null;
        }

        /// <summary>Text and own-message flag of each message the chat shows.</summary>
        private static string[] Pesan(RadChat chat) => chat.ChatElement.MessagesViewElement.Items
            .Select(i => (i.IsOwnMessage ? "saya: " : "") + ((ChatTextMessage) i.GetType()
                .GetProperty("Message", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(i)).Message)
            .ToArray();

        /// <summary>Messages of a room as a freshly opened chat loads them through ChatController.</summary>
        private static string[] Muat(int room)
        {
            using (var form = new Form())
            {
                // The author carries the signed-in user's full name, so messages matched to this
                // author come back from Pesan with the "saya: " prefix.
                var author = new Author(null, Globals.UserNamaLengkap);
                var chat = new RadChat { Author = author, Visible = false };
                form.Controls.Add(chat);
                var task = new ChatController().GetPesan(room, chat, author, null, form);
                // GetPesan's continuations are posted to the Ui context queue, so the task only
                // completes while Pump drains it.
                Ui.Pump(() => task.IsCompleted);
                return Pesan(chat);
            }
        }

        private static void Kirim(ChatPengajuan dlg, string text)
        {
            var chat = Ui.Get<RadChat>(dlg, "RadChatPengajuan");
            // The item count is taken before sending; Pump then waits until at least one new item
            // appears, or the timeout passes.
            var jumlah = chat.ChatElement.MessagesViewElement.Items.Count;
            Ui.Call(dlg, "RadChat_SendMessage", chat, new SendMessageEventArgs(new ChatTextMessage(text, chat.Author, DateTime.Now)));
            Ui.Pump(() => chat.ChatElement.MessagesViewElement.Items.Count > jumlah);
        }

        /// <summary>
        /// FirstOrDefault yields null while the row is not loaded yet, which is what the Pump
        /// conditions poll on. Convert.ToInt32 accepts whatever numeric type the column holds.
        /// </summary>
        private static Record Baris(GridGroupingControl grid, int id) =>
            grid.Table.Records.FirstOrDefault(r => Convert.ToInt32(r.GetValue("pengajuan_id")) == id);

        [Fact]
        public void ChatPengajuan_PesanPemohonDibukaDanDibalas()
        {
            var pemohon = TestData.NewPemohon("Pemohon Chat");
            var id = TestData.NewPengajuan(pemohon, 2);
            // The seeded applicant message starts unread, and the grid assertions below depend on
            // that.
            TestData.NewChatPemohon(id, pemohon, "Kapan berkas saya selesai?");
            Ui.Run(() =>
            {
                var form = new DataChatPengajuan();
                var grid = Ui.Get<GridGroupingControl>(form, "DataGGC");
                Ui.Call(form, "LoadData");
                Ui.Pump(() => Baris(grid, id) != null);
                // Unread applicant message: flagged (drawn green) and named by its service
                Assert.Equal("N", Baris(grid, id).GetValue("flg_chat"));
                Assert.Equal("KTP Elektronik", Baris(grid, id).GetValue("Jenis Layanan"));

                string[] tampil = null;
                ChatPengajuan chat = null;
                // The timer starts before the double-click because the handler call only returns
                // after the chat dialog closes. Its Tick reads the shown messages, replies and
                // closes the dialog from inside that loop.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    chat = Ui.Open<ChatPengajuan>().FirstOrDefault(f => f.Visible);
                    if (chat == null) return;
                    // The timer is disposed before Pump and Kirim run DoEvents, so the Tick cannot
                    // fire again while it is still handling the dialog.
                    timer.Dispose();
                    var radChat = Ui.Get<RadChat>(chat, "RadChatPengajuan");
                    Ui.Pump(() => radChat.Visible);
                    tampil = Pesan(radChat);
                    Kirim(chat, "Besok sudah bisa diambil.");
                    chat.Close();
                };
                timer.Start();
                Baris(grid, id).SetCurrent();
                Ui.Call(form, "DataGGC_TableControlCellDoubleClick", null, null);
                // After the chat closes the list is loaded again and the message counts as read
                Ui.Pump(() => tampil != null && Baris(grid, id)?.GetValue("flg_chat") as string == "Y");

                Assert.Equal(new[] { "Kapan berkas saya selesai?" }, tampil);
                Assert.Equal("KTP Elektronik", Ui.Get<Label>(chat, "LabelJenis").Text);
                Assert.Equal(pemohon, chat.IdPemohon);
                Assert.NotNull(chat.AvatarPemohon);
                Assert.Equal("Y", Baris(grid, id).GetValue("flg_chat"));
                form.Dispose();

                // Reloading the room from scratch shows both the applicant's message and the reply
                // as stored.
                Assert.Equal(new[] { "Kapan berkas saya selesai?", "saya: Besok sudah bisa diambil." }, Muat(id));
            });
            // Outside the UI thread the database must hold the reply with the signed-in user as
            // sender and the request's service name.
            Assert.Equal(Globals.UserId + "|KTP Elektronik", TestData.Scalar<string>(
                "SELECT CONCAT(pengirim_id, '|', layanan) FROM chat WHERE room = @p0 AND is_pemohon = '0'", id));
        }

        [Fact]
        public void PercakapanUmum_KirimDanTampil() => Ui.Run(() =>
        {
            // A random suffix makes the sent text unique, so Contains below cannot match an older
            // message.
            var text = "Rapat pelayanan jam 13.00 #" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Task polling = null;
            // The handler is registered before the button click, which opens the dialog and does
            // not return until it closes.
            Ui.SaatTampil<ChatPengajuan>(dlg =>
            {
                Ui.Pump(() => Ui.Get<RadChat>(dlg, "RadChatPengajuan").Visible);
                Kirim(dlg, text);
                // DoRefreshChat's task is kept so the test can check that closing the dialog
                // cancels it.
                polling = (Task) Ui.Call(dlg, "DoRefreshChat");
                dlg.Close();
            });
            using (var main = new MainForm())
                Ui.Call(main, "SButtonDinasChatUmum_Click", main, EventArgs.Empty);
            // Closing ends the 60-second polling instead of leaving it to reload for the closed form
            Ui.Pump(() => polling.IsCompleted, 3000);
            Assert.True(polling.IsCanceled);

            // Room 0 is reloaded independently to prove the general message was stored.
            Assert.Contains("saya: " + text, Muat(0));
        });
    }
}
