/*
 * Modal dialog that asks for one non-empty message. Callers use the static Tampil rather than
 * creating it directly, and get back either the trimmed text or null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;

namespace id.go.torlator.fenlerio.adminduk.Views.Common
{
    /// <summary>
    /// Small dialog asking for one message (terima/tolak pengajuan, alasan proses kembali).
    /// </summary>
    public sealed class InputPesan : Form
    {
        private readonly NotifHelper _notifHelper = new NotifHelper();

        private Label LabelJudul;
        private RjTextBox TextPesan;
        private RjButton ButtonSimpan;
        private RjButton ButtonBatal;

        public InputPesan()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
        }

        /// <summary>
        /// Shows the dialog and gives the typed message, trimmed; null when the user cancels.
        /// </summary>
        public static string Tampil(string judul)
        {
            // The text box is read after ShowDialog returns, and only then does the using block
            // dispose the form. Closing with the window's X, Esc or BATAL gives a result other
            // than OK, and so null.
            using (var frm = new InputPesan())
            {
                frm.Text = judul;
                frm.LabelJudul.Text = judul;
                return frm.ShowDialog() == DialogResult.OK ? frm.TextPesan.Texts.Trim() : null;
            }
        }

        private void ButtonSimpan_Click(object sender, EventArgs e)
        {
            if (TextPesan.Texts.Trim().Length == 0)
            {
                _notifHelper.MsgBoxWarning(@"Pesan belum diisi.", @"");
                return;
            }
            // Setting DialogResult closes the modal dialog. Empty or whitespace-only text shows a
            // warning and keeps the dialog open.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            LabelJudul = new Label();
            TextPesan = new RjTextBox();
            ButtonSimpan = new RjButton();
            ButtonBatal = new RjButton();
            SuspendLayout();
            // 
            // LabelJudul
            // 
            LabelJudul.AutoSize = true;
            LabelJudul.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold);
            LabelJudul.ForeColor = Color.DimGray;
            LabelJudul.Location = new Point(15, 15);
            LabelJudul.Name = "LabelJudul";
            // 
            // TextPesan
            // 
            TextPesan.BackColor = SystemColors.Window;
            TextPesan.BorderColor = Color.Silver;
            TextPesan.BorderFocusColor = Color.DarkOrange;
            TextPesan.BorderRadius = 5;
            TextPesan.BorderSize = 1;
            TextPesan.Font = new Font("Segoe UI", 10.5F);
            TextPesan.ForeColor = Color.FromArgb(64, 64, 64);
            TextPesan.Location = new Point(19, 48);
            TextPesan.Multiline = true;
            TextPesan.Name = "TextPesan";
            TextPesan.PlaceholderColor = Color.DarkGray;
            TextPesan.PlaceholderText = "TULIS PESAN";
            TextPesan.Size = new Size(396, 90);
            TextPesan.TabIndex = 0;
            // 
            // ButtonSimpan
            // 
            ButtonSimpan.BackgroundColor = Color.SeaGreen;
            ButtonSimpan.BorderRadius = 5;
            ButtonSimpan.FlatStyle = FlatStyle.Flat;
            ButtonSimpan.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonSimpan.Location = new Point(229, 152);
            ButtonSimpan.Name = "ButtonSimpan";
            ButtonSimpan.Size = new Size(90, 36);
            ButtonSimpan.TabIndex = 1;
            ButtonSimpan.Text = "KIRIM";
            ButtonSimpan.TextColor = Color.White;
            ButtonSimpan.Click += ButtonSimpan_Click;
            // 
            // ButtonBatal
            // 
            ButtonBatal.BackgroundColor = Color.White;
            ButtonBatal.BorderColor = Color.Silver;
            ButtonBatal.BorderRadius = 5;
            ButtonBatal.BorderSize = 1;
            ButtonBatal.DialogResult = DialogResult.Cancel;
            ButtonBatal.FlatStyle = FlatStyle.Flat;
            ButtonBatal.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonBatal.Location = new Point(325, 152);
            ButtonBatal.Name = "ButtonBatal";
            ButtonBatal.Size = new Size(90, 36);
            ButtonBatal.TabIndex = 2;
            ButtonBatal.Text = "BATAL";
            ButtonBatal.TextColor = Color.DimGray;
            // 
            // InputPesan
            // 
            AcceptButton = ButtonSimpan;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = ButtonBatal;
            ClientSize = new Size(434, 203);
            Controls.Add(LabelJudul);
            Controls.Add(TextPesan);
            Controls.Add(ButtonSimpan);
            Controls.Add(ButtonBatal);
            Font = new Font("Segoe UI", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InputPesan";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
