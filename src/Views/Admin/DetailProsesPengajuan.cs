/*
 * A read-only dialog that shows the outcome of one processed application: who applied, the
 * service, the status, the note, the staff member, and a grid of result files. The caller fills
 * the public fields, and the Load event runs InitData, which copies them into the labels, colours
 * the status, downloads the applicant photo and has the controller fill the grid. Selecting a grid
 * row caches that file's id and name, and a double-click downloads the file into a per-instance
 * temporary folder. The form tries to delete that folder when it closes.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.Interfaces;
using id.go.torlator.fenlerio.adminduk.RestApi;
using id.go.torlator.fenlerio.adminduk.Views.Common;
using Syncfusion.Grouping;
using Image = System.Drawing.Image;

#endregion

namespace id.go.torlator.fenlerio.adminduk.Views.Admin
{
    public sealed class DetailProsesPengajuan : Form
    {
        private readonly PengajuanController _controller = new PengajuanController();
        private readonly ImageHelper _imageHelper = new ImageHelper();
        private readonly NotifHelper _notifHelper = new NotifHelper();
        /// <summary>
        /// A random folder name under the system temp path, one per form instance. It is not
        /// created here; it is used as the controller's work folder and as the download target, and
        /// FormClosed removes it.
        /// </summary>
        private readonly string _tempFolder = Path.GetTempPath() + Path.GetRandomFileName();

        /// <summary>
        /// These must be set before the form is shown, because InitData reads them once during Load
        /// and never refreshes the labels afterwards.
        /// </summary>
        public int IdProses;
        public int IdPengajuan;
        public int IdPemohon;
        public string JenisLayanan;
        public string NamaPemohon;
        public string IdentitasPemohon;
        public string NoTelp;
        public string AlamatPemohon;
        public string TanggalSelesai;
        public string StatusProses;
        public string KetProses;
        public string NamaPegawai;

        public bool IsDataSaved;
        /// <summary>
        /// Stays null until a grid row is selected, so a double-click before any selection
        /// downloads nothing.
        /// </summary>
        private int? _idData;
        private string _fileName;

        public DetailProsesPengajuan()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
        }

        /// <summary>
        /// Because this is async void and runs inside a using block, the wait cursor stays up until
        /// both the photo download and the grid request have returned.
        /// </summary>
        private async void InitData()
        {
            using (new WaitCursor(this, false))
            {
                // The work folder is assigned before GetDataFileHasil so that the controller works
                // in this form's temporary folder.
                _controller.WorkFolder = _tempFolder;
                LabelNama.Text = NamaPemohon;
                LabelNik.Text = IdentitasPemohon;
                LabelNoTelp.Text = NoTelp;
                LabelAlamat.Text = AlamatPemohon;
                LabelJenis.Text = JenisLayanan;
                LabelStatus.Text = StatusProses;
                LabelTanggalProses.Text = TanggalSelesai;
                LabelKet.Text = KetProses;
                LabelPegawai.Text = NamaPegawai;

                // Only exact matches get a colour: "SELESAI DIPROSES" is green, "DIBATALKAN" is
                // red, and any other value, including null, falls back to dim gray.
                switch (StatusProses) 
                { 
                    case "SELESAI DIPROSES":
                        LabelStatus.ForeColor = Color.Green;
                        break;
                    case "DIBATALKAN":
                        LabelStatus.ForeColor = Color.Red;
                        break;
                    default:
                        LabelStatus.ForeColor = Color.DimGray;
                        break;
                }

                var res = await new InfoRest().DownloadFotoPemohon(IdPemohon);
                PictureProfil.Image = _imageHelper.BytesToImage(res);

                // The form itself is passed in alongside the grid, so the controller fills DataGGC
                // for this process id.
                _controller.GetDataFileHasil(IdProses, DataGGC, this);

            }
        }

        private void DetailProsesPengajuan_Load(object sender, EventArgs e)
        {
            InitData();
        }

        /// <summary>
        /// Deletes the whole temporary tree, including downloaded files, and writes any failure to
        /// the console so that closing the form is never blocked.
        /// </summary>
        private void DetailProsesPengajuan_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (Directory.Exists(_tempFolder))
                {
                    Directory.Delete(_tempFolder, true);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }

        /// <summary>
        /// The identity icon opens the attachment list with kind "2" for this application and
        /// applicant; the attachment icon below uses kind "1".
        /// </summary>
        private void PictureIdentitas_Click(object sender, EventArgs e)
        {
            new DaftarLampiran
            {
                JenisLampiran = "2",
                IdData = IdPengajuan,
                IdPemohon = IdPemohon
            }.ShowDialog();
        }

        private void PictureLampiran_Click(object sender, EventArgs e)
        {
            new DaftarLampiran
            {
                JenisLampiran = "1",
                IdData = IdPengajuan,
                IdPemohon = IdPemohon
            }.ShowDialog();
        }


        #region DATA_TABEL

        private void DataGGC_TableControlCurrentCellActivating(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlCurrentCellActivatingEventArgs e)
        {
            // Every activation is redirected to column 0, whichever cell the user clicked.
            e.Inner.ColIndex = 0;
        }

        private void DataGGC_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            // Both values come from the named columns of the selected record and feed the
            // double-click download.
            _idData = DataGridHelper.GetCellValue<int>(DataGGC, "file_id");
            _fileName = DataGridHelper.GetCellValue<string>(DataGGC, "file_name");
        }

        private void DataGGC_TableControlCellDoubleClick(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlCellClickEventArgs e)
        {
            if (!_idData.HasValue) return;

            // Uses the id and name cached by the last selection rather than the cell that was
            // double-clicked.
            _controller.DownloadHasil(_tempFolder, IdPengajuan, IdPemohon, _fileName, this, true);
        }
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private Label LabelH1;
        private Label LabelCari;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private PictureBox PictureProfil;
        private Label LabelNama;
        private Label LabelAlamat;
        private Label LabelNoTelp;
        private Label LabelNik;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel2;
        private Label label8;
        private ToolTip toolTip1;
        private Label LabelJenis;
        private Label label5;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel3;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl DataGGC;
        private Label label3;
        private Label LabelKet;
        private Label LabelTanggalProses;
        private Label LabelStatus;
        private PictureBox PictureIdentitas;
        private PictureBox PictureLampiran;
        private Label LabelPegawai;
        private Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid starts hidden, leaving the "Tidak ada data" label visible behind it, and the
        /// labels show placeholder text until InitData overwrites them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailProsesPengajuan));
            this.LabelH1 = new Label();
            this.LabelCari = new Label();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.PictureIdentitas = new PictureBox();
            this.PictureLampiran = new PictureBox();
            this.LabelAlamat = new Label();
            this.LabelNoTelp = new Label();
            this.LabelNik = new Label();
            this.pictureBox4 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.LabelNama = new Label();
            this.PictureProfil = new PictureBox();
            this.gradientPanel2 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.LabelKet = new Label();
            this.gradientPanel3 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.DataGGC = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.label3 = new Label();
            this.label5 = new Label();
            this.LabelJenis = new Label();
            this.label8 = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.LabelTanggalProses = new Label();
            this.LabelStatus = new Label();
            this.label1 = new Label();
            this.LabelPegawai = new Label();
            ((System.ComponentModel.ISupportInitialize) this.gradientPanel1).BeginInit();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.PictureIdentitas).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.PictureLampiran).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.pictureBox4).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.pictureBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.PictureProfil).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.gradientPanel2).BeginInit();
            this.gradientPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.gradientPanel3).BeginInit();
            this.gradientPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.DataGGC).BeginInit();
            this.SuspendLayout();
            // 
            // LabelH1
            // 
            this.LabelH1.AutoSize = true;
            this.LabelH1.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelH1.ForeColor = Color.DimGray;
            this.LabelH1.Location = new Point(15, 15);
            this.LabelH1.Name = "LabelH1";
            this.LabelH1.Size = new Size(170, 20);
            this.LabelH1.TabIndex = 17;
            this.LabelH1.Text = "Hasil Proses Pengajuan";
            this.LabelH1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabelCari
            // 
            this.LabelCari.AutoSize = true;
            this.LabelCari.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.LabelCari.Location = new Point(16, 70);
            this.LabelCari.Name = "LabelCari";
            this.LabelCari.Size = new Size(83, 15);
            this.LabelCari.TabIndex = 19;
            this.LabelCari.Text = "Info Pemohon";
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gradientPanel1.BackColor = Color.White;
            this.gradientPanel1.Border3DStyle = Border3DStyle.Flat;
            this.gradientPanel1.BorderColor = Color.LightGray;
            this.gradientPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.gradientPanel1.Controls.Add(this.PictureIdentitas);
            this.gradientPanel1.Controls.Add(this.PictureLampiran);
            this.gradientPanel1.Controls.Add(this.LabelAlamat);
            this.gradientPanel1.Controls.Add(this.LabelNoTelp);
            this.gradientPanel1.Controls.Add(this.LabelNik);
            this.gradientPanel1.Controls.Add(this.pictureBox4);
            this.gradientPanel1.Controls.Add(this.pictureBox3);
            this.gradientPanel1.Controls.Add(this.pictureBox2);
            this.gradientPanel1.Controls.Add(this.LabelNama);
            this.gradientPanel1.Controls.Add(this.PictureProfil);
            this.gradientPanel1.Location = new Point(19, 88);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new Size(596, 123);
            this.gradientPanel1.TabIndex = 0;
            // 
            // PictureIdentitas
            // 
            this.PictureIdentitas.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.PictureIdentitas.Cursor = Cursors.Hand;
            this.PictureIdentitas.Image = (Image) resources.GetObject("PictureIdentitas.Image");
            this.PictureIdentitas.Location = new Point(523, 8);
            this.PictureIdentitas.Name = "PictureIdentitas";
            this.PictureIdentitas.Size = new Size(28, 28);
            this.PictureIdentitas.TabIndex = 93;
            this.PictureIdentitas.TabStop = false;
            this.toolTip1.SetToolTip(this.PictureIdentitas, "Identitas Pemohon...");
            this.PictureIdentitas.Click += new EventHandler(this.PictureIdentitas_Click);
            // 
            // PictureLampiran
            // 
            this.PictureLampiran.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.PictureLampiran.Cursor = Cursors.Hand;
            this.PictureLampiran.Image = (Image) resources.GetObject("PictureLampiran.Image");
            this.PictureLampiran.Location = new Point(557, 8);
            this.PictureLampiran.Name = "PictureLampiran";
            this.PictureLampiran.Size = new Size(28, 28);
            this.PictureLampiran.SizeMode = PictureBoxSizeMode.CenterImage;
            this.PictureLampiran.TabIndex = 92;
            this.PictureLampiran.TabStop = false;
            this.toolTip1.SetToolTip(this.PictureLampiran, "Lampiran Pengajuan...");
            this.PictureLampiran.Click += new EventHandler(this.PictureLampiran_Click);
            // 
            // LabelAlamat
            // 
            this.LabelAlamat.BackColor = Color.Transparent;
            this.LabelAlamat.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelAlamat.ForeColor = Color.Gray;
            this.LabelAlamat.Location = new Point(145, 88);
            this.LabelAlamat.Name = "LabelAlamat";
            this.LabelAlamat.Size = new Size(444, 15);
            this.LabelAlamat.TabIndex = 89;
            this.LabelAlamat.Text = "Mengambil data...";
            // 
            // LabelNoTelp
            // 
            this.LabelNoTelp.BackColor = Color.Transparent;
            this.LabelNoTelp.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelNoTelp.ForeColor = Color.Gray;
            this.LabelNoTelp.Location = new Point(145, 65);
            this.LabelNoTelp.Name = "LabelNoTelp";
            this.LabelNoTelp.Size = new Size(444, 15);
            this.LabelNoTelp.TabIndex = 88;
            this.LabelNoTelp.Text = "Mengambil data...";
            // 
            // LabelNik
            // 
            this.LabelNik.BackColor = Color.Transparent;
            this.LabelNik.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelNik.ForeColor = Color.Gray;
            this.LabelNik.Location = new Point(145, 41);
            this.LabelNik.Name = "LabelNik";
            this.LabelNik.Size = new Size(444, 15);
            this.LabelNik.TabIndex = 87;
            this.LabelNik.Text = "Mengambil data...";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = (Image) resources.GetObject("pictureBox4.Image");
            this.pictureBox4.Location = new Point(119, 86);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(20, 20);
            this.pictureBox4.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox4.TabIndex = 21;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = (Image) resources.GetObject("pictureBox3.Image");
            this.pictureBox3.Location = new Point(119, 38);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(20, 20);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 20;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = (Image) resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(119, 62);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(20, 20);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 19;
            this.pictureBox2.TabStop = false;
            // 
            // LabelNama
            // 
            this.LabelNama.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelNama.ForeColor = Color.DimGray;
            this.LabelNama.Location = new Point(115, 12);
            this.LabelNama.Name = "LabelNama";
            this.LabelNama.Size = new Size(402, 20);
            this.LabelNama.TabIndex = 18;
            this.LabelNama.Text = "Mengambil data...";
            // 
            // PictureProfil
            // 
            this.PictureProfil.BackColor = Color.WhiteSmoke;
            this.PictureProfil.Location = new Point(15, 15);
            this.PictureProfil.Name = "PictureProfil";
            this.PictureProfil.Size = new Size(91, 91);
            this.PictureProfil.SizeMode = PictureBoxSizeMode.Zoom;
            this.PictureProfil.TabIndex = 0;
            this.PictureProfil.TabStop = false;
            // 
            // gradientPanel2
            // 
            this.gradientPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gradientPanel2.BackColor = Color.Transparent;
            this.gradientPanel2.Border3DStyle = Border3DStyle.Flat;
            this.gradientPanel2.BorderColor = Color.LightGray;
            this.gradientPanel2.BorderStyle = BorderStyle.FixedSingle;
            this.gradientPanel2.Controls.Add(this.LabelPegawai);
            this.gradientPanel2.Controls.Add(this.label1);
            this.gradientPanel2.Controls.Add(this.LabelKet);
            this.gradientPanel2.Controls.Add(this.gradientPanel3);
            this.gradientPanel2.Controls.Add(this.label5);
            this.gradientPanel2.Controls.Add(this.LabelJenis);
            this.gradientPanel2.Location = new Point(19, 239);
            this.gradientPanel2.Name = "gradientPanel2";
            this.gradientPanel2.Size = new Size(596, 372);
            this.gradientPanel2.TabIndex = 1;
            // 
            // LabelKet
            // 
            this.LabelKet.BackColor = Color.White;
            this.LabelKet.BorderStyle = BorderStyle.FixedSingle;
            this.LabelKet.FlatStyle = FlatStyle.Flat;
            this.LabelKet.Font = new Font("Segoe UI", 9F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            this.LabelKet.ForeColor = Color.Gray;
            this.LabelKet.Location = new Point(15, 131);
            this.LabelKet.Name = "LabelKet";
            this.LabelKet.Padding = new Padding(2, 3, 0, 0);
            this.LabelKet.Size = new Size(559, 39);
            this.LabelKet.TabIndex = 88;
            this.LabelKet.Text = "-";
            // 
            // gradientPanel3
            // 
            this.gradientPanel3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gradientPanel3.BackColor = Color.White;
            this.gradientPanel3.Border3DStyle = Border3DStyle.Flat;
            this.gradientPanel3.BorderColor = Color.DimGray;
            this.gradientPanel3.BorderStyle = BorderStyle.FixedSingle;
            this.gradientPanel3.Controls.Add(this.DataGGC);
            this.gradientPanel3.Controls.Add(this.label3);
            this.gradientPanel3.Location = new Point(15, 189);
            this.gradientPanel3.Name = "gradientPanel3";
            this.gradientPanel3.Size = new Size(559, 165);
            this.gradientPanel3.TabIndex = 53;
            // 
            // DataGGC
            // 
            this.DataGGC.AlphaBlendSelectionColor = Color.FromArgb(130, 240, 240, 240);
            this.DataGGC.Appearance.ColumnHeaderCell.Interior = new Syncfusion.Drawing.BrushInfo(SystemColors.Control);
            this.DataGGC.BackColor = SystemColors.Window;
            this.DataGGC.BorderStyle = BorderStyle.None;
            this.DataGGC.ColorStyles = Syncfusion.Windows.Forms.ColorStyles.Office2016White;
            this.DataGGC.Dock = DockStyle.Fill;
            this.DataGGC.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.DataGGC.GridOfficeScrollBars = Syncfusion.Windows.Forms.OfficeScrollBars.Metro;
            this.DataGGC.GridVisualStyles = Syncfusion.Windows.Forms.GridVisualStyles.Office2016White;
            this.DataGGC.Location = new Point(0, 0);
            this.DataGGC.Name = "DataGGC";
            this.DataGGC.Office2016ScrollBarsColorScheme = Syncfusion.Windows.Forms.ScrollBarOffice2016ColorScheme.White;
            this.DataGGC.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.HideAlways;
            this.DataGGC.Size = new Size(557, 163);
            this.DataGGC.TabIndex = 0;
            this.DataGGC.TableDescriptor.AllowNew = false;
            this.DataGGC.TableDescriptor.TableOptions.CaptionRowHeight = 32;
            this.DataGGC.TableDescriptor.TableOptions.ColumnHeaderRowHeight = 28;
            this.DataGGC.TableDescriptor.TableOptions.RecordRowHeight = 28;
            this.DataGGC.TableOptions.SelectionBackColor = Color.FromArgb(240, 240, 240);
            this.DataGGC.TableOptions.SelectionTextColor = Color.DimGray;
            this.DataGGC.TopLevelGroupOptions.ShowColumnHeaders = true;
            this.DataGGC.UseRightToLeftCompatibleTextBox = true;
            this.DataGGC.VersionInfo = "17.3460.0.26";
            this.DataGGC.Visible = false;
            this.DataGGC.TableControlCurrentCellActivating += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlCurrentCellActivatingEventHandler(this.DataGGC_TableControlCurrentCellActivating);
            this.DataGGC.TableControlCellDoubleClick += new Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlCellClickEventHandler(this.DataGGC_TableControlCellDoubleClick);
            this.DataGGC.SelectedRecordsChanged += new SelectedRecordsChangedEventHandler(this.DataGGC_SelectedRecordsChanged);
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label3.Font = new Font("Segoe UI", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label3.ForeColor = Color.Silver;
            this.label3.Location = new Point(-2, 61);
            this.label3.Name = "label3";
            this.label3.Size = new Size(561, 41);
            this.label3.TabIndex = 25;
            this.label3.Text = "Tidak ada data";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label5.Location = new Point(12, 113);
            this.label5.Name = "label5";
            this.label5.Size = new Size(104, 15);
            this.label5.TabIndex = 43;
            this.label5.Text = "Keterangan Proses";
            // 
            // LabelJenis
            // 
            this.LabelJenis.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelJenis.ForeColor = Color.DimGray;
            this.LabelJenis.Location = new Point(10, 14);
            this.LabelJenis.Name = "LabelJenis";
            this.LabelJenis.Size = new Size(578, 25);
            this.LabelJenis.TabIndex = 35;
            this.LabelJenis.Text = "Mengambil data...";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label8.Location = new Point(16, 221);
            this.label8.Name = "label8";
            this.label8.Size = new Size(129, 15);
            this.label8.TabIndex = 34;
            this.label8.Text = "Hasil Proses Pengajuan";
            // 
            // LabelTanggalProses
            // 
            this.LabelTanggalProses.BackColor = Color.Transparent;
            this.LabelTanggalProses.Font = new Font("Segoe UI", 9F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            this.LabelTanggalProses.ForeColor = Color.Gray;
            this.LabelTanggalProses.Location = new Point(386, 70);
            this.LabelTanggalProses.Name = "LabelTanggalProses";
            this.LabelTanggalProses.Size = new Size(232, 15);
            this.LabelTanggalProses.TabIndex = 89;
            this.LabelTanggalProses.Text = "Tanggal Proses";
            this.LabelTanggalProses.TextAlign = ContentAlignment.MiddleRight;
            // 
            // LabelStatus
            // 
            this.LabelStatus.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelStatus.ForeColor = Color.DimGray;
            this.LabelStatus.Location = new Point(391, 15);
            this.LabelStatus.Name = "LabelStatus";
            this.LabelStatus.Size = new Size(229, 20);
            this.LabelStatus.TabIndex = 90;
            this.LabelStatus.Text = "-";
            this.LabelStatus.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(12, 57);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 15);
            this.label1.TabIndex = 89;
            this.label1.Text = "Diproses Oleh";
            // 
            // LabelPegawai
            // 
            this.LabelPegawai.BackColor = Color.White;
            this.LabelPegawai.BorderStyle = BorderStyle.FixedSingle;
            this.LabelPegawai.FlatStyle = FlatStyle.Flat;
            this.LabelPegawai.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelPegawai.ForeColor = Color.Gray;
            this.LabelPegawai.Location = new Point(15, 76);
            this.LabelPegawai.Name = "LabelPegawai";
            this.LabelPegawai.Padding = new Padding(2, 4, 0, 0);
            this.LabelPegawai.Size = new Size(559, 28);
            this.LabelPegawai.TabIndex = 90;
            this.LabelPegawai.Text = "NAMA";
            // 
            // DetailProsesPengajuan
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(634, 633);
            this.Controls.Add(this.LabelStatus);
            this.Controls.Add(this.LabelTanggalProses);
            this.Controls.Add(this.gradientPanel2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.LabelCari);
            this.Controls.Add(this.LabelH1);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailProsesPengajuan";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Hasil Proses Pengajuan";
            this.FormClosed += new FormClosedEventHandler(this.DetailProsesPengajuan_FormClosed);
            this.Load += new EventHandler(this.DetailProsesPengajuan_Load);
            ((System.ComponentModel.ISupportInitialize) this.gradientPanel1).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) this.PictureIdentitas).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.PictureLampiran).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.pictureBox4).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.pictureBox3).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.PictureProfil).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.gradientPanel2).EndInit();
            this.gradientPanel2.ResumeLayout(false);
            this.gradientPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) this.gradientPanel3).EndInit();
            this.gradientPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) this.DataGGC).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


    }
}
