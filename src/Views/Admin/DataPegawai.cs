/*
 * Shows the employee list in a grouping grid that fills the MDI parent, loaded through
 * PenggunaController on Load and again on REFRESH. The grid starts hidden over a "Tidak ada data"
 * label, and the search box and both exports do nothing while it stays hidden. Searching narrows
 * the controller's BindData by full name. The "..." button opens a menu that exports the grid to
 * Excel or PDF and then opens the file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Views.Dinas;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;

namespace id.go.torlator.fenlerio.adminduk.Views.Admin
{
    /// <summary>
    /// The employee list. Read only: the first commit offers no editing of employees.
    /// </summary>
    public sealed class DataPegawai : Form
    {
        /// <summary>
        /// One instance serves both loading and filtering, since the search sets the Filter on this
        /// same controller's BindData.
        /// </summary>
        private readonly PenggunaController _controller = new PenggunaController();

        private IContainer components;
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

        public DataPegawai()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
        }

        private void DataPegawai_Load(object sender, EventArgs e)
        {
            Dock = DockStyle.Fill;
            // Refresh runs this same load again, against the same grid and form.
            _controller.GetDataPegawai(DataGGC, this);
        }

        /// <summary>
        /// Assumes this form is an MDI child of MainForm. The panel is hidden while shown and
        /// restored in FormClosed.
        /// </summary>
        private void DataPegawai_Shown(object sender, EventArgs e)
        {
            ((MainForm) MdiParent).ShowPanel = false;
            ((MainForm) MdiParent).RemoveChildBorder();
        }

        private void DataPegawai_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((MainForm) MdiParent).ShowPanel = true;
        }

        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            _controller.GetDataPegawai(DataGGC, this);
        }

        private void ButtonMenu_Click(object sender, EventArgs e)
        {
            // Opens the menu left-aligned just under the button: with the button at (117, 12) and
            // 36 high, the menu appears at (117, 48) in form coordinates.
            cmsMenu.Show(this, ButtonMenu.Left, ButtonMenu.Top + ButtonMenu.Height);
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TsmExportXls_Click(object sender, EventArgs e)
        {
            if (!DataGGC.Visible) return;
            // A null or empty name from the export means there is no file to open, so nothing is
            // started.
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
            // Whichever cell is clicked, activation moves to column 0 of that row.
            e.Inner.ColIndex = 0;
        }

        private void TextCari__TextChanged(object sender, EventArgs e)
        {
            if (!DataGGC.Visible) return;
            // Typing "  ani " gives [Nama Lengkap] LIKE '%ani%' after trimming. The text passes
            // through EscapeLikeValue before it sits between the wildcards.
            _controller.BindData.Filter = $"[Nama Lengkap] LIKE '%{DataProsesPengajuan.EscapeLikeValue(TextCari.Texts.Trim())}%'";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            DataGGC.Visible = false;
            DataGGC.TableControlCurrentCellActivating += DataGGC_TableControlCurrentCellActivating;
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
            TextCari.Margin = new Padding(4);
            TextCari.Name = "TextCari";
            TextCari.Padding = new Padding(10, 7, 10, 7);
            TextCari.PlaceholderColor = Color.DarkGray;
            TextCari.PlaceholderText = "CARI NAMA";
            TextCari.Size = new Size(250, 34);
            TextCari.TabIndex = 6;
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
            ButtonClose.Location = new Point(855, 12);
            ButtonClose.Name = "ButtonClose";
            ButtonClose.Size = new Size(33, 36);
            ButtonClose.TabIndex = 5;
            ButtonClose.Text = "X";
            ButtonClose.TextColor = Color.DimGray;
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
            ButtonMenu.Location = new Point(117, 12);
            ButtonMenu.Name = "ButtonMenu";
            ButtonMenu.Size = new Size(33, 36);
            ButtonMenu.TabIndex = 4;
            ButtonMenu.Text = "...";
            ButtonMenu.TextColor = Color.White;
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
            ButtonRefresh.Location = new Point(12, 12);
            ButtonRefresh.Name = "ButtonRefresh";
            ButtonRefresh.Size = new Size(99, 36);
            ButtonRefresh.TabIndex = 3;
            ButtonRefresh.Text = "REFRESH";
            ButtonRefresh.TextColor = Color.White;
            ButtonRefresh.Click += ButtonRefresh_Click;
            // 
            // DataPegawai
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 600);
            Controls.Add(gradientPanel1);
            Controls.Add(TextCari);
            Controls.Add(ButtonClose);
            Controls.Add(ButtonMenu);
            Controls.Add(ButtonRefresh);
            FormBorderStyle = FormBorderStyle.None;
            Name = "DataPegawai";
            Text = "Data Pegawai";
            FormClosed += DataPegawai_FormClosed;
            Load += DataPegawai_Load;
            Shown += DataPegawai_Shown;
            ((ISupportInitialize) gradientPanel1).EndInit();
            gradientPanel1.ResumeLayout(false);
            ((ISupportInitialize) DataGGC).EndInit();
            cmsMenu.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
