/*
 * Shows a chat thread keyed by IdPengajuan and keeps it current: load sets the chat author and the
 * LabelJenis title, then a loop calls ChatController.GetPesan at once and every 60 seconds until
 * closing cancels its wait. The loop and the refresh button both use ButtonRefresh.Enabled as a
 * busy flag, so at most one load runs at a time. A typed message is sent through KirimChat and
 * shown only when that call returns true. ItemFormatting gives own and other text messages
 * different looks.
 */
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using id.go.torlator.fenlerio.adminduk.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Threading.Tasks;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace id.go.torlator.fenlerio.adminduk.Views.Dinas
{
	public sealed partial class ChatPengajuan: Form
	{
		/// <summary>
		/// Read when the form loads and on each refresh, so these need values before the form is
		/// shown.
		/// </summary>
		public int IdPengajuan;
		public int IdPemohon;
		public string Perihal;
		public Image AvatarPemohon;
		private IContainer components;
		private RadChat RadChatPengajuan;
		private PictureBox pictureBox1;
		private Label LabelJenis;
		private RadThemeManager radThemeManager1;
		private RjButton ButtonRefresh;
		private Label label3;
		private readonly ChatController _controller = new ChatController();
		private readonly Font _font = new Font("Segoe UI", 12, FontStyle.Regular);
		private readonly CancellationTokenSource _refreshStop = new CancellationTokenSource();
		/// <summary>
		/// Set as RadChat's Author, so messages with this author count as own messages, and also
		/// passed to every GetPesan call.
		/// </summary>
		private readonly Author _author = new Author(Resources.user2, Globals.UserNamaLengkap);

		public ChatPengajuan()
		{
			InitializeComponent();
			BackColor = Globals.PrimaryBgColor;
			DoubleBuffered = true;
		}

		private void InitData()
		{
			// Turned off so a typed message appears only after RadChat_SendMessage adds it on a
			// successful send.
			RadChatPengajuan.AutoAddUserMessages = false;
			RadChatPengajuan.Author = _author;

			LabelJenis.Text = Perihal;

			// The loop's first pass loads only while the button is enabled, so this runs before
			// DoRefreshChat starts.
			ButtonRefresh.Enabled = true;
		}

		private async Task DoRefreshChat()
		{
			// Runs until the form is closed: one load at open, then one every 60 seconds. The
			// button is disabled during each load so a manual refresh cannot overlap it, and a
			// timed load is skipped while a manual one is still running.
			while (true)
			{
				if (ButtonRefresh.Enabled)
				{
					ButtonRefresh.Enabled = false;
					await _controller.GetPesan(IdPengajuan, RadChatPengajuan, _author, AvatarPemohon, this);
					ButtonRefresh.Enabled = true;
				}
				await Task.Delay(TimeSpan.FromSeconds(60), _refreshStop.Token);
			}
			// ReSharper disable once FunctionNeverReturns
		}

		private void ChatPengajuan_Load(object sender, EventArgs e)
		{
			InitData();
			// Not awaited, so Load returns at once while the loop continues on the UI thread
			// between waits.
			DoRefreshChat();
		}

		private async void RadChat_SendMessage(object sender, SendMessageEventArgs e)
		{
			ChatTextMessage msg = e.Message as ChatTextMessage;

			// Non-text messages and empty text are dropped without a send.
			if (msg == null || msg.Message == null)
				return;

			Console.WriteLine("SEND: " + msg.Message);

			bool isSended = await _controller.KirimChat(IdPengajuan, msg.Message, IdPemohon, LabelJenis.Text, this);

			if (!isSended)
				return;

			RadChatPengajuan.AddMessage(msg);
		}

		private void RadChat_ItemFormatting(object sender, ChatItemElementEventArgs e)
		{
			// Own text messages get no avatar and one fill color; text messages from others get a
			// 36×36 avatar and another fill color.
			if (e.ItemElement.IsOwnMessage && e.ItemElement is TextMessageItemElement)
			{
				e.ItemElement.ForeColor = Color.White;
				e.ItemElement.AvatarPictureElement.DrawImage = false;

				e.ItemElement.MainMessageElement.Font = _font;
				e.ItemElement.MainMessageElement.DrawFill = true;
				e.ItemElement.MainMessageElement.BackColor = Color.FromArgb(0xFF, 0x6F, 0x61, 0xe8);
			}
			else if (e.ItemElement is TextMessageItemElement)
			{
				e.ItemElement.ForeColor = Color.White;
				e.ItemElement.AvatarPictureElement.DrawImage = true;
				e.ItemElement.AvatarPictureElement.MinSize = new Size(36, 36);
				e.ItemElement.AvatarPictureElement.SmoothingMode = SmoothingMode.AntiAlias;

				e.ItemElement.MainMessageElement.Font = _font;
				e.ItemElement.MainMessageElement.DrawFill = true;
				e.ItemElement.MainMessageElement.BackColor = Color.FromArgb(0xFF, 0x2b, 0x22, 0x51);
			}
		}

		private async void ButtonRefresh_Click(object sender, EventArgs e)
		{
			ButtonRefresh.Enabled = false;
			await _controller.GetPesan(IdPengajuan, RadChatPengajuan, _author, AvatarPemohon, this);
			ButtonRefresh.Enabled = true;
		}

		private void ChatPengajuan_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Ends DoRefreshChat's wait, so the polling stops with the form.
			_refreshStop.Cancel();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
			// The font belongs to the form and is shared by every formatted message, so it is
			// released only with the form.
			if (disposing)
				_font.Dispose();
		}
	}
}
