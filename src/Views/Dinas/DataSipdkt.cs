/*
 * Lists incoming SiPDKT collaboration requests and lets the user process one or view its
 * attachments. LoadData clears the selection and asks the controller to fill the grid. Selecting a
 * row stores its pengajuan_id in _idData, and PROSES, LAMPIRAN and a double-click all require that
 * value. Processing first updates the request's status, then opens UploadProsesPengajuan with the
 * row's values. The list reloads only when that dialog reports saved data. The search box filters
 * through the same controller's BindData.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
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
    /// Incoming SiPDKT collaboration requests. Opening one marks it read and opens
    /// UploadProsesPengajuan in its SiPDKT mode.
    /// </summary>
    public sealed class DataSipdkt : Form
    {
        /// <summary>
        /// The same instance both fills the grid and holds the BindData that the search filter
        /// changes.
        /// </summary>
        private readonly PengajuanController _controller = new PengajuanController();
        private readonly NotifHelper _notifHelper = new NotifHelper();
        /// <summary>
        /// pengajuan_id of the selected record; null until a record is selected or after a reload.
        /// </summary>
        private int? _idData;

        private IContainer components;
        private RjButton ButtonProses;
        private RjButton ButtonLampiran;
        private RjButton ButtonRefresh;
        private RjButton ButtonMenu;
        private RjButton ButtonClose;
        private RjTextBox TextCari;
        private GradientPanel gradientPanel1;
        private Label label3;
        private GridGroupingControl DataGGC;
        private ContextMenuStrip cmsMenu;
        private ToolStripMenuItem TsmExportXls;
        private ToolStripMenuItem TsmExportPdf;

        /// <summary>
        /// Loading is deferred to the Load event.
        /// </summary>
        public DataSipdkt()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
        }

        /// <summary>
        /// Clearing _idData here means an action after a reload needs a fresh selection.
        /// </summary>
        private void LoadData()
        {
            _idData = null;
            _controller.GetDataSiPdktMasuk(DataGGC, this);
        }

        private void DataSipdkt_Load(object sender, EventArgs e)
        {
            Dock = DockStyle.Fill;
            LoadData();
        }

        /// <summary>
        /// Requires a MainForm MDI parent; FormClosed restores the panel hidden here.
        /// </summary>
        private void DataSipdkt_Shown(object sender, EventArgs e)
        {
            ((MainForm) MdiParent).ShowPanel = false;
            ((MainForm) MdiParent).RemoveChildBorder();
        }

        private void DataSipdkt_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((MainForm) MdiParent).ShowPanel = true;
        }

        private void ButtonProses_Click(object sender, EventArgs e)
        {
            // With no row selected, only a warning is shown.
            if (!_idData.HasValue)
            {
                _notifHelper.MsgBoxWarning(@"Pilih data yang akan diproses.", @"");
                return;
            }

            var jenisLayanan = DataGridHelper.GetCellValue<string>(DataGGC, "Jenis Layanan");
            // The status update runs before the dialog opens, so it happens even if the dialog is
            // then closed without saving.
            _controller.UpdateStatusSipdkt(_idData.Value, jenisLayanan);

            // Joins the four address columns; for RT "003", RW/Ling "02", Kelurahan "A" and
            // Kecamatan "B" it gives "RT 003, Ling. 02, Kel. A Kec. B".
            var alamatPemohon = "RT " + DataGridHelper.GetCellValue<string>(DataGGC, "RT")
                                      + ", Ling. " + DataGridHelper.GetCellValue<string>(DataGGC, "RW/Ling")
                                      + ", Kel. " + DataGridHelper.GetCellValue<string>(DataGGC, "Kelurahan")
                                      + " Kec. " + DataGridHelper.GetCellValue<string>(DataGGC, "Kecamatan");

            // IsSipdkt puts the upload form in its SiPDKT mode. IdProses comes from the grid,
            // while IdPengajuan is the stored selection.
            var frm = new UploadProsesPengajuan
            {
                IsSipdkt = true,
                IdProses = DataGridHelper.GetCellValue<int>(DataGGC, "proses_id"),
                IdPengajuan = _idData.Value,
                IdPemohon = DataGridHelper.GetCellValue<int>(DataGGC, "pengguna_id"),
                JenisLayanan = jenisLayanan,
                NamaPemohon = DataGridHelper.GetCellValue<string>(DataGGC, "Nama Pemohon"),
                IdentitasPemohon = @"NIK: " + DataGridHelper.GetCellValue<string>(DataGGC, "N.I.K"),
                NoTelp = DataGridHelper.GetCellValue<string>(DataGGC, "No. Telp"),
                KetPengajuan = DataGridHelper.GetCellValue<string>(DataGGC, "Keterangan"),
                AlamatPemohon = alamatPemohon
            };
            frm.ShowDialog();
            frm.Dispose();

            // A reload also clears _idData, so the processed row is no longer selected.
            if (frm.IsDataSaved) LoadData();
        }

        private void ButtonLampiran_Click(object sender, EventArgs e)
        {
            if (!_idData.HasValue)
            {
                _notifHelper.MsgBoxWarning(@"Pilih data yang akan dilihat lampirannya.", @"");
                return;
            }

            // Shows the attachments of the selected request, keyed by its pengajuan_id and the
            // applicant's pengguna_id.
            new DaftarLampiran
            {
                JenisLampiran = "3",
                IdData = _idData.Value,
                IdPemohon = DataGridHelper.GetCellValue<int>(DataGGC, "pengguna_id")
            }.ShowDialog();
        }

        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void ButtonMenu_Click(object sender, EventArgs e)
        {
            cmsMenu.Show(this, ButtonMenu.Left, ButtonMenu.Top + ButtonMenu.Height);
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TsmExportXls_Click(object sender, EventArgs e)
        {
            // Export is skipped while the grid is hidden.
            if (!DataGGC.Visible) return;
            var fileName = DataGridHelper.ExportDataGridToXls(DataGGC, Text);
            if (string.IsNullOrEmpty(fileName)) return;
            Process.Start(fileName);
        }

        private void TsmExportPdf_Click(object sender, EventArgs e)
        {
            if (!DataGGC.Visible) return;
            var fileName = DataGridHelper.ExportDataGridToPdf(DataGGC, Text);
            if (string.IsNullOrEmpty(fileName)) return;
            Process.Start(fileName);
        }

        private void DataGGC_TableControlCurrentCellActivating(object sender, GridTableControlCurrentCellActivatingEventArgs e)
        {
            // Any activated cell is redirected to column 0.
            e.Inner.ColIndex = 0;
        }

        private void DataGGC_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            // Unlike the history form, the stored key here is pengajuan_id, not proses_id.
            _idData = DataGridHelper.GetCellValue<int>(DataGGC, "pengajuan_id");
        }

        private void DataGGC_TableControlCellDoubleClick(object sender, GridTableControlCellClickEventArgs e)
        {
            if (!_idData.HasValue) return;
            // A double-click behaves exactly like pressing PROSES.
            ButtonProses_Click(sender, e);
        }

        private void TextCari__TextChanged(object sender, EventArgs e)
        {
            if (!DataGGC.Visible) return;
            // The escaped, trimmed text filters on service kind or applicant name; an empty box
            // matches every non-null value.
            var keyword = DataProsesPengajuan.EscapeLikeValue(TextCari.Texts.Trim());
            _controller.BindData.Filter = $"[Jenis Layanan] LIKE '%{keyword}%' OR [Nama Pemohon] LIKE '%{keyword}%'";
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
        /// Each button has its own handler here, and the grid starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            gradientPanel1 = new GradientPanel();
            DataGGC = new GridGroupingControl();
            label3 = new Label();
            cmsMenu = new ContextMenuStrip(components);
            TsmExportXls = new ToolStripMenuItem();
            TsmExportPdf = new ToolStripMenuItem();
            TextCari = new RjTextBox();
            ButtonClose = new RjButton();
            ButtonMenu = new RjButton();
            ButtonRefresh = new RjButton();
            ButtonLampiran = new RjButton();
            ButtonProses = new RjButton();
            ((ISupportInitialize) gradientPanel1).BeginInit();
            gradientPanel1.SuspendLayout();
            ((ISupportInitialize) DataGGC).BeginInit();
            cmsMenu.SuspendLayout();
            SuspendLayout();
            // 
            // gradientPanel1
            // 
            gradientPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gradientPanel1.BorderColor = Color.Silver;
            gradientPanel1.BorderStyle = BorderStyle.FixedSingle;
            gradientPanel1.Controls.Add(DataGGC);
            gradientPanel1.Controls.Add(label3);
            gradientPanel1.Location = new Point(12, 61);
            gradientPanel1.Name = "gradientPanel1";
            gradientPanel1.Size = new Size(876, 527);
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
            DataGGC.GridOfficeScrollBars = OfficeScrollBars.Office2016;
            DataGGC.GridVisualStyles = GridVisualStyles.Office2016White;
            DataGGC.Name = "DataGGC";
            DataGGC.ShowCurrentCellBorderBehavior = GridShowCurrentCellBorder.GrayWhenLostFocus;
            DataGGC.ShowGroupDropArea = true;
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
            label3.Location = new Point(3, 242);
            label3.Name = "label3";
            label3.Size = new Size(868, 41);
            label3.Text = "Tidak ada data";
            label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmsMenu
            // 
            cmsMenu.Items.AddRange(new ToolStripItem[] {TsmExportXls, TsmExportPdf});
            cmsMenu.Name = "cmsMenu";
            // 
            // TsmExportXls
            // 
            TsmExportXls.Name = "TsmExportXls";
            TsmExportXls.Size = new Size(170, 30);
            TsmExportXls.Text = "Export ke Excel...";
            TsmExportXls.Click += TsmExportXls_Click;
            // 
            // TsmExportPdf
            // 
            TsmExportPdf.Name = "TsmExportPdf";
            TsmExportPdf.Size = new Size(170, 30);
            TsmExportPdf.Text = "Export ke PDF...";
            TsmExportPdf.Click += TsmExportPdf_Click;
            // 
            // TextCari
            // 
            TextCari.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            TextCari.BackColor = SystemColors.Window;
            TextCari.BorderColor = Color.Silver;
            TextCari.BorderFocusColor = Color.DarkOrange;
            TextCari.BorderRadius = 5;
            TextCari.BorderSize = 1;
            TextCari.Font = new Font("Segoe UI", 10.5F);
            TextCari.ForeColor = Color.FromArgb(64, 64, 64);
            TextCari.Location = new Point(598, 13);
            TextCari.Name = "TextCari";
            TextCari.Padding = new Padding(10, 7, 10, 7);
            TextCari.PlaceholderColor = Color.DarkGray;
            TextCari.PlaceholderText = "CARI DATA";
            TextCari.Size = new Size(250, 34);
            TextCari._TextChanged += TextCari__TextChanged;
            // 
            // ButtonClose
            // 
            ButtonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonClose.BackgroundColor = Color.White;
            ButtonClose.BorderColor = Color.Silver;
            ButtonClose.BorderRadius = 5;
            ButtonClose.BorderSize = 1;
            ButtonClose.FlatStyle = FlatStyle.Flat;
            ButtonClose.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonClose.Location = new Point(855, 12);
            ButtonClose.Name = "ButtonClose";
            ButtonClose.Size = new Size(33, 36);
            ButtonClose.Text = "X";
            ButtonClose.TextColor = Color.DimGray;
            ButtonClose.Click += ButtonClose_Click;
            // 
            // ButtonMenu
            // 
            ButtonMenu.BackgroundColor = Color.CornflowerBlue;
            ButtonMenu.BorderRadius = 5;
            ButtonMenu.FlatStyle = FlatStyle.Flat;
            ButtonMenu.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonMenu.Location = new Point(333, 12);
            ButtonMenu.Name = "ButtonMenu";
            ButtonMenu.Size = new Size(33, 36);
            ButtonMenu.Text = "≡";
            ButtonMenu.TextColor = Color.White;
            ButtonMenu.Click += ButtonMenu_Click;
            // 
            // ButtonRefresh
            // 
            ButtonRefresh.BackgroundColor = Color.DarkOrchid;
            ButtonRefresh.BorderRadius = 5;
            ButtonRefresh.FlatStyle = FlatStyle.Flat;
            ButtonRefresh.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonRefresh.Location = new Point(228, 12);
            ButtonRefresh.Name = "ButtonRefresh";
            ButtonRefresh.Size = new Size(99, 36);
            ButtonRefresh.Text = "REFRESH";
            ButtonRefresh.TextColor = Color.White;
            ButtonRefresh.Click += ButtonRefresh_Click;
            // 
            // ButtonLampiran
            // 
            ButtonLampiran.BackgroundColor = Color.SteelBlue;
            ButtonLampiran.BorderRadius = 5;
            ButtonLampiran.FlatStyle = FlatStyle.Flat;
            ButtonLampiran.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonLampiran.Location = new Point(110, 12);
            ButtonLampiran.Name = "ButtonLampiran";
            ButtonLampiran.Size = new Size(112, 36);
            ButtonLampiran.Text = "LAMPIRAN";
            ButtonLampiran.TextColor = Color.White;
            ButtonLampiran.Click += ButtonLampiran_Click;
            // 
            // ButtonProses
            // 
            ButtonProses.BackgroundColor = Color.SeaGreen;
            ButtonProses.BorderRadius = 5;
            ButtonProses.FlatStyle = FlatStyle.Flat;
            ButtonProses.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonProses.Location = new Point(12, 12);
            ButtonProses.Name = "ButtonProses";
            ButtonProses.Size = new Size(92, 36);
            ButtonProses.Text = "PROSES";
            ButtonProses.TextColor = Color.White;
            ButtonProses.Click += ButtonProses_Click;
            // 
            // DataSipdkt
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 600);
            Controls.Add(gradientPanel1);
            Controls.Add(TextCari);
            Controls.Add(ButtonClose);
            Controls.Add(ButtonMenu);
            Controls.Add(ButtonRefresh);
            Controls.Add(ButtonLampiran);
            Controls.Add(ButtonProses);
            FormBorderStyle = FormBorderStyle.None;
            Name = "DataSipdkt";
            Text = "Data Kolaborasi SiPDKT";
            FormClosed += DataSipdkt_FormClosed;
            Load += DataSipdkt_Load;
            Shown += DataSipdkt_Shown;
            ((ISupportInitialize) gradientPanel1).EndInit();
            gradientPanel1.ResumeLayout(false);
            ((ISupportInitialize) DataGGC).EndInit();
            cmsMenu.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
