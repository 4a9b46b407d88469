/*
 * Shows the files attached to one record in a dialog and lets the user open one or save a copy.
 * The caller sets JenisLampiran, IdData and IdPemohon before showing the form. On load, the kind
 * picks the title and the controller call that fills ListLampiran. Each open or save then picks
 * the matching download call for the same kind. Every download goes into one private temp folder,
 * handed to the controller as WorkFolder and as an argument, and the form deletes that folder when
 * it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using Syncfusion.Windows.Forms.Tools;

namespace id.go.torlator.fenlerio.adminduk.Views.Common
{
    /// <summary>
    /// Files of a request as large icons. A double-click opens a file, the menu saves a copy.
    /// </summary>
    public sealed class DaftarLampiran : Form
    {
        /// <summary>
        /// One controller instance serves both the listing and the downloads, so the WorkFolder set
        /// on load is on the same object the download calls use.
        /// </summary>
        private readonly PengajuanController _controller = new PengajuanController();
        private readonly NotifHelper _notifHelper = new NotifHelper();
        /// <summary>
        /// Downloads of this form land here; the folder is deleted when the form closes.
        /// </summary>
        private readonly string _tempFolder = Path.GetTempPath() + Path.GetRandomFileName();

        /// <summary>
        /// "1" request attachments, "2" identity files of IdPemohon, "3" SiPDKT attachments,
        /// "4" SiPDKT process files. IdData is the pengajuan_id (or SiPDKT id).
        /// </summary>
        public string JenisLampiran;
        public int IdData;
        /// <summary>
        /// Read on load only for kind "2", but every download call also receives it.
        /// </summary>
        public int IdPemohon;

        private IContainer components;
        private Label LabelH1;
        private GradientPanel gradientPanel1;
        private ListView ListLampiran;
        private Label label3;
        private ContextMenuStrip cmsMenu;
        private ToolStripMenuItem TsmBuka;
        private ToolStripMenuItem TsmSimpan;

        public DaftarLampiran()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
        }

        private void DaftarLampiran_Load(object sender, EventArgs e)
        {
            // WorkFolder is set before the switch so it is in place when the listing call runs.
            _controller.WorkFolder = _tempFolder;
            // A JenisLampiran outside "1" to "4" matches no case, so the title stays "Lampiran"
            // and nothing is loaded.
            switch (JenisLampiran)
            {
                case "1":
                    Text = LabelH1.Text = @"Lampiran Pengajuan";
                    _controller.GetLampiranPengajuan(IdData, ListLampiran, this);
                    break;
                case "2":
                    Text = LabelH1.Text = @"Identitas Pemohon";
                    _controller.GetIdentitas(IdPemohon, ListLampiran, this);
                    break;
                case "3":
                    Text = LabelH1.Text = @"Lampiran SiPDKT";
                    _controller.GetLampiranSipdkt(IdData, ListLampiran, this);
                    break;
                case "4":
                    Text = LabelH1.Text = @"Hasil Proses SiPDKT";
                    _controller.GetProsesSipdkt(IdData, ListLampiran, this);
                    break;
            }
        }

        private void DaftarLampiran_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The recursive delete removes the folder together with every file downloaded into
                // it. The Exists check skips the case where the folder was never created.
                if (Directory.Exists(_tempFolder)) Directory.Delete(_tempFolder, true);
            }
            catch (Exception exception)
            {
                // A failure, such as a file still held open by the program showing it, is only
                // written to the console, so closing the form never throws from here.
                Console.WriteLine(exception);
            }
        }

        /// <summary>
        /// Downloads the selected file into the temp folder; openFile false asks where to save a
        /// copy instead of opening it.
        /// </summary>
        private void Unduh(bool openFile)
        {
            // With nothing selected, the user gets a warning and no download starts. MultiSelect
            // is off, so index 0 below is the only possible selection.
            if (ListLampiran.SelectedItems.Count == 0)
            {
                _notifHelper.MsgBoxWarning(@"Pilih file lampiran.", @"");
                return;
            }

            var item = ListLampiran.SelectedItems[0];
            // The SiPDKT process files carry the file name as text; the other lists keep it in Tag.
            var fileName = JenisLampiran == "4" ? item.Text : item.Tag as string;
            // Because of "as", a Tag that is not a string gives a null fileName, which is passed
            // on unchanged. Kind "2" sends IdPemohon alone, while the other kinds send both IdData
            // and IdPemohon. An unknown kind downloads nothing.
            switch (JenisLampiran)
            {
                case "1":
                    _controller.DownloadLampiranPengajuan(_tempFolder, IdData, IdPemohon, fileName, this, openFile);
                    break;
                case "2":
                    _controller.DownloadIdentitas(_tempFolder, IdPemohon, fileName, this, openFile);
                    break;
                case "3":
                    _controller.DownloadLampiranSipdkt(_tempFolder, IdData, IdPemohon, fileName, this, openFile);
                    break;
                case "4":
                    _controller.DownloadProsesSipdkt(_tempFolder, IdData, IdPemohon, fileName, this, openFile);
                    break;
            }
        }

        private void ListLampiran_DoubleClick(object sender, EventArgs e)
        {
            // Double-click and the Buka menu item both download and open the file; only the Simpan
            // item passes false.
            Unduh(true);
        }

        private void TsmBuka_Click(object sender, EventArgs e)
        {
            Unduh(true);
        }

        private void TsmSimpan_Click(object sender, EventArgs e)
        {
            Unduh(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list starts hidden on top of the "Tidak ada data" label, so the label shows until
        /// the list is made visible. The list carries cmsMenu as its right-click menu and allows
        /// only one selected item.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            LabelH1 = new Label();
            gradientPanel1 = new GradientPanel();
            ListLampiran = new ListView();
            label3 = new Label();
            cmsMenu = new ContextMenuStrip(components);
            TsmBuka = new ToolStripMenuItem();
            TsmSimpan = new ToolStripMenuItem();
            ((ISupportInitialize) gradientPanel1).BeginInit();
            gradientPanel1.SuspendLayout();
            cmsMenu.SuspendLayout();
            SuspendLayout();
            // 
            // LabelH1
            // 
            LabelH1.AutoSize = true;
            LabelH1.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold);
            LabelH1.ForeColor = Color.DimGray;
            LabelH1.Location = new Point(15, 15);
            LabelH1.Name = "LabelH1";
            LabelH1.Text = "Lampiran";
            // 
            // gradientPanel1
            // 
            gradientPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gradientPanel1.BackColor = Color.White;
            gradientPanel1.BorderColor = Color.LightGray;
            gradientPanel1.BorderStyle = BorderStyle.FixedSingle;
            gradientPanel1.Controls.Add(ListLampiran);
            gradientPanel1.Controls.Add(label3);
            gradientPanel1.Location = new Point(19, 48);
            gradientPanel1.Name = "gradientPanel1";
            gradientPanel1.Size = new Size(496, 280);
            // 
            // ListLampiran
            // 
            ListLampiran.BorderStyle = BorderStyle.None;
            ListLampiran.ContextMenuStrip = cmsMenu;
            ListLampiran.Dock = DockStyle.Fill;
            ListLampiran.Font = new Font("Segoe UI", 9F);
            ListLampiran.MultiSelect = false;
            ListLampiran.Name = "ListLampiran";
            ListLampiran.View = View.LargeIcon;
            ListLampiran.Visible = false;
            ListLampiran.DoubleClick += ListLampiran_DoubleClick;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label3.Font = new Font("Segoe UI", 20.25F, FontStyle.Bold);
            label3.ForeColor = Color.Silver;
            label3.Location = new Point(0, 119);
            label3.Name = "label3";
            label3.Size = new Size(494, 41);
            label3.Text = "Tidak ada data";
            label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmsMenu
            // 
            cmsMenu.Items.AddRange(new ToolStripItem[] {TsmBuka, TsmSimpan});
            cmsMenu.Name = "cmsMenu";
            // 
            // TsmBuka
            // 
            TsmBuka.Name = "TsmBuka";
            TsmBuka.Size = new Size(170, 30);
            TsmBuka.Text = "Buka File";
            TsmBuka.Click += TsmBuka_Click;
            // 
            // TsmSimpan
            // 
            TsmSimpan.Name = "TsmSimpan";
            TsmSimpan.Size = new Size(170, 30);
            TsmSimpan.Text = "Simpan File...";
            TsmSimpan.Click += TsmSimpan_Click;
            // 
            // DaftarLampiran
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(534, 347);
            Controls.Add(gradientPanel1);
            Controls.Add(LabelH1);
            Font = new Font("Segoe UI", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DaftarLampiran";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Lampiran";
            FormClosed += DaftarLampiran_FormClosed;
            Load += DaftarLampiran_Load;
            ((ISupportInitialize) gradientPanel1).EndInit();
            gradientPanel1.ResumeLayout(false);
            cmsMenu.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
