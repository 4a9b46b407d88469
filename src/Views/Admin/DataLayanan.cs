/*
 * A fixed-size dialog to list, search, add, edit and delete service types through
 * LayananController. Loading the form and every successful save or delete call InitData, which
 * refills the grid. Selecting a row stores its id and name; double-clicking copies them into the
 * fields and sets _idUbah, so that SIMPAN updates instead of inserting. KolomId, KolomNama,
 * InitData, SimpanData and HapusData are the virtual points a derived dialog overrides, and
 * _bisaUbah can turn off double-click editing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Views.Dinas;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;

namespace id.go.torlator.fenlerio.adminduk.Views.Admin
{
    /// <summary>
    /// Service types: list, add, edit (double-click a row) and delete. InputHasilDokumen derives
    /// from this dialog and swaps the controller calls.
    /// </summary>
    public class DataLayanan : Form
    {
        private protected readonly LayananController _controller = new LayananController();
        private readonly NotifHelper _notifHelper = new NotifHelper();
        /// <summary>
        /// Id and name of the selected record, used by HAPUS. Null until a row is selected or
        /// after a reload.
        /// </summary>
        private protected int? _idData;
        private protected string _namaData;
        /// <summary>
        /// Id of the row loaded into the fields for editing; null means SIMPAN adds a new row.
        /// Kept apart from _idData so that selecting another row does not change what is edited.
        /// </summary>
        private int? _idUbah;
        /// <summary>
        /// When false, double-clicking a row does not load it for editing.
        /// </summary>
        private protected bool _bisaUbah = true;

        public DataLayanan()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
        }

        private protected virtual string KolomId => "layanan_id";
        private protected virtual string KolomNama => "Jenis Layanan";

        private protected virtual void InitData() => _controller.GetDataLayanan(DataGGC, this);

        /// <summary>
        /// When adding, 0 goes in as the id; the first argument tells the controller whether this
        /// is an update.
        /// </summary>
        private protected virtual Task<bool> SimpanData(string nama, string ket) =>
            _controller.SimpanLayanan(_idUbah.HasValue, nama, ket, _idUbah ?? 0, this);

        /// <summary>
        /// Called only after ButtonHapus_Click has checked _idData.HasValue.
        /// </summary>
        private protected virtual Task<bool> HapusData() => _controller.HapusLayanan(_idData.Value, _namaData, this);

        /// <summary>
        /// Both ids are cleared because the reloaded grid may no longer hold the row they pointed
        /// to.
        /// </summary>
        private void ResetData()
        {
            _idData = null;
            _idUbah = null;
            TextNama.Texts = "";
            TextKet.Texts = "";
            ButtonBatal.Visible = false;
            InitData();
        }

        private void DataLayanan_Load(object sender, EventArgs e)
        {
            InitData();
        }

        private async void ButtonSimpan_Click(object sender, EventArgs e)
        {
            var nama = TextNama.Texts.Trim();
            // The name is required and the requirements text may be empty; both are saved trimmed.
            if (nama == "")
            {
                _notifHelper.MsgBoxWarning(LabelNama.Text + " harus diisi.");
                return;
            }

            // On failure the fields stay filled so the user can try again.
            if (await SimpanData(nama, TextKet.Texts.Trim())) ResetData();
        }

        private async void ButtonHapus_Click(object sender, EventArgs e)
        {
            if (!_idData.HasValue)
            {
                _notifHelper.MsgBoxWarning(@"Pilih data yang akan dihapus.");
                return;
            }

            if (await HapusData()) ResetData();
        }

        /// <summary>
        /// _idData is kept, so the selected row can still be deleted; only the edit target is
        /// dropped.
        /// </summary>
        private void ButtonBatal_Click(object sender, EventArgs e)
        {
            _idUbah = null;
            TextNama.Texts = "";
            TextKet.Texts = "";
            ButtonBatal.Visible = false;
        }

        private void DataGGC_TableControlCurrentCellActivating(object sender, GridTableControlCurrentCellActivatingEventArgs e)
        {
            // Every cell activation is moved to column 0, whichever cell was clicked.
            e.Inner.ColIndex = 0;
        }

        private void DataGGC_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            // Cells are read by column name from the current record; KolomId and KolomNama let a
            // derived dialog point at its own columns.
            _idData = DataGridHelper.GetCellValue<int>(DataGGC, KolomId);
            _namaData = DataGridHelper.GetCellValue<string>(DataGGC, KolomNama);
        }

        private void DataGGC_TableControlCellDoubleClick(object sender, GridTableControlCellClickEventArgs e)
        {
            // The double-clicked row goes into the fields; SIMPAN then updates it until BATAL.
            if (!_bisaUbah || !_idData.HasValue) return;
            _idUbah = _idData;
            TextNama.Texts = _namaData;
            // The requirements always come from the column named syarat, whatever KolomNama is.
            TextKet.Texts = DataGridHelper.GetCellValue<string>(DataGGC, "syarat");
            ButtonBatal.Visible = true;
        }

        private void TextCari__TextChanged(object sender, EventArgs e)
        {
            // Skipped while the grid is hidden, which holds until a load returns rows.
            if (!DataGGC.Visible) return;
            // The search text is escaped for a LIKE pattern and matched anywhere in the name
            // column; for example, typing akta gives [Jenis Layanan] LIKE '%akta%'.
            _controller.BindData.Filter = $"[{KolomNama}] LIKE '%{DataProsesPengajuan.EscapeLikeValue(TextCari.Texts.Trim())}%'";
        }

        #region Designer

        private IContainer components;
        /// <summary>
        /// The labels, search box and grid are private protected so a derived dialog can change
        /// their text and bind its own data.
        /// </summary>
        private protected Label LabelH1;
        private protected Label LabelNama;
        private protected Label LabelKet;
        private protected RjTextBox TextCari;
        private RjTextBox TextNama;
        private RjTextBox TextKet;
        private RjButton ButtonSimpan;
        private RjButton ButtonHapus;
        private RjButton ButtonBatal;
        private GradientPanel gradientPanel1;
        private protected GridGroupingControl DataGGC;
        private Label label3;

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
            LabelH1 = new Label();
            TextCari = new RjTextBox();
            gradientPanel1 = new GradientPanel();
            DataGGC = new GridGroupingControl();
            label3 = new Label();
            LabelNama = new Label();
            TextNama = new RjTextBox();
            LabelKet = new Label();
            TextKet = new RjTextBox();
            ButtonHapus = new RjButton();
            ButtonBatal = new RjButton();
            ButtonSimpan = new RjButton();
            ((ISupportInitialize) gradientPanel1).BeginInit();
            gradientPanel1.SuspendLayout();
            ((ISupportInitialize) DataGGC).BeginInit();
            SuspendLayout();
            // 
            // LabelH1
            // 
            LabelH1.AutoSize = true;
            LabelH1.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LabelH1.ForeColor = Color.DimGray;
            LabelH1.Location = new Point(15, 15);
            LabelH1.Name = "LabelH1";
            LabelH1.Text = "Jenis Layanan";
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
            TextCari.Location = new Point(455, 10);
            TextCari.Name = "TextCari";
            TextCari.Padding = new Padding(10, 7, 10, 7);
            TextCari.PlaceholderColor = Color.DarkGray;
            TextCari.PlaceholderText = "CARI DATA";
            TextCari.Size = new Size(250, 34);
            TextCari.TabIndex = 5;
            TextCari._TextChanged += TextCari__TextChanged;
            // 
            // gradientPanel1
            // 
            gradientPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gradientPanel1.BackColor = Color.White;
            gradientPanel1.BorderColor = Color.Silver;
            gradientPanel1.BorderStyle = BorderStyle.FixedSingle;
            gradientPanel1.Controls.Add(DataGGC);
            gradientPanel1.Controls.Add(label3);
            gradientPanel1.Location = new Point(19, 55);
            gradientPanel1.Name = "gradientPanel1";
            gradientPanel1.Size = new Size(686, 300);
            gradientPanel1.TabIndex = 6;
            // 
            // DataGGC
            // 
            DataGGC.AlphaBlendSelectionColor = Color.FromArgb(130, 240, 240, 240);
            DataGGC.Appearance.ColumnHeaderCell.Interior = new BrushInfo(SystemColors.Control);
            DataGGC.BackColor = SystemColors.Window;
            DataGGC.BorderStyle = BorderStyle.None;
            DataGGC.ColorStyles = ColorStyles.Office2016White;
            DataGGC.Dock = DockStyle.Fill;
            DataGGC.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            DataGGC.GridOfficeScrollBars = OfficeScrollBars.Office2016;
            DataGGC.GridVisualStyles = GridVisualStyles.Office2016White;
            DataGGC.Name = "DataGGC";
            DataGGC.Office2016ScrollBarsColorScheme = ScrollBarOffice2016ColorScheme.White;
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
            label3.Font = new Font("Segoe UI", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label3.ForeColor = Color.Silver;
            label3.Location = new Point(0, 129);
            label3.Name = "label3";
            label3.Size = new Size(684, 41);
            label3.Text = "Tidak ada data";
            label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LabelNama
            // 
            LabelNama.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            LabelNama.AutoSize = true;
            LabelNama.Font = new Font("Segoe UI", 9F);
            LabelNama.Location = new Point(16, 368);
            LabelNama.Name = "LabelNama";
            LabelNama.Text = "Nama Layanan";
            // 
            // TextNama
            // 
            TextNama.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TextNama.BackColor = SystemColors.Window;
            TextNama.BorderColor = Color.Silver;
            TextNama.BorderFocusColor = Color.DarkOrange;
            TextNama.BorderRadius = 5;
            TextNama.BorderSize = 1;
            TextNama.Font = new Font("Segoe UI", 10.5F);
            TextNama.ForeColor = Color.FromArgb(64, 64, 64);
            TextNama.Location = new Point(19, 386);
            TextNama.Name = "TextNama";
            TextNama.Padding = new Padding(10, 7, 10, 7);
            TextNama.Size = new Size(686, 34);
            TextNama.TabIndex = 0;
            // 
            // LabelKet
            // 
            LabelKet.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            LabelKet.AutoSize = true;
            LabelKet.Font = new Font("Segoe UI", 9F);
            LabelKet.Location = new Point(16, 428);
            LabelKet.Name = "LabelKet";
            LabelKet.Text = "Persyaratan";
            // 
            // TextKet
            // 
            TextKet.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TextKet.BackColor = SystemColors.Window;
            TextKet.BorderColor = Color.Silver;
            TextKet.BorderFocusColor = Color.DarkOrange;
            TextKet.BorderRadius = 5;
            TextKet.BorderSize = 1;
            TextKet.Font = new Font("Segoe UI", 10.5F);
            TextKet.ForeColor = Color.FromArgb(64, 64, 64);
            TextKet.Location = new Point(19, 446);
            TextKet.Multiline = true;
            TextKet.Name = "TextKet";
            TextKet.Padding = new Padding(10, 7, 10, 7);
            TextKet.Size = new Size(686, 60);
            TextKet.TabIndex = 1;
            // 
            // ButtonHapus
            // 
            ButtonHapus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ButtonHapus.BackColor = Color.Crimson;
            ButtonHapus.BackgroundColor = Color.Crimson;
            ButtonHapus.BorderRadius = 5;
            ButtonHapus.BorderSize = 0;
            ButtonHapus.FlatAppearance.BorderSize = 0;
            ButtonHapus.FlatStyle = FlatStyle.Flat;
            ButtonHapus.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ButtonHapus.ForeColor = Color.White;
            ButtonHapus.Location = new Point(19, 517);
            ButtonHapus.Name = "ButtonHapus";
            ButtonHapus.Size = new Size(92, 36);
            ButtonHapus.TabIndex = 4;
            ButtonHapus.Text = "HAPUS";
            ButtonHapus.TextColor = Color.White;
            ButtonHapus.Click += ButtonHapus_Click;
            // 
            // ButtonBatal
            // 
            ButtonBatal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ButtonBatal.BackColor = Color.Gray;
            ButtonBatal.BackgroundColor = Color.Gray;
            ButtonBatal.BorderRadius = 5;
            ButtonBatal.BorderSize = 0;
            ButtonBatal.FlatAppearance.BorderSize = 0;
            ButtonBatal.FlatStyle = FlatStyle.Flat;
            ButtonBatal.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ButtonBatal.ForeColor = Color.White;
            ButtonBatal.Location = new Point(515, 517);
            ButtonBatal.Name = "ButtonBatal";
            ButtonBatal.Size = new Size(92, 36);
            ButtonBatal.TabIndex = 3;
            ButtonBatal.Text = "BATAL";
            ButtonBatal.TextColor = Color.White;
            ButtonBatal.Visible = false;
            ButtonBatal.Click += ButtonBatal_Click;
            // 
            // ButtonSimpan
            // 
            ButtonSimpan.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ButtonSimpan.BackColor = Color.SeaGreen;
            ButtonSimpan.BackgroundColor = Color.SeaGreen;
            ButtonSimpan.BorderRadius = 5;
            ButtonSimpan.BorderSize = 0;
            ButtonSimpan.FlatAppearance.BorderSize = 0;
            ButtonSimpan.FlatStyle = FlatStyle.Flat;
            ButtonSimpan.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ButtonSimpan.ForeColor = Color.White;
            ButtonSimpan.Location = new Point(613, 517);
            ButtonSimpan.Name = "ButtonSimpan";
            ButtonSimpan.Size = new Size(92, 36);
            ButtonSimpan.TabIndex = 2;
            ButtonSimpan.Text = "SIMPAN";
            ButtonSimpan.TextColor = Color.White;
            ButtonSimpan.Click += ButtonSimpan_Click;
            // 
            // DataLayanan
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(724, 565);
            Controls.Add(LabelH1);
            Controls.Add(TextCari);
            Controls.Add(gradientPanel1);
            Controls.Add(LabelNama);
            Controls.Add(TextNama);
            Controls.Add(LabelKet);
            Controls.Add(TextKet);
            Controls.Add(ButtonHapus);
            Controls.Add(ButtonBatal);
            Controls.Add(ButtonSimpan);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DataLayanan";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Jenis Layanan";
            Load += DataLayanan_Load;
            ((ISupportInitialize) gradientPanel1).EndInit();
            gradientPanel1.ResumeLayout(false);
            ((ISupportInitialize) DataGGC).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
