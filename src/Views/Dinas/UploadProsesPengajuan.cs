/*
 * Shows one applicant's request and manages the result files of its process, which the employee
 * uploads, lists, downloads, deletes and finally marks as finished. Every server call goes through
 * one PengajuanController, and IsSipdkt decides for each action whether the SiPDKT or the regular
 * controller method runs. The grid selection feeds _idData and _fileName, which delete and
 * download read, and LoadFiles clears both every time it reloads the grid. Downloads go to a
 * random temp folder that InitData hands to the controller and FormClosed deletes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.Interfaces;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using id.go.torlator.fenlerio.adminduk.RestApi;
using id.go.torlator.fenlerio.adminduk.Views.Common;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;

namespace id.go.torlator.fenlerio.adminduk.Views.Dinas
{
    /// <summary>
    /// Uploads the result files of a request in process and finishes it. With IsSipdkt set it
    /// works on a SiPDKT request (IdProses = IdPengajuan = the SiPDKT id).
    /// </summary>
    public sealed class UploadProsesPengajuan : Form
    {
        /// <summary>
        /// Shared by every action; InitData sets its WorkFolder before any download can happen.
        /// </summary>
        private readonly PengajuanController _controller = new PengajuanController();
        private readonly ImageHelper _imageHelper = new ImageHelper();
        private readonly NotifHelper _notifHelper = new NotifHelper();
        /// <summary>
        /// Result downloads land here; the folder is deleted when the form closes.
        /// </summary>
        private readonly string _tempFolder = Path.GetTempPath() + Path.GetRandomFileName();

        /// <summary>
        /// Plain inputs the caller fills in before showing the form.
        /// </summary>
        public int IdProses;
        public int IdPengajuan;
        public int IdPemohon;
        public string JenisLayanan;
        public string NamaPemohon;
        public string IdentitasPemohon;
        public string NoTelp;
        public string KetPengajuan;
        public string AlamatPemohon;
        /// <summary>
        /// Read by every action to pick the SiPDKT or the regular controller call and attachment
        /// kind.
        /// </summary>
        public bool IsSipdkt;

        /// <summary>
        /// True once SELESAI has finished the process.
        /// </summary>
        public bool IsDataSaved;
        /// <summary>
        /// Null while no grid row is selected; delete and download do nothing without it.
        /// </summary>
        private int? _idData;
        private string _fileName;
        /// <summary>
        /// Full path from the file dialog; null until a file is picked and again after a successful
        /// upload.
        /// </summary>
        private string _namaFile;

        public UploadProsesPengajuan()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
        }

        private async void InitData()
        {
            // The using spans all awaits, so the wait cursor stays until the combo, grid and photo
            // have been requested.
            using (new WaitCursor(this))
            {
                // Set first so any download started from the grid lands in the folder that
                // FormClosed removes.
                _controller.WorkFolder = _tempFolder;
                if (IsSipdkt) Text = LabelH1.Text = @"Proses Kolaborasi SiPDKT";
                LabelNama.Text = NamaPemohon;
                LabelNik.Text = IdentitasPemohon;
                LabelNoTelp.Text = NoTelp;
                LabelAlamat.Text = AlamatPemohon;
                LabelJenis.Text = JenisLayanan;
                LabelKet.Text = KetPengajuan;

                // Awaited so the result kinds are in the combo before the file list loads.
                await _controller.FillComboHasil(ComboHasil, this);
                LoadFiles();

                var res = await new InfoRest().DownloadFotoPemohon(IdPemohon);
                // The downloaded photo bytes are turned into an image for the profile box.
                PictureProfil.Image = _imageHelper.BytesToImage(res);
            }
        }

        /// <summary>
        /// Clearing the selection before reloading keeps a delete or download from using a row id
        /// that may no longer be in the grid.
        /// </summary>
        private void LoadFiles()
        {
            _idData = null;
            _fileName = null;
            if (IsSipdkt) _controller.GetDataFileHasilSipdkt(IdProses, DataGGC, this);
            else _controller.GetDataFileHasil(IdProses, DataGGC, this);
        }

        private void UploadProsesPengajuan_Load(object sender, EventArgs e)
        {
            InitData();
        }

        private void UploadProsesPengajuan_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Removes the folder and every downloaded file in it; any failure is only written
                // to the console so closing the form never fails.
                if (Directory.Exists(_tempFolder)) Directory.Delete(_tempFolder, true);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }

        private void ButtonIdentitas_Click(object sender, EventArgs e)
        {
            // Attachment kind "2" lists the identity documents of this request.
            new DaftarLampiran { JenisLampiran = "2", IdData = IdPengajuan, IdPemohon = IdPemohon }.ShowDialog();
        }

        private void ButtonLampiran_Click(object sender, EventArgs e)
        {
            // SiPDKT requests use attachment kind "3", regular ones kind "1".
            new DaftarLampiran { JenisLampiran = IsSipdkt ? "3" : "1", IdData = IdPengajuan, IdPemohon = IdPemohon }.ShowDialog();
        }

        private void ButtonPilih_Click(object sender, EventArgs e)
        {
            // The first filter offers common document and image types; "Semua file" allows any
            // file.
            using (var openFileDialog = new OpenFileDialog
                   {
                       Title = @"Pilih file hasil proses",
                       Filter = @"File dokumen|*.pdf;*.jpg;*.jpeg;*.png;*.bmp;*.doc;*.docx;*.xls;*.xlsx|Semua file|*.*"
                   })
            {
                if (openFileDialog.ShowDialog() != DialogResult.OK) return;
                _namaFile = openFileDialog.FileName;
                // Only the name is shown, while the full path stays in _namaFile for the upload.
                LabelFile.Text = Path.GetFileName(_namaFile);
            }
        }

        private async void ButtonUpload_Click(object sender, EventArgs e)
        {
            // Both a result kind and a file must be chosen before anything is sent.
            if (ComboHasil.SelectedIndex < 0)
            {
                _notifHelper.MsgBoxWarning(@"Pilih jenis hasil proses.", @"");
                return;
            }

            if (string.IsNullOrEmpty(_namaFile))
            {
                _notifHelper.MsgBoxWarning(@"Pilih file hasil proses.", @"");
                return;
            }

            // The combo's SelectedValue is the result kind id filled in by FillComboHasil.
            var idHasil = Convert.ToInt32(ComboHasil.SelectedValue);
            var result = IsSipdkt
                ? await _controller.UploadHasilSipdkt(IdPemohon, IdPengajuan, IdProses, idHasil, _namaFile, this)
                : await _controller.UploadHasil(IdPemohon, IdPengajuan, IdProses, idHasil, _namaFile, this);
            // On failure the chosen file is kept so the upload can be retried.
            if (!result) return;

            // After a successful upload the choice is cleared and the grid reloaded to show the
            // new file.
            _namaFile = null;
            LabelFile.Text = @"-";
            LoadFiles();
        }

        private async void ButtonHapus_Click(object sender, EventArgs e)
        {
            if (!_idData.HasValue)
            {
                _notifHelper.MsgBoxWarning(@"Pilih file yang akan dihapus.", @"");
                return;
            }

            var result = IsSipdkt
                ? await _controller.HapusHasilSipdkt(IdPemohon, IdPengajuan, _idData.Value, _fileName, this)
                : await _controller.HapusHasil(IdPemohon, IdPengajuan, _idData.Value, _fileName, this);
            // The grid reloads only after a successful delete, which also clears the selection.
            if (result) LoadFiles();
        }

        private async void ButtonSelesai_Click(object sender, EventArgs e)
        {
            var result = IsSipdkt
                ? _controller.SelesaiProsesSipdkt(IdPengajuan, JenisLayanan, this)
                : await _controller.SelesaiProses(IdProses, JenisLayanan, this);
            if (!result) return;

            // Set before Close so the caller can read it once the dialog returns.
            IsDataSaved = true;
            Close();
        }

        #region DATA_TABEL

        private void DataGGC_TableControlCurrentCellActivating(object sender, GridTableControlCurrentCellActivatingEventArgs e)
        {
            // Every cell activation is moved to column 0, so the current cell never lands on a
            // data column.
            e.Inner.ColIndex = 0;
        }

        private void DataGGC_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            // Reads the file_id and file_name columns of the selected row for delete and download.
            _idData = DataGridHelper.GetCellValue<int>(DataGGC, "file_id");
            _fileName = DataGridHelper.GetCellValue<string>(DataGGC, "file_name");
        }

        private void DataGGC_TableControlCellDoubleClick(object sender, GridTableControlCellClickEventArgs e)
        {
            // A double-click with no selected row is ignored; otherwise the file is downloaded
            // into the temp folder.
            if (!_idData.HasValue) return;
            if (IsSipdkt) _controller.DownloadProsesSipdkt(_tempFolder, IdPengajuan, IdPemohon, _fileName, this);
            else _controller.DownloadHasil(_tempFolder, IdPengajuan, IdPemohon, _fileName, this);
        }

        #endregion

        #region Designer

        private IContainer components;
        private Label LabelH1;
        private Label label1;
        private GradientPanel gradientPanel1;
        private PictureBox PictureProfil;
        private Label LabelNama;
        private Label LabelNik;
        private Label LabelNoTelp;
        private Label LabelAlamat;
        private RjButton ButtonIdentitas;
        private RjButton ButtonLampiran;
        private Label label2;
        private GradientPanel gradientPanel2;
        private Label LabelJenis;
        private Label label4;
        private Label LabelKet;
        private Label label5;
        private ComboBox ComboHasil;
        private RjButton ButtonPilih;
        private RjButton ButtonUpload;
        private Label LabelFile;
        private GradientPanel gradientPanel3;
        private GridGroupingControl DataGGC;
        private Label label3;
        private RjButton ButtonHapus;
        private RjButton ButtonSelesai;

        /// <summary>
        /// Disposes the components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the small applicant info labels one style at x 119, with a loading text that
        /// InitData replaces.
        /// </summary>
        private static void SetInfoLabel(Label label, int top)
        {
            label.BackColor = Color.Transparent;
            label.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            label.ForeColor = Color.Gray;
            label.Location = new Point(119, top);
            label.Size = new Size(470, 15);
            label.Text = "Mengambil data...";
        }

        /// <summary>
        /// Shared flat, rounded style for all buttons, each 30 pixels high.
        /// </summary>
        private static void SetButton(RjButton button, string text, Color color, Point location, int width)
        {
            button.BackgroundColor = color;
            button.BorderRadius = 5;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold);
            button.Location = location;
            button.Size = new Size(width, 30);
            button.Text = text;
            button.TextColor = Color.White;
        }

        private void InitializeComponent()
        {
            components = new Container();
            LabelH1 = new Label();
            label1 = new Label();
            gradientPanel1 = new GradientPanel();
            PictureProfil = new PictureBox();
            LabelNama = new Label();
            LabelNik = new Label();
            LabelNoTelp = new Label();
            LabelAlamat = new Label();
            ButtonIdentitas = new RjButton();
            ButtonLampiran = new RjButton();
            label2 = new Label();
            gradientPanel2 = new GradientPanel();
            LabelJenis = new Label();
            label4 = new Label();
            LabelKet = new Label();
            label5 = new Label();
            ComboHasil = new ComboBox();
            ButtonPilih = new RjButton();
            ButtonUpload = new RjButton();
            LabelFile = new Label();
            gradientPanel3 = new GradientPanel();
            DataGGC = new GridGroupingControl();
            label3 = new Label();
            ButtonHapus = new RjButton();
            ButtonSelesai = new RjButton();
            ((ISupportInitialize) gradientPanel1).BeginInit();
            gradientPanel1.SuspendLayout();
            ((ISupportInitialize) PictureProfil).BeginInit();
            ((ISupportInitialize) gradientPanel2).BeginInit();
            gradientPanel2.SuspendLayout();
            ((ISupportInitialize) gradientPanel3).BeginInit();
            gradientPanel3.SuspendLayout();
            ((ISupportInitialize) DataGGC).BeginInit();
            SuspendLayout();
            // 
            // LabelH1
            // 
            LabelH1.AutoSize = true;
            LabelH1.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold);
            LabelH1.ForeColor = Color.DimGray;
            LabelH1.Location = new Point(15, 15);
            LabelH1.Name = "LabelH1";
            LabelH1.Text = "Proses Pengajuan";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 9F);
            label1.Location = new Point(16, 50);
            label1.Name = "label1";
            label1.Text = "Info Pemohon";
            // 
            // gradientPanel1
            // 
            gradientPanel1.BackColor = Color.White;
            gradientPanel1.BorderColor = Color.LightGray;
            gradientPanel1.BorderStyle = BorderStyle.FixedSingle;
            gradientPanel1.Controls.Add(ButtonIdentitas);
            gradientPanel1.Controls.Add(ButtonLampiran);
            gradientPanel1.Controls.Add(LabelAlamat);
            gradientPanel1.Controls.Add(LabelNoTelp);
            gradientPanel1.Controls.Add(LabelNik);
            gradientPanel1.Controls.Add(LabelNama);
            gradientPanel1.Controls.Add(PictureProfil);
            gradientPanel1.Location = new Point(19, 68);
            gradientPanel1.Name = "gradientPanel1";
            gradientPanel1.Size = new Size(596, 123);
            // 
            // PictureProfil
            // 
            PictureProfil.BackColor = Color.WhiteSmoke;
            PictureProfil.Location = new Point(15, 15);
            PictureProfil.Name = "PictureProfil";
            PictureProfil.Size = new Size(91, 91);
            PictureProfil.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // LabelNama
            // 
            LabelNama.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold);
            LabelNama.ForeColor = Color.DimGray;
            LabelNama.Location = new Point(115, 12);
            LabelNama.Name = "LabelNama";
            LabelNama.Size = new Size(270, 20);
            LabelNama.Text = "Mengambil data...";
            // 
            // LabelNik, LabelNoTelp, LabelAlamat
            // 
            SetInfoLabel(LabelNik, 41);
            SetInfoLabel(LabelNoTelp, 65);
            SetInfoLabel(LabelAlamat, 88);
            // 
            // ButtonIdentitas, ButtonLampiran
            // 
            SetButton(ButtonIdentitas, "IDENTITAS", Color.SteelBlue, new Point(391, 8), 96);
            ButtonIdentitas.Click += ButtonIdentitas_Click;
            SetButton(ButtonLampiran, "LAMPIRAN", Color.SteelBlue, new Point(493, 8), 96);
            ButtonLampiran.Click += ButtonLampiran_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 9F);
            label2.Location = new Point(16, 200);
            label2.Name = "label2";
            label2.Text = "Hasil Proses Pengajuan";
            // 
            // gradientPanel2
            // 
            gradientPanel2.BackColor = Color.Transparent;
            gradientPanel2.BorderColor = Color.LightGray;
            gradientPanel2.BorderStyle = BorderStyle.FixedSingle;
            gradientPanel2.Controls.Add(ButtonSelesai);
            gradientPanel2.Controls.Add(ButtonHapus);
            gradientPanel2.Controls.Add(gradientPanel3);
            gradientPanel2.Controls.Add(LabelFile);
            gradientPanel2.Controls.Add(ButtonUpload);
            gradientPanel2.Controls.Add(ButtonPilih);
            gradientPanel2.Controls.Add(ComboHasil);
            gradientPanel2.Controls.Add(label5);
            gradientPanel2.Controls.Add(LabelKet);
            gradientPanel2.Controls.Add(label4);
            gradientPanel2.Controls.Add(LabelJenis);
            gradientPanel2.Location = new Point(19, 218);
            gradientPanel2.Name = "gradientPanel2";
            gradientPanel2.Size = new Size(596, 440);
            // 
            // LabelJenis
            // 
            LabelJenis.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            LabelJenis.ForeColor = Color.DimGray;
            LabelJenis.Location = new Point(10, 14);
            LabelJenis.Name = "LabelJenis";
            LabelJenis.Size = new Size(578, 25);
            LabelJenis.Text = "Mengambil data...";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Segoe UI", 9F);
            label4.Location = new Point(12, 45);
            label4.Name = "label4";
            label4.Text = "Keterangan Pengajuan";
            // 
            // LabelKet
            // 
            LabelKet.BackColor = Color.White;
            LabelKet.BorderStyle = BorderStyle.FixedSingle;
            LabelKet.Font = new Font("Segoe UI", 9F, FontStyle.Bold | FontStyle.Italic);
            LabelKet.ForeColor = Color.Gray;
            LabelKet.Location = new Point(15, 63);
            LabelKet.Name = "LabelKet";
            LabelKet.Padding = new Padding(2, 3, 0, 0);
            LabelKet.Size = new Size(559, 39);
            LabelKet.Text = "-";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Segoe UI", 9F);
            label5.Location = new Point(12, 115);
            label5.Name = "label5";
            label5.Text = "Jenis Hasil Proses";
            // 
            // ComboHasil
            // 
            ComboHasil.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboHasil.Font = new Font("Segoe UI", 9.75F);
            ComboHasil.Location = new Point(15, 135);
            ComboHasil.Name = "ComboHasil";
            ComboHasil.Size = new Size(300, 25);
            // 
            // ButtonPilih, ButtonUpload
            // 
            SetButton(ButtonPilih, "PILIH FILE", Color.CornflowerBlue, new Point(374, 133), 100);
            ButtonPilih.Click += ButtonPilih_Click;
            SetButton(ButtonUpload, "UPLOAD", Color.SeaGreen, new Point(480, 133), 94);
            ButtonUpload.Click += ButtonUpload_Click;
            // 
            // LabelFile
            // 
            LabelFile.AutoEllipsis = true;
            LabelFile.Font = new Font("Segoe UI", 9F, FontStyle.Italic);
            LabelFile.ForeColor = Color.Gray;
            LabelFile.Location = new Point(12, 168);
            LabelFile.Name = "LabelFile";
            LabelFile.Size = new Size(562, 15);
            LabelFile.Text = "-";
            // 
            // gradientPanel3
            // 
            gradientPanel3.BackColor = Color.White;
            gradientPanel3.BorderColor = Color.DimGray;
            gradientPanel3.BorderStyle = BorderStyle.FixedSingle;
            gradientPanel3.Controls.Add(DataGGC);
            gradientPanel3.Controls.Add(label3);
            gradientPanel3.Location = new Point(15, 192);
            gradientPanel3.Name = "gradientPanel3";
            gradientPanel3.Size = new Size(559, 190);
            // 
            // DataGGC
            // 
            DataGGC.AlphaBlendSelectionColor = Color.FromArgb(130, 240, 240, 240);
            DataGGC.Appearance.ColumnHeaderCell.Interior = new BrushInfo(SystemColors.Control);
            DataGGC.BackColor = SystemColors.Window;
            DataGGC.BorderStyle = BorderStyle.None;
            DataGGC.ColorStyles = ColorStyles.Office2016White;
            DataGGC.Dock = DockStyle.Fill;
            DataGGC.Font = new Font("Segoe UI", 9.75F);
            DataGGC.GridOfficeScrollBars = OfficeScrollBars.Metro;
            DataGGC.GridVisualStyles = GridVisualStyles.Office2016White;
            DataGGC.Name = "DataGGC";
            DataGGC.ShowCurrentCellBorderBehavior = GridShowCurrentCellBorder.HideAlways;
            DataGGC.TableDescriptor.AllowNew = false;
            DataGGC.TableDescriptor.TableOptions.CaptionRowHeight = 32;
            DataGGC.TableDescriptor.TableOptions.ColumnHeaderRowHeight = 28;
            DataGGC.TableDescriptor.TableOptions.RecordRowHeight = 28;
            DataGGC.TableOptions.SelectionBackColor = Color.FromArgb(240, 240, 240);
            DataGGC.TableOptions.SelectionTextColor = Color.DimGray;
            DataGGC.TopLevelGroupOptions.ShowColumnHeaders = true;
            DataGGC.Visible = false;
            DataGGC.TableControlCurrentCellActivating += DataGGC_TableControlCurrentCellActivating;
            DataGGC.TableControlCellDoubleClick += DataGGC_TableControlCellDoubleClick;
            DataGGC.SelectedRecordsChanged += DataGGC_SelectedRecordsChanged;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label3.Font = new Font("Segoe UI", 20.25F, FontStyle.Bold);
            label3.ForeColor = Color.Silver;
            label3.Location = new Point(-2, 74);
            label3.Name = "label3";
            label3.Size = new Size(561, 41);
            label3.Text = "Tidak ada data";
            label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ButtonHapus, ButtonSelesai
            // 
            SetButton(ButtonHapus, "HAPUS", Color.Crimson, new Point(15, 394), 94);
            ButtonHapus.Click += ButtonHapus_Click;
            SetButton(ButtonSelesai, "SELESAI", Color.DarkOrchid, new Point(480, 394), 94);
            ButtonSelesai.Click += ButtonSelesai_Click;
            // 
            // UploadProsesPengajuan
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(634, 677);
            Controls.Add(gradientPanel2);
            Controls.Add(label2);
            Controls.Add(gradientPanel1);
            Controls.Add(label1);
            Controls.Add(LabelH1);
            Font = new Font("Segoe UI", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UploadProsesPengajuan";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Proses Pengajuan";
            FormClosed += UploadProsesPengajuan_FormClosed;
            Load += UploadProsesPengajuan_Load;
            ((ISupportInitialize) gradientPanel1).EndInit();
            gradientPanel1.ResumeLayout(false);
            ((ISupportInitialize) PictureProfil).EndInit();
            ((ISupportInitialize) gradientPanel2).EndInit();
            gradientPanel2.ResumeLayout(false);
            gradientPanel2.PerformLayout();
            ((ISupportInitialize) gradientPanel3).EndInit();
            gradientPanel3.ResumeLayout(false);
            ((ISupportInitialize) DataGGC).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
