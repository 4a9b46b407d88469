/*
 * Shows a grid of the signed-in employee's closed requests for a chosen kind, month and year. It
 * lets the user search, export and open a record's details. The constructor fills the year list
 * and preselects each filter. Load and the REFRESH and TAMPILKAN buttons all go through LoadData,
 * which clears the selection and passes the combo indexes to GetData. The grid's selection event
 * stores proses_id in _idData. The search box and the double-click both work on the rows that the
 * same _controller loaded.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using id.go.torlator.fenlerio.adminduk.Views.Admin;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;

namespace id.go.torlator.fenlerio.adminduk.Views.Dinas
{
    /// <summary>
    /// Closed requests (finished or cancelled) of the signed-in employee for the chosen month and
    /// year. A double-click shows the chosen request in DetailProsesPengajuan.
    /// </summary>
    public class DataRiwayatProsesOperator : Form
    {
        /// <summary>
        /// The search filter writes to this instance's BindData, so the grid must have been filled
        /// through this same controller for filtering to reach it.
        /// </summary>
        private protected readonly PengajuanController _controller = new PengajuanController();
        protected readonly NotifHelper _notifHelper = new NotifHelper();
        /// <summary>
        /// proses_id of the selected record; null until a record is selected or after a reload.
        /// </summary>
        protected int? _idData;

        private IContainer components;
        private RjButton ButtonRefresh;
        private RjButton ButtonMenu;
        private RjButton ButtonClose;
        private RjButton ButtonTampilkan;
        /// <summary>
        /// Hidden here; DataRiwayatProsesAdmin shows it.
        /// </summary>
        protected RjButton ButtonProsesKembali;
        private RjTextBox TextCari;
        private ComboBox ComboJenis;
        private ComboBox ComboBulan;
        private ComboBox ComboTahun;
        private GradientPanel gradientPanel1;
        private Label label3;
        /// <summary>
        /// Protected so a derived form can work with the same grid.
        /// </summary>
        protected GridGroupingControl DataGGC;
        private ContextMenuStrip cmsMenu;
        private ToolStripMenuItem TsmExportXls;
        private ToolStripMenuItem TsmExportPdf;

        /// <summary>
        /// The combos must be filled before the form's Load runs LoadData, because LoadData reads
        /// all three selections.
        /// </summary>
        public DataRiwayatProsesOperator()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
            // Adds the current year and the four before it, newest first, so index 0 is always the
            // current year. If the year is Y, the items are Y, Y-1, Y-2, Y-3, Y-4.
            for (var tahun = DateTime.Now.Year; tahun > DateTime.Now.Year - 5; tahun--) ComboTahun.Items.Add(tahun);
            ComboJenis.SelectedIndex = 0;
            // Index 0 of ComboBulan is "SEMUA BULAN", so the month number works directly as the
            // index. For example, month 3 selects "MARET".
            ComboBulan.SelectedIndex = DateTime.Now.Month;
            ComboTahun.SelectedIndex = 0;
        }

        /// <summary>
        /// The index of ComboJenis is the kind the procedure takes ("0" all, "1" finished, "2"
        /// cancelled), and the index of ComboBulan the month (0 the whole year).
        /// </summary>
        protected void LoadData()
        {
            _idData = null;
            // The unboxing cast is valid because the constructor added the years as int values.
            GetData(ComboJenis.SelectedIndex.ToString(), ComboBulan.SelectedIndex, (int) ComboTahun.SelectedItem);
        }

        /// <summary>
        /// Virtual so a derived form can load from a different query with the same three filter
        /// values.
        /// </summary>
        protected virtual void GetData(string jenisData, int bulan, int tahun)
        {
            _controller.GetDataRiwayatProsesOperator(jenisData, bulan, tahun, false, DataGGC, this);
        }

        private void DataRiwayatProses_Load(object sender, EventArgs e)
        {
            Dock = DockStyle.Fill;
            LoadData();
        }

        /// <summary>
        /// Assumes the form was opened as an MDI child of MainForm; any other parent makes the cast
        /// fail. The panel hidden here is shown again in FormClosed.
        /// </summary>
        private void DataRiwayatProses_Shown(object sender, EventArgs e)
        {
            ((MainForm) MdiParent).ShowPanel = false;
            ((MainForm) MdiParent).RemoveChildBorder();
        }

        private void DataRiwayatProses_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((MainForm) MdiParent).ShowPanel = true;
        }

        private void ButtonTampilkan_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void ButtonMenu_Click(object sender, EventArgs e)
        {
            // Opens the export menu just below ButtonMenu, in this form's coordinates.
            cmsMenu.Show(this, ButtonMenu.Left, ButtonMenu.Top + ButtonMenu.Height);
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TsmExportXls_Click(object sender, EventArgs e)
        {
            // Exporting is skipped while the grid is hidden, as it is when created.
            if (!DataGGC.Visible) return;
            var fileName = DataGridHelper.ExportDataGridToXls(DataGGC, Text);
            // An empty name means no file was written, so nothing is opened.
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
            // Whichever cell is clicked, the cell being activated is redirected to column 0.
            e.Inner.ColIndex = 0;
        }

        private void DataGGC_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            // Stores the selected row's proses_id; the double-click handler depends on it.
            _idData = DataGridHelper.GetCellValue<int>(DataGGC, "proses_id");
        }

        private void DataGGC_TableControlCellDoubleClick(object sender, GridTableControlCellClickEventArgs e)
        {
            if (!_idData.HasValue) return;
            // The local helper reads one column of the current row as text. The address below
            // joins four columns; for RT "003", RW/Ling "02", Kelurahan "A" and Kecamatan "B" it
            // gives "RT 003, Ling. 02, Kel. A Kec. B".
            string Nilai(string kolom) => DataGridHelper.GetCellValue<string>(DataGGC, kolom);

            new DetailProsesPengajuan
            {
                IdProses = _idData.Value,
                IdPengajuan = DataGridHelper.GetCellValue<int>(DataGGC, "pengajuan_id"),
                IdPemohon = DataGridHelper.GetCellValue<int>(DataGGC, "pengguna_id"),
                JenisLayanan = Nilai("Jenis Layanan"),
                NamaPemohon = Nilai("Nama Pemohon"),
                IdentitasPemohon = @"NIK: " + Nilai("N.I.K"),
                NoTelp = Nilai("No. Telp"),
                AlamatPemohon = "RT " + Nilai("RT") + ", Ling. " + Nilai("RW/Ling") + ", Kel. " + Nilai("Kelurahan") + " Kec. " + Nilai("Kecamatan"),
                TanggalSelesai = Nilai("Tanggal Selesai"),
                StatusProses = Nilai("Status"),
                KetProses = Nilai("Keterangan"),
                NamaPegawai = Nilai("Pegawai")
            }.ShowDialog();
        }

        private void TextCari__TextChanged(object sender, EventArgs e)
        {
            if (!DataGGC.Visible) return;
            // The trimmed text is escaped before it goes inside the LIKE quotes. An empty box
            // gives '%%', which matches every non-null value, so all rows show again.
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
        /// Builds a pick-only combo on the filter row at y = 61, with its x position, width and
        /// items supplied by the caller.
        /// </summary>
        private static ComboBox BuatCombo(int x, int width, params object[] items)
        {
            var combo = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Segoe UI", 10.5F),
                Location = new Point(x, 61),
                Size = new Size(width, 27)
            };
            combo.Items.AddRange(items);
            return combo;
        }

        /// <summary>
        /// ButtonRefresh and ButtonTampilkan share one click handler, so both reload with the
        /// current filters.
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
            ButtonTampilkan = new RjButton();
            ButtonProsesKembali = new RjButton();
            ComboJenis = BuatCombo(12, 180, "SEMUA DATA", "SELESAI DIPROSES", "DIBATALKAN");
            ComboBulan = BuatCombo(198, 140, "SEMUA BULAN", "JANUARI", "FEBRUARI", "MARET", "APRIL", "MEI", "JUNI", "JULI",
                "AGUSTUS", "SEPTEMBER", "OKTOBER", "NOVEMBER", "DESEMBER");
            ComboTahun = BuatCombo(344, 80);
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
            gradientPanel1.Location = new Point(12, 100);
            gradientPanel1.Name = "gradientPanel1";
            gradientPanel1.Size = new Size(876, 488);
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
            label3.Location = new Point(3, 223);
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
            ButtonMenu.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonMenu.Location = new Point(117, 12);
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
            ButtonRefresh.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonRefresh.Location = new Point(12, 12);
            ButtonRefresh.Name = "ButtonRefresh";
            ButtonRefresh.Size = new Size(99, 36);
            ButtonRefresh.Text = "REFRESH";
            ButtonRefresh.TextColor = Color.White;
            ButtonRefresh.Click += ButtonTampilkan_Click;
            // 
            // ButtonTampilkan
            // 
            ButtonTampilkan.BackgroundColor = Color.SeaGreen;
            ButtonTampilkan.BorderRadius = 5;
            ButtonTampilkan.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonTampilkan.Location = new Point(430, 58);
            ButtonTampilkan.Name = "ButtonTampilkan";
            ButtonTampilkan.Size = new Size(110, 33);
            ButtonTampilkan.Text = "TAMPILKAN";
            ButtonTampilkan.TextColor = Color.White;
            ButtonTampilkan.Click += ButtonTampilkan_Click;
            // 
            // ButtonProsesKembali
            // 
            ButtonProsesKembali.BackgroundColor = Color.SeaGreen;
            ButtonProsesKembali.BorderRadius = 5;
            ButtonProsesKembali.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            ButtonProsesKembali.Location = new Point(156, 12);
            ButtonProsesKembali.Name = "ButtonProsesKembali";
            ButtonProsesKembali.Size = new Size(150, 36);
            ButtonProsesKembali.Text = "PROSES KEMBALI";
            ButtonProsesKembali.TextColor = Color.White;
            ButtonProsesKembali.Visible = false;
            // 
            // DataRiwayatProsesOperator
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 600);
            Controls.Add(gradientPanel1);
            Controls.Add(ComboJenis);
            Controls.Add(ComboBulan);
            Controls.Add(ComboTahun);
            Controls.Add(ButtonTampilkan);
            Controls.Add(TextCari);
            Controls.Add(ButtonClose);
            Controls.Add(ButtonMenu);
            Controls.Add(ButtonRefresh);
            Controls.Add(ButtonProsesKembali);
            FormBorderStyle = FormBorderStyle.None;
            Name = "DataRiwayatProsesOperator";
            Text = "Data Riwayat Proses Pengajuan";
            FormClosed += DataRiwayatProses_FormClosed;
            Load += DataRiwayatProses_Load;
            Shown += DataRiwayatProses_Shown;
            ((ISupportInitialize) gradientPanel1).EndInit();
            gradientPanel1.ResumeLayout(false);
            ((ISupportInitialize) DataGGC).EndInit();
            cmsMenu.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
