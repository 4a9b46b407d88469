/*
 * Lets the announcement text be edited: on Load, InfoController fetches the stored text into the
 * box, and SIMPAN saves the trimmed text through the same controller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;

namespace id.go.torlator.fenlerio.adminduk.Views.Admin
{
    /// <summary>
    /// The office's announcement text, kept in mstbl APP/INFO.
    /// </summary>
    public sealed class InputPengumuman : Form
    {
        private readonly InfoController _controller = new InfoController();
        private readonly NotifHelper _notifHelper = new NotifHelper();

        public InputPengumuman()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
        }

        private async void InputPengumuman_Load(object sender, EventArgs e)
        {
            // When Pengumuman() returns false, the box stays empty.
            if (await _controller.Pengumuman()) TextInfo.Texts = _controller.InfoText;
        }

        private async void ButtonSimpan_Click(object sender, EventArgs e)
        {
            var text = TextInfo.Texts.Trim();
            // Blank or whitespace-only text is refused before any save, since Trim reduces it to
            // "".
            if (text == "")
            {
                _notifHelper.MsgBoxWarning(@"Isi pengumuman harus diisi.");
                return;
            }

            // The form closes only when the save reports success; otherwise it stays open with the
            // text kept.
            if (await _controller.SimpanPengumuman(text, this)) Close();
        }

        #region Designer

        private Label LabelH1;
        private Label LabelInfo;
        private RjTextBox TextInfo;
        private RjButton ButtonSimpan;

        private void InitializeComponent()
        {
            LabelH1 = new Label();
            LabelInfo = new Label();
            TextInfo = new RjTextBox();
            ButtonSimpan = new RjButton();
            SuspendLayout();
            // 
            // LabelH1
            // 
            LabelH1.AutoSize = true;
            LabelH1.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LabelH1.ForeColor = Color.DimGray;
            LabelH1.Location = new Point(15, 15);
            LabelH1.Name = "LabelH1";
            LabelH1.Text = "Pengumuman";
            // 
            // LabelInfo
            // 
            LabelInfo.AutoSize = true;
            LabelInfo.Font = new Font("Segoe UI", 9F);
            LabelInfo.Location = new Point(16, 55);
            LabelInfo.Name = "LabelInfo";
            LabelInfo.Text = "Isi Pengumuman";
            // 
            // TextInfo
            // 
            TextInfo.BackColor = SystemColors.Window;
            TextInfo.BorderColor = Color.Silver;
            TextInfo.BorderFocusColor = Color.DarkOrange;
            TextInfo.BorderRadius = 5;
            TextInfo.BorderSize = 1;
            TextInfo.Font = new Font("Segoe UI", 10.5F);
            TextInfo.ForeColor = Color.FromArgb(64, 64, 64);
            TextInfo.Location = new Point(19, 73);
            TextInfo.Multiline = true;
            TextInfo.Name = "TextInfo";
            TextInfo.Padding = new Padding(10, 7, 10, 7);
            TextInfo.Size = new Size(506, 200);
            TextInfo.TabIndex = 0;
            // 
            // ButtonSimpan
            // 
            ButtonSimpan.BackColor = Color.SeaGreen;
            ButtonSimpan.BackgroundColor = Color.SeaGreen;
            ButtonSimpan.BorderRadius = 5;
            ButtonSimpan.BorderSize = 0;
            ButtonSimpan.FlatAppearance.BorderSize = 0;
            ButtonSimpan.FlatStyle = FlatStyle.Flat;
            ButtonSimpan.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ButtonSimpan.ForeColor = Color.White;
            ButtonSimpan.Location = new Point(433, 287);
            ButtonSimpan.Name = "ButtonSimpan";
            ButtonSimpan.Size = new Size(92, 36);
            ButtonSimpan.TabIndex = 1;
            ButtonSimpan.Text = "SIMPAN";
            ButtonSimpan.TextColor = Color.White;
            ButtonSimpan.Click += ButtonSimpan_Click;
            // 
            // InputPengumuman
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(544, 337);
            Controls.Add(LabelH1);
            Controls.Add(LabelInfo);
            Controls.Add(TextInfo);
            Controls.Add(ButtonSimpan);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InputPengumuman";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Pengumuman";
            Load += InputPengumuman_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
