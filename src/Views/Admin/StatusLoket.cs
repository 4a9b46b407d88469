/*
 * Edits the counter status. The combo offers BUKA with value "1" and TUTUP with "0". Load fills
 * the choice and the note from InfoController, and SIMPAN writes both back and closes on success.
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
    /// Counter status: open ("1") or closed ("0") with a note, kept in mstbl APP/LOKET.
    /// </summary>
    public sealed class StatusLoket : Form
    {
        private readonly InfoController _controller = new InfoController();

        public StatusLoket()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
        }

        private async void StatusLoket_Load(object sender, EventArgs e)
        {
            ComboStatus.DisplayMember = nameof(ComboBoxHelper.Description);
            ComboStatus.ValueMember = nameof(ComboBoxHelper.Value);
            // The members are set before DataSource, so the list binds with them already in place;
            // BUKA, listed first, is the default choice.
            ComboStatus.DataSource = new[] { new ComboBoxHelper("1", "BUKA"), new ComboBoxHelper("0", "TUTUP") };

            // Without the row the choice stays on BUKA and the note empty.
            if (!await _controller.StatusLoket()) return;
            // The stored status is matched against the item values "1" and "0".
            ComboStatus.SelectedValue = _controller.LoketStatus;
            TextKet.Texts = _controller.LoketKet;
        }

        private async void ButtonSimpan_Click(object sender, EventArgs e)
        {
            // Unlike the announcement, an empty note is accepted and sent as "". The status sent
            // is the Value of the selected item.
            if (await _controller.SimpanStatusLoket((string) ComboStatus.SelectedValue, TextKet.Texts.Trim(), this))
                Close();
        }

        #region Designer

        private Label LabelH1;
        private Label LabelStatus;
        private ComboBox ComboStatus;
        private Label LabelKet;
        private RjTextBox TextKet;
        private RjButton ButtonSimpan;

        private void InitializeComponent()
        {
            LabelH1 = new Label();
            LabelStatus = new Label();
            ComboStatus = new ComboBox();
            LabelKet = new Label();
            TextKet = new RjTextBox();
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
            LabelH1.Text = "Status Loket";
            // 
            // LabelStatus
            // 
            LabelStatus.AutoSize = true;
            LabelStatus.Font = new Font("Segoe UI", 9F);
            LabelStatus.Location = new Point(16, 55);
            LabelStatus.Name = "LabelStatus";
            LabelStatus.Text = "Status";
            // 
            // ComboStatus
            // 
            ComboStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboStatus.Font = new Font("Segoe UI", 10.5F);
            ComboStatus.Location = new Point(19, 73);
            ComboStatus.Name = "ComboStatus";
            ComboStatus.Size = new Size(200, 27);
            ComboStatus.TabIndex = 0;
            // 
            // LabelKet
            // 
            LabelKet.AutoSize = true;
            LabelKet.Font = new Font("Segoe UI", 9F);
            LabelKet.Location = new Point(16, 113);
            LabelKet.Name = "LabelKet";
            LabelKet.Text = "Keterangan";
            // 
            // TextKet
            // 
            TextKet.BackColor = SystemColors.Window;
            TextKet.BorderColor = Color.Silver;
            TextKet.BorderFocusColor = Color.DarkOrange;
            TextKet.BorderRadius = 5;
            TextKet.BorderSize = 1;
            TextKet.Font = new Font("Segoe UI", 10.5F);
            TextKet.ForeColor = Color.FromArgb(64, 64, 64);
            TextKet.Location = new Point(19, 131);
            TextKet.Multiline = true;
            TextKet.Name = "TextKet";
            TextKet.Padding = new Padding(10, 7, 10, 7);
            TextKet.Size = new Size(406, 90);
            TextKet.TabIndex = 1;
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
            ButtonSimpan.Location = new Point(333, 235);
            ButtonSimpan.Name = "ButtonSimpan";
            ButtonSimpan.Size = new Size(92, 36);
            ButtonSimpan.TabIndex = 2;
            ButtonSimpan.Text = "SIMPAN";
            ButtonSimpan.TextColor = Color.White;
            ButtonSimpan.Click += ButtonSimpan_Click;
            // 
            // StatusLoket
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(444, 285);
            Controls.Add(LabelH1);
            Controls.Add(LabelStatus);
            Controls.Add(ComboStatus);
            Controls.Add(LabelKet);
            Controls.Add(TextKet);
            Controls.Add(ButtonSimpan);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StatusLoket";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Status Loket";
            Load += StatusLoket_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
