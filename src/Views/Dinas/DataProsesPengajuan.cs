/*
 * Shows a Windows Forms MDI child form that lists submissions awaiting processing in a Syncfusion
 * grouping grid, which PengajuanController fills on load and on refresh. Selecting a row stores
 * its proses_id in _idData. The PROSES button, or a double-click, reads the current row's cells
 * and opens UploadProsesPengajuan as a modal dialog, reloading the grid only when that dialog
 * saved. The search box sets a row filter on the controller's BindData, and the context menu
 * exports the grid to Excel or PDF. The grid starts hidden, so search and export do nothing until
 * something makes it visible.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;

namespace id.go.torlator.fenlerio.adminduk.Views.Dinas
{
    public sealed class DataProsesPengajuan : Form
    {
        private readonly PengajuanController _controller = new PengajuanController();
        private readonly DatabaseHelper _dbHelper = new DatabaseHelper();
        private readonly NotifHelper _notifHelper = new NotifHelper();
        /// <summary>
        /// Holds the selected row's proses_id, or null when no row is selected; it is cleared
        /// before each reload so a stale id is not processed.
        /// </summary>
        private int? _idData;

        private IContainer components;
        private RjButton ButtonTambah;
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

        public DataProsesPengajuan()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
        }

        private void InitData()
        {
            _controller.GetDataProsesPengajuan(DataGGC, this);
        }

        private void DataProsesPengajuan_Load(object sender, EventArgs e)
        {
            Dock = DockStyle.Fill;
            InitData();
        }

        /// <summary>
        /// Casts MdiParent to MainForm, so this form must be opened as an MDI child of MainForm;
        /// the parent's panel is hidden while this form is shown and restored when it closes.
        /// </summary>
        private void DataProsesPengajuan_Shown(object sender, EventArgs e)
        {
            ((MainForm) MdiParent).ShowPanel = false;
            ((MainForm) MdiParent).RemoveChildBorder();
        }

        private void DataProsesPengajuan_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((MainForm) MdiParent).ShowPanel = true;
        }

        private void ButtonTambah_Click(object sender, EventArgs e)
        {
            if (!_idData.HasValue)
            {
                _notifHelper.MsgBoxWarning(@"Pilih data yang akan diproses.", @"");
            }
            else
            {
                // Builds the address from four cells; for example RT "003", RW "02", Kelurahan "A"
                // and Kecamatan "B" give "RT 003, Ling. 02, Kel. A Kec. B", with no comma before
                // "Kec.".
                var alamatPemohon = "RT " + DataGridHelper.GetCellValue<string>(DataGGC, "RT")
                                          + ", Ling. " + DataGridHelper.GetCellValue<string>(DataGGC, "RW/Ling")
                                          + ", Kel. " + DataGridHelper.GetCellValue<string>(DataGGC, "Kelurahan")
                                          + " Kec. " + DataGridHelper.GetCellValue<string>(DataGGC, "Kecamatan");

                var frm = new UploadProsesPengajuan
                {
                    IdProses = _idData.Value,
                    IdPengajuan = DataGridHelper.GetCellValue<int>(DataGGC, "pengajuan_id"),
                    IdPemohon = DataGridHelper.GetCellValue<int>(DataGGC, "pengguna_id"),
                    JenisLayanan = DataGridHelper.GetCellValue<string>(DataGGC, "Jenis Layanan"),
                    NamaPemohon = DataGridHelper.GetCellValue<string>(DataGGC, "Nama Pemohon"),
                    IdentitasPemohon = @"NIK: " + DataGridHelper.GetCellValue<string>(DataGGC, "N.I.K"),
                    NoTelp = DataGridHelper.GetCellValue<string>(DataGGC, "No. Telp"),
                    KetPengajuan = DataGridHelper.GetCellValue<string>(DataGGC, "ket_pengajuan"),
                    AlamatPemohon = alamatPemohon
                };
                frm.ShowDialog();
                frm.Dispose();

                // Only a saved upload clears the selection and reloads the grid; a cancelled
                // dialog leaves both as they were.
                if (!frm.IsDataSaved) return;
                _idData = null;
                _controller.GetDataProsesPengajuan(DataGGC, this);
            }
        }

        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            _idData = null;
            _controller.GetDataProsesPengajuan(DataGGC, this);
        }

        private void ButtonMenu_Click(object sender, EventArgs e)
        {
            // Opens the export menu just below ButtonMenu, using coordinates relative to this
            // form.
            cmsMenu.Show(this, ButtonMenu.Left, ButtonMenu.Top + ButtonMenu.Height);
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TsmExportXls_Click(object sender, EventArgs e)
        {
            if (!DataGGC.Visible) return;
            var fileName = DataGridHelper.ExportDataGridToXls(DataGGC, Text);
            // An empty file name means no file was written, so nothing is opened; otherwise
            // Process.Start opens the file with its associated application.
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
            // Forces the activating cell to column 0, whichever cell was clicked.
            e.Inner.ColIndex = 0;
        }

        private void DataGGC_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            _idData = DataGridHelper.GetCellValue<int>(DataGGC, "proses_id");
        }

        private void DataGGC_TableControlCellDoubleClick(object sender, GridTableControlCellClickEventArgs e)
        {
            // A double-click reuses the PROSES handler and is ignored until a row has set _idData.
            if (!_idData.HasValue) return;
            Console.WriteLine(_idData.Value);
            ButtonTambah.PerformClick();
        }

        private void TextCari__TextChanged(object sender, EventArgs e)
        {
            if (!DataGGC.Visible) return;
            var keyword = EscapeLikeValue(TextCari.Texts.Trim());
            // Filters on Jenis Layanan or Nama Pemohon containing the trimmed keyword; for
            // example, typing "50%" becomes "50[%]", so the percent sign matches literally.
            _controller.BindData.Filter = $"([Jenis Layanan]) LIKE '%{keyword}%' OR [Nama Pemohon] LIKE '%{keyword}%'";
        }

        /// <summary>
        /// Escapes text for a LIKE filter: *, %, [ and ] are each wrapped in brackets, and a single
        /// quote is doubled so it cannot end the string literal, so "O'Neil" becomes "O''Neil".
        /// </summary>
        internal static string EscapeLikeValue(string value)
        {
            var sb = new StringBuilder();
            foreach (var c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']') sb.Append('[').Append(c).Append(']');
                else if (c == '\'') sb.Append("''");
                else sb.Append(c);
            }
            return sb.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns cmsMenu, so disposing it also releases the context menu.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(DataProsesPengajuan));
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
            ButtonTambah = new RjButton();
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
            gradientPanel1.TabIndex = 8;
            // 
            // DataGGC
            // 
            DataGGC.AlphaBlendSelectionColor = Color.FromArgb(130, 240, 240, 240);
            DataGGC.Appearance.ColumnHeaderCell.Interior = new BrushInfo(SystemColors.Control);
            DataGGC.BackColor = SystemColors.Window;
            DataGGC.BorderStyle = BorderStyle.None;
            DataGGC.ColorStyles = ColorStyles.Office2016White;
            DataGGC.Dock = DockStyle.Fill;
            DataGGC.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            DataGGC.GridOfficeScrollBars = OfficeScrollBars.Office2016;
            DataGGC.GridVisualStyles = GridVisualStyles.Office2016White;
            DataGGC.Location = new Point(0, 0);
            DataGGC.Name = "DataGGC";
            DataGGC.Office2016ScrollBarsColorScheme = ScrollBarOffice2016ColorScheme.White;
            DataGGC.ShowCurrentCellBorderBehavior = GridShowCurrentCellBorder.GrayWhenLostFocus;
            DataGGC.ShowGroupDropArea = true;
            DataGGC.Size = new Size(874, 525);
            DataGGC.TabIndex = 25;
            DataGGC.TableDescriptor.AllowNew = false;
            DataGGC.TableDescriptor.TableOptions.CaptionRowHeight = 32;
            DataGGC.TableDescriptor.TableOptions.ColumnHeaderRowHeight = 28;
            DataGGC.TableDescriptor.TableOptions.RecordRowHeight = 28;
            DataGGC.TableOptions.SelectionBackColor = Color.FromArgb(240, 240, 240);
            DataGGC.TableOptions.SelectionTextColor = Color.DimGray;
            DataGGC.TopLevelGroupOptions.ShowColumnHeaders = true;
            DataGGC.UseRightToLeftCompatibleTextBox = true;
            DataGGC.VersionInfo = "17.3460.0.26";
            DataGGC.Visible = false;
            DataGGC.TableControlCurrentCellActivating += DataGGC_TableControlCurrentCellActivating;
            DataGGC.TableControlCellDoubleClick += DataGGC_TableControlCellDoubleClick;
            DataGGC.SelectedRecordsChanged += DataGGC_SelectedRecordsChanged;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label3.Font = new Font("Segoe UI", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            label3.ForeColor = Color.Silver;
            label3.Location = new Point(3, 242);
            label3.Name = "label3";
            label3.Size = new Size(868, 41);
            label3.TabIndex = 24;
            label3.Text = "Tidak ada data";
            label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmsMenu
            // 
            cmsMenu.Items.AddRange(new ToolStripItem[] {TsmExportXls, TsmExportPdf});
            cmsMenu.Name = "cmsMenu";
            cmsMenu.Size = new Size(171, 64);
            // 
            // TsmExportXls
            // 
            TsmExportXls.Image = ((Image) (resources.GetObject("TsmExportXls.Image")));
            TsmExportXls.ImageScaling = ToolStripItemImageScaling.None;
            TsmExportXls.Name = "TsmExportXls";
            TsmExportXls.Size = new Size(170, 30);
            TsmExportXls.Text = "Export ke Excel...";
            TsmExportXls.Click += TsmExportXls_Click;
            // 
            // TsmExportPdf
            // 
            TsmExportPdf.Image = ((Image) (resources.GetObject("TsmExportPdf.Image")));
            TsmExportPdf.ImageScaling = ToolStripItemImageScaling.None;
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
            TextCari.Margin = new Padding(4);
            TextCari.Multiline = false;
            TextCari.Name = "TextCari";
            TextCari.Padding = new Padding(10, 7, 10, 7);
            TextCari.PasswordChar = false;
            TextCari.PlaceholderColor = Color.DarkGray;
            TextCari.PlaceholderText = "CARI DATA";
            TextCari.Size = new Size(250, 34);
            TextCari.TabIndex = 6;
            TextCari.Texts = "";
            TextCari.UnderlinedStyle = false;
            TextCari._TextChanged += TextCari__TextChanged;
            // 
            // ButtonClose
            // 
            ButtonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonClose.BackColor = Color.White;
            ButtonClose.BackgroundColor = Color.White;
            ButtonClose.BorderColor = Color.Silver;
            ButtonClose.BorderRadius = 5;
            ButtonClose.BorderSize = 1;
            ButtonClose.FlatAppearance.BorderSize = 0;
            ButtonClose.FlatStyle = FlatStyle.Flat;
            ButtonClose.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            ButtonClose.ForeColor = Color.White;
            ButtonClose.Image = ((Image) (resources.GetObject("ButtonClose.Image")));
            ButtonClose.ImageAlign = ContentAlignment.MiddleLeft;
            ButtonClose.Location = new Point(855, 12);
            ButtonClose.Name = "ButtonClose";
            ButtonClose.Size = new Size(33, 36);
            ButtonClose.TabIndex = 5;
            ButtonClose.TextAlign = ContentAlignment.MiddleRight;
            ButtonClose.TextColor = Color.White;
            ButtonClose.UseVisualStyleBackColor = false;
            ButtonClose.Click += ButtonClose_Click;
            // 
            // ButtonMenu
            // 
            ButtonMenu.BackColor = Color.CornflowerBlue;
            ButtonMenu.BackgroundColor = Color.CornflowerBlue;
            ButtonMenu.BorderColor = Color.DarkOrchid;
            ButtonMenu.BorderRadius = 5;
            ButtonMenu.BorderSize = 0;
            ButtonMenu.FlatAppearance.BorderSize = 0;
            ButtonMenu.FlatStyle = FlatStyle.Flat;
            ButtonMenu.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            ButtonMenu.ForeColor = Color.White;
            ButtonMenu.Image = ((Image) (resources.GetObject("ButtonMenu.Image")));
            ButtonMenu.ImageAlign = ContentAlignment.MiddleLeft;
            ButtonMenu.Location = new Point(215, 12);
            ButtonMenu.Name = "ButtonMenu";
            ButtonMenu.Size = new Size(33, 36);
            ButtonMenu.TabIndex = 4;
            ButtonMenu.TextAlign = ContentAlignment.MiddleRight;
            ButtonMenu.TextColor = Color.White;
            ButtonMenu.UseVisualStyleBackColor = false;
            ButtonMenu.Click += ButtonMenu_Click;
            // 
            // ButtonRefresh
            // 
            ButtonRefresh.BackColor = Color.DarkOrchid;
            ButtonRefresh.BackgroundColor = Color.DarkOrchid;
            ButtonRefresh.BorderColor = Color.DarkOrchid;
            ButtonRefresh.BorderRadius = 5;
            ButtonRefresh.BorderSize = 0;
            ButtonRefresh.FlatAppearance.BorderSize = 0;
            ButtonRefresh.FlatStyle = FlatStyle.Flat;
            ButtonRefresh.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            ButtonRefresh.ForeColor = Color.White;
            ButtonRefresh.Image = ((Image) (resources.GetObject("ButtonRefresh.Image")));
            ButtonRefresh.ImageAlign = ContentAlignment.MiddleLeft;
            ButtonRefresh.Location = new Point(110, 12);
            ButtonRefresh.Name = "ButtonRefresh";
            ButtonRefresh.Size = new Size(99, 36);
            ButtonRefresh.TabIndex = 3;
            ButtonRefresh.Text = "REFRESH";
            ButtonRefresh.TextAlign = ContentAlignment.MiddleRight;
            ButtonRefresh.TextColor = Color.White;
            ButtonRefresh.UseVisualStyleBackColor = false;
            ButtonRefresh.Click += ButtonRefresh_Click;
            // 
            // ButtonTambah
            // 
            ButtonTambah.BackColor = Color.SeaGreen;
            ButtonTambah.BackgroundColor = Color.SeaGreen;
            ButtonTambah.BorderColor = Color.SeaGreen;
            ButtonTambah.BorderRadius = 5;
            ButtonTambah.BorderSize = 0;
            ButtonTambah.FlatAppearance.BorderSize = 0;
            ButtonTambah.FlatStyle = FlatStyle.Flat;
            ButtonTambah.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            ButtonTambah.ForeColor = Color.White;
            ButtonTambah.Image = ((Image) (resources.GetObject("ButtonTambah.Image")));
            ButtonTambah.ImageAlign = ContentAlignment.MiddleLeft;
            ButtonTambah.Location = new Point(12, 12);
            ButtonTambah.Name = "ButtonTambah";
            ButtonTambah.Size = new Size(92, 36);
            ButtonTambah.TabIndex = 0;
            ButtonTambah.Text = "PROSES";
            ButtonTambah.TextAlign = ContentAlignment.MiddleRight;
            ButtonTambah.TextColor = Color.White;
            ButtonTambah.UseVisualStyleBackColor = false;
            ButtonTambah.Click += ButtonTambah_Click;
            // 
            // DataProsesPengajuan
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 600);
            Controls.Add(gradientPanel1);
            Controls.Add(TextCari);
            Controls.Add(ButtonClose);
            Controls.Add(ButtonMenu);
            Controls.Add(ButtonRefresh);
            Controls.Add(ButtonTambah);
            FormBorderStyle = FormBorderStyle.None;
            Name = "DataProsesPengajuan";
            Text = "Data Proses Pengajuan";
            FormClosed += DataProsesPengajuan_FormClosed;
            Load += DataProsesPengajuan_Load;
            Shown += DataProsesPengajuan_Shown;
            ((ISupportInitialize) gradientPanel1).EndInit();
            gradientPanel1.ResumeLayout(false);
            ((ISupportInitialize) DataGGC).EndInit();
            cmsMenu.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
