using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using id.go.torlator.fenlerio.adminduk.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace id.go.torlator.fenlerio.adminduk.Views.Dinas
{
    public sealed partial class ChatPengajuan
    {
        private void InitializeComponent()
        {
            components = new Container();
            pictureBox1 = new PictureBox();
            label3 = new Label();
            LabelJenis = new Label();
            ButtonRefresh = new RjButton();
            RadChatPengajuan = new RadChat();
            radThemeManager1 = new RadThemeManager(components);
            ((ISupportInitialize) pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Resources.user2;
            pictureBox1.Location = new Point(15, 12);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(40, 40);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Segoe UI", 9F);
            label3.ForeColor = Color.DimGray;
            label3.Location = new Point(62, 10);
            label3.Name = "label3";
            label3.Text = "Perihal";
            // 
            // LabelJenis
            // 
            LabelJenis.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LabelJenis.AutoEllipsis = true;
            LabelJenis.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            LabelJenis.ForeColor = Color.DimGray;
            LabelJenis.Location = new Point(60, 27);
            LabelJenis.Name = "LabelJenis";
            LabelJenis.Size = new Size(400, 25);
            LabelJenis.Text = "Mengambil data...";
            // 
            // ButtonRefresh
            // 
            ButtonRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonRefresh.BackgroundColor = Color.DarkOrchid;
            ButtonRefresh.BorderRadius = 5;
            ButtonRefresh.Enabled = false;
            ButtonRefresh.FlatStyle = FlatStyle.Flat;
            ButtonRefresh.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonRefresh.Location = new Point(470, 14);
            ButtonRefresh.Name = "ButtonRefresh";
            ButtonRefresh.Size = new Size(99, 36);
            ButtonRefresh.Text = "REFRESH";
            ButtonRefresh.TextColor = Color.White;
            ButtonRefresh.Click += ButtonRefresh_Click;
            // 
            // RadChatPengajuan
            // 
            // Hidden until the first GetPesan finishes; ChatController shows it.
            RadChatPengajuan.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            RadChatPengajuan.Location = new Point(15, 64);
            RadChatPengajuan.Name = "RadChatPengajuan";
            RadChatPengajuan.Size = new Size(554, 585);
            RadChatPengajuan.Visible = false;
            RadChatPengajuan.SendMessage += RadChat_SendMessage;
            RadChatPengajuan.ItemFormatting += RadChat_ItemFormatting;
            // 
            // ChatPengajuan
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(584, 661);
            Controls.Add(RadChatPengajuan);
            Controls.Add(ButtonRefresh);
            Controls.Add(LabelJenis);
            Controls.Add(label3);
            Controls.Add(pictureBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ChatPengajuan";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Chat Pengajuan";
            Load += ChatPengajuan_Load;
            FormClosed += ChatPengajuan_FormClosed;
            ((ISupportInitialize) pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
