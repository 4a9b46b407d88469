using System;

namespace id.go.torlator.fenlerio.adminduk.Views
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Syncfusion.Windows.Forms.Tools.RibbonControlAdv RibbonMain;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem RtsAdmin;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx TsAdmin;
        private System.Windows.Forms.ToolStripButton SButtonAdminPegawai;
        private System.Windows.Forms.ToolStripButton SButtonAdminInfo;
        private System.Windows.Forms.Panel PanelMain;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx TsOperator;
        private System.Windows.Forms.ToolStripButton SButtonDispaLapor;
        private System.Windows.Forms.ToolStripButton SButtonDispaPanik;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton SButtonOpDispo;
        private System.Windows.Forms.ToolStripMenuItem TsmRiwayatLaporDispatch;
        private System.Windows.Forms.ToolStripMenuItem TsmRiwayatPanikDispatch;
        private System.Windows.Forms.ToolStripButton SButtonOpLokasi;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem RtsDinas;
        private Syncfusion.Windows.Forms.Tools.ToolStripTabItem toolStripTabItem2;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx TsOperatorOpd;
        private System.Windows.Forms.ToolStripButton SButtonPengajuanIn;
        private System.Windows.Forms.ToolStripButton SButtonDinasProses;
        private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripEx2;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton SButtonLogout;
        private System.Windows.Forms.ToolStripButton SButtonDashboard;
        private System.Windows.Forms.ToolStripButton SButtonAdminHasil;
        private System.Windows.Forms.ToolStripButton SButtonDinasProsesHis;
        private System.Windows.Forms.ToolStripButton SButtonAdminLayanan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton SButtonAdminProsesHis;
        private Syncfusion.Windows.Forms.Tools.GradientPanelExt gradientPanelExt3;
        private System.Windows.Forms.Label LabelTotalTerima;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label19;
        private Syncfusion.Windows.Forms.Tools.GradientPanelExt gradientPanelExt1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label LabelMasukHari;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label LabelMasuk;
        private System.Windows.Forms.Label label11;
        private Syncfusion.Windows.Forms.Tools.GradientPanelExt PanelLaporan;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label LabelTotalSelesai;
        private System.Windows.Forms.Label LabelTotalSedangProses;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label LabelTotalProses;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label LabelNamaUser;
        private System.Windows.Forms.Label LabelJamDash;
        private System.Windows.Forms.Label LabelTotalTolak;
        private Syncfusion.Windows.Forms.Tools.GradientPanelExt gradientPanelExt2;
        private System.Windows.Forms.Label LabelTotalPersen;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton SButtonAdminSipdkt;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem TSMenuKolab;
        private System.Windows.Forms.ToolStripMenuItem TSMRiwayatKolab;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.Label LabelNotifikasi;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton SButtonAdminDash;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton SButtonDinasDash;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton SButtonAdminLoket;
        private System.Windows.Forms.ToolStripButton SButtonDinasChat;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton SButtonDinasProsesAll;
        private System.Windows.Forms.ToolStripButton SButtonDinasChatUmum;
        private System.Windows.Forms.ToolStripButton SButtonAdminChatUmum;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.RibbonMain = new Syncfusion.Windows.Forms.Tools.RibbonControlAdv();
            this.RtsAdmin = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.TsAdmin = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.SButtonAdminPegawai = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SButtonAdminLayanan = new System.Windows.Forms.ToolStripButton();
            this.SButtonAdminHasil = new System.Windows.Forms.ToolStripButton();
            this.SButtonAdminInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.SButtonAdminProsesHis = new System.Windows.Forms.ToolStripButton();
            this.SButtonAdminSipdkt = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.SButtonAdminDash = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.SButtonAdminLoket = new System.Windows.Forms.ToolStripButton();
            this.RtsDinas = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.TsOperatorOpd = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.SButtonPengajuanIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.SButtonDinasProses = new System.Windows.Forms.ToolStripButton();
            this.SButtonDinasProsesHis = new System.Windows.Forms.ToolStripButton();
            this.SButtonDinasChat = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.TSMenuKolab = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.TSMRiwayatKolab = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.SButtonDinasDash = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.SButtonDinasProsesAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripTabItem2 = new Syncfusion.Windows.Forms.Tools.ToolStripTabItem();
            this.toolStripEx2 = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.SButtonDashboard = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.SButtonLogout = new System.Windows.Forms.ToolStripButton();
            this.TsOperator = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
            this.SButtonDispaLapor = new System.Windows.Forms.ToolStripButton();
            this.SButtonDispaPanik = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SButtonOpDispo = new System.Windows.Forms.ToolStripDropDownButton();
            this.TsmRiwayatLaporDispatch = new System.Windows.Forms.ToolStripMenuItem();
            this.TsmRiwayatPanikDispatch = new System.Windows.Forms.ToolStripMenuItem();
            this.SButtonOpLokasi = new System.Windows.Forms.ToolStripButton();
            this.PanelMain = new System.Windows.Forms.Panel();
            this.gradientPanelExt3 = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            this.LabelTotalTolak = new System.Windows.Forms.Label();
            this.LabelTotalTerima = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.gradientPanelExt2 = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            this.LabelTotalPersen = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.gradientPanelExt1 = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            this.LabelNotifikasi = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LabelMasukHari = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.LabelMasuk = new System.Windows.Forms.Label();
            this.PanelLaporan = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            this.label6 = new System.Windows.Forms.Label();
            this.LabelTotalSelesai = new System.Windows.Forms.Label();
            this.LabelTotalSedangProses = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.LabelTotalProses = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.LabelNamaUser = new System.Windows.Forms.Label();
            this.LabelJamDash = new System.Windows.Forms.Label();
            this.SButtonDinasChatUmum = new System.Windows.Forms.ToolStripButton();
            this.SButtonAdminChatUmum = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonMain)).BeginInit();
            this.RibbonMain.SuspendLayout();
            this.RtsAdmin.Panel.SuspendLayout();
            this.TsAdmin.SuspendLayout();
            this.RtsDinas.Panel.SuspendLayout();
            this.TsOperatorOpd.SuspendLayout();
            this.toolStripTabItem2.Panel.SuspendLayout();
            this.toolStripEx2.SuspendLayout();
            this.TsOperator.SuspendLayout();
            this.PanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanelExt3)).BeginInit();
            this.gradientPanelExt3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanelExt2)).BeginInit();
            this.gradientPanelExt2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanelExt1)).BeginInit();
            this.gradientPanelExt1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelLaporan)).BeginInit();
            this.PanelLaporan.SuspendLayout();
            this.SuspendLayout();
            // 
            // RibbonMain
            // 
            this.RibbonMain.CaptionFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.RibbonMain.CollapseBehavior = Syncfusion.Windows.Forms.Tools.CollapseBehavior.Collapse;
            this.RibbonMain.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            // 
            // 
            // 
            this.RibbonMain.Header.AddMainItem(this.RtsAdmin);
            this.RibbonMain.Header.AddMainItem(this.RtsDinas);
            this.RibbonMain.Header.AddMainItem(this.toolStripTabItem2);
            this.RibbonMain.LauncherStyle = Syncfusion.Windows.Forms.Tools.LauncherStyle.Metro;
            this.RibbonMain.Location = new System.Drawing.Point(1, 0);
            this.RibbonMain.MenuButtonFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.RibbonMain.MenuButtonText = "";
            this.RibbonMain.MenuButtonVisible = false;
            this.RibbonMain.MenuButtonWidth = 56;
            this.RibbonMain.MenuColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(198)))));
            this.RibbonMain.Name = "RibbonMain";
            this.RibbonMain.OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Silver;
            // 
            // 
            // 
            this.RibbonMain.OfficeMenu.Name = "OfficeMenu";
            this.RibbonMain.OfficeMenu.ShowItemToolTips = true;
            this.RibbonMain.OfficeMenu.Size = new System.Drawing.Size(12, 65);
            this.RibbonMain.QuickPanelImageLayout = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.RibbonMain.RibbonHeaderImage = Syncfusion.Windows.Forms.Tools.RibbonHeaderImage.None;
            this.RibbonMain.RibbonStyle = Syncfusion.Windows.Forms.Tools.RibbonStyle.Office2010;
            this.RibbonMain.SelectedTab = this.RtsAdmin;
            this.RibbonMain.ShowLauncher = false;
            this.RibbonMain.ShowMinimizeButton = false;
            this.RibbonMain.ShowQuickItemsDropDownButton = false;
            this.RibbonMain.ShowRibbonDisplayOptionButton = false;
            this.RibbonMain.Size = new System.Drawing.Size(998, 175);
            // 
            // 
            // 
            this.RibbonMain.SystemText.QuickAccessDialogDropDownName = "Start menu";
            this.RibbonMain.SystemText.RenameDisplayLabelText = "&Display Name:";
            this.RibbonMain.TabIndex = 1;
            this.RibbonMain.ThemeName = "Office2010";
            // 
            // 
            // 
            this.RibbonMain.ThemeStyle.MoreCommandsStyle.PropertyGridViewBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.RibbonMain.TitleColor = System.Drawing.Color.Black;
            // 
            // RtsAdmin
            // 
            this.RtsAdmin.AutoToolTip = false;
            this.RtsAdmin.Name = "RtsAdmin";
            // 
            // RtsAdmin.Panel
            // 
            this.RtsAdmin.Panel.Controls.Add(this.TsAdmin);
            this.RtsAdmin.Panel.Name = "ribbonPanel1";
            this.RtsAdmin.Panel.Padding = new System.Windows.Forms.Padding(10, 1, 0, 0);
            this.RtsAdmin.Panel.ScrollPosition = 0;
            this.RtsAdmin.Panel.TabIndex = 2;
            this.RtsAdmin.Panel.Text = "Admin";
            this.RtsAdmin.Position = 0;
            this.RtsAdmin.Size = new System.Drawing.Size(60, 25);
            this.RtsAdmin.Tag = "1";
            this.RtsAdmin.Text = "Admin";
            // 
            // TsAdmin
            // 
            this.TsAdmin.Dock = System.Windows.Forms.DockStyle.None;
            this.TsAdmin.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.TsAdmin.ForeColor = System.Drawing.Color.MidnightBlue;
            this.TsAdmin.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TsAdmin.Image = null;
            this.TsAdmin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SButtonAdminPegawai,
            this.toolStripSeparator3,
            this.SButtonAdminLayanan,
            this.SButtonAdminHasil,
            this.SButtonAdminInfo,
            this.toolStripSeparator4,
            this.SButtonAdminProsesHis,
            this.SButtonAdminSipdkt,
            this.toolStripSeparator8,
            this.SButtonAdminDash,
            this.SButtonAdminChatUmum,
            this.toolStripSeparator10,
            this.SButtonAdminLoket});
            this.TsAdmin.Location = new System.Drawing.Point(10, 1);
            this.TsAdmin.Name = "TsAdmin";
            this.TsAdmin.Office12Mode = false;
            this.TsAdmin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TsAdmin.Size = new System.Drawing.Size(702, 116);
            this.TsAdmin.TabIndex = 0;
            this.TsAdmin.Text = "Admin";
            // 
            // SButtonAdminPegawai
            // 
            this.SButtonAdminPegawai.Image = ((System.Drawing.Image)(resources.GetObject("SButtonAdminPegawai.Image")));
            this.SButtonAdminPegawai.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonAdminPegawai.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonAdminPegawai.Name = "SButtonAdminPegawai";
            this.SButtonAdminPegawai.Size = new System.Drawing.Size(64, 100);
            this.SButtonAdminPegawai.Text = "Data\r\nPengguna";
            this.SButtonAdminPegawai.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonAdminPegawai.ToolTipText = "Data Pengguna";
            this.SButtonAdminPegawai.Click += new System.EventHandler(this.SButtonAdminPegawai_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 103);
            // 
            // SButtonAdminLayanan
            // 
            this.SButtonAdminLayanan.Image = ((System.Drawing.Image)(resources.GetObject("SButtonAdminLayanan.Image")));
            this.SButtonAdminLayanan.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonAdminLayanan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonAdminLayanan.Name = "SButtonAdminLayanan";
            this.SButtonAdminLayanan.Size = new System.Drawing.Size(53, 100);
            this.SButtonAdminLayanan.Text = "Jenis\r\nLayanan";
            this.SButtonAdminLayanan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonAdminLayanan.ToolTipText = "Jenis Layanan";
            this.SButtonAdminLayanan.Click += new System.EventHandler(this.SButtonAdminLayanan_Click);
            // 
            // SButtonAdminHasil
            // 
            this.SButtonAdminHasil.Image = ((System.Drawing.Image)(resources.GetObject("SButtonAdminHasil.Image")));
            this.SButtonAdminHasil.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonAdminHasil.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonAdminHasil.Name = "SButtonAdminHasil";
            this.SButtonAdminHasil.Size = new System.Drawing.Size(61, 100);
            this.SButtonAdminHasil.Text = "Hasil\r\nDokumen";
            this.SButtonAdminHasil.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonAdminHasil.ToolTipText = "Hasil Dokumen";
            this.SButtonAdminHasil.Click += new System.EventHandler(this.SButtonAdminHasil_Click);
            // 
            // SButtonAdminInfo
            // 
            this.SButtonAdminInfo.Image = ((System.Drawing.Image)(resources.GetObject("SButtonAdminInfo.Image")));
            this.SButtonAdminInfo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonAdminInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonAdminInfo.Name = "SButtonAdminInfo";
            this.SButtonAdminInfo.Size = new System.Drawing.Size(82, 100);
            this.SButtonAdminInfo.Text = "Pengumuman\r\n";
            this.SButtonAdminInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonAdminInfo.Click += new System.EventHandler(this.SButtonAdminInfo_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 103);
            // 
            // SButtonAdminProsesHis
            // 
            this.SButtonAdminProsesHis.Image = ((System.Drawing.Image)(resources.GetObject("SButtonAdminProsesHis.Image")));
            this.SButtonAdminProsesHis.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonAdminProsesHis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonAdminProsesHis.Name = "SButtonAdminProsesHis";
            this.SButtonAdminProsesHis.Size = new System.Drawing.Size(90, 100);
            this.SButtonAdminProsesHis.Text = "Riwayat Proses \r\nPengajuan";
            this.SButtonAdminProsesHis.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonAdminProsesHis.Click += new System.EventHandler(this.SButtonAdminProsesHis_Click);
            // 
            // SButtonAdminSipdkt
            // 
            this.SButtonAdminSipdkt.Image = ((System.Drawing.Image)(resources.GetObject("SButtonAdminSipdkt.Image")));
            this.SButtonAdminSipdkt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonAdminSipdkt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonAdminSipdkt.Name = "SButtonAdminSipdkt";
            this.SButtonAdminSipdkt.Size = new System.Drawing.Size(78, 100);
            this.SButtonAdminSipdkt.Text = "Riwayat \r\nKolab SiPDKT";
            this.SButtonAdminSipdkt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonAdminSipdkt.ToolTipText = "Riwayat Respon SiPDKT";
            this.SButtonAdminSipdkt.Click += new System.EventHandler(this.SButtonAdminSipdkt_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 103);
            // 
            // SButtonAdminDash
            // 
            this.SButtonAdminDash.Image = ((System.Drawing.Image)(resources.GetObject("SButtonAdminDash.Image")));
            this.SButtonAdminDash.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonAdminDash.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonAdminDash.Name = "SButtonAdminDash";
            this.SButtonAdminDash.Size = new System.Drawing.Size(68, 100);
            this.SButtonAdminDash.Text = "Dashbaord\r\n";
            this.SButtonAdminDash.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonAdminDash.Click += new System.EventHandler(this.SButtonAdminDash_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 103);
            // 
            // SButtonAdminLoket
            // 
            this.SButtonAdminLoket.Image = ((System.Drawing.Image)(resources.GetObject("SButtonAdminLoket.Image")));
            this.SButtonAdminLoket.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonAdminLoket.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonAdminLoket.Name = "SButtonAdminLoket";
            this.SButtonAdminLoket.Size = new System.Drawing.Size(74, 100);
            this.SButtonAdminLoket.Text = "Status Loket\r\n";
            this.SButtonAdminLoket.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonAdminLoket.ToolTipText = "Status Loket";
            this.SButtonAdminLoket.Click += new System.EventHandler(this.SButtonAdminLoket_Click);
            // 
            // RtsDinas
            // 
            this.RtsDinas.AutoToolTip = false;
            this.RtsDinas.Name = "RtsDinas";
            this.RtsDinas.Padding = new System.Windows.Forms.Padding(0);
            // 
            // RtsDinas.Panel
            // 
            this.RtsDinas.Panel.Controls.Add(this.TsOperatorOpd);
            this.RtsDinas.Panel.Name = "ribbonPanel2";
            this.RtsDinas.Panel.Padding = new System.Windows.Forms.Padding(10, 1, 0, 0);
            this.RtsDinas.Panel.ScrollPosition = 0;
            this.RtsDinas.Panel.TabIndex = 4;
            this.RtsDinas.Panel.Text = "DUKCAPIL";
            this.RtsDinas.Position = 1;
            this.RtsDinas.Size = new System.Drawing.Size(77, 25);
            this.RtsDinas.Tag = "1";
            this.RtsDinas.Text = "DUKCAPIL";
            // 
            // TsOperatorOpd
            // 
            this.TsOperatorOpd.Dock = System.Windows.Forms.DockStyle.None;
            this.TsOperatorOpd.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.TsOperatorOpd.ForeColor = System.Drawing.Color.MidnightBlue;
            this.TsOperatorOpd.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TsOperatorOpd.Image = null;
            this.TsOperatorOpd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SButtonPengajuanIn,
            this.toolStripSeparator2,
            this.SButtonDinasProses,
            this.SButtonDinasProsesHis,
            this.SButtonDinasChat,
            this.toolStripSeparator6,
            this.toolStripDropDownButton1,
            this.toolStripSeparator9,
            this.SButtonDinasDash,
            this.SButtonDinasChatUmum,
            this.toolStripSeparator11,
            this.SButtonDinasProsesAll});
            this.TsOperatorOpd.Location = new System.Drawing.Point(10, 1);
            this.TsOperatorOpd.Name = "TsOperatorOpd";
            this.TsOperatorOpd.Office12Mode = false;
            this.TsOperatorOpd.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TsOperatorOpd.Size = new System.Drawing.Size(648, 116);
            this.TsOperatorOpd.TabIndex = 3;
            this.TsOperatorOpd.Text = "Pengajuan";
            // 
            // SButtonPengajuanIn
            // 
            this.SButtonPengajuanIn.Image = ((System.Drawing.Image)(resources.GetObject("SButtonPengajuanIn.Image")));
            this.SButtonPengajuanIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonPengajuanIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonPengajuanIn.Name = "SButtonPengajuanIn";
            this.SButtonPengajuanIn.Size = new System.Drawing.Size(66, 100);
            this.SButtonPengajuanIn.Text = "Pengajuan\r\nMasuk";
            this.SButtonPengajuanIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonPengajuanIn.ToolTipText = "Pengajuan Masuk";
            this.SButtonPengajuanIn.Click += new System.EventHandler(this.SButtonPengajuanIn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 103);
            // 
            // SButtonDinasProses
            // 
            this.SButtonDinasProses.Image = ((System.Drawing.Image)(resources.GetObject("SButtonDinasProses.Image")));
            this.SButtonDinasProses.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonDinasProses.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonDinasProses.Name = "SButtonDinasProses";
            this.SButtonDinasProses.Size = new System.Drawing.Size(66, 100);
            this.SButtonDinasProses.Text = "Proses\r\nPengajuan";
            this.SButtonDinasProses.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonDinasProses.ToolTipText = "Proses Pengajuan";
            this.SButtonDinasProses.Click += new System.EventHandler(this.SButtonDinasProses_Click);
            // 
            // SButtonDinasProsesHis
            // 
            this.SButtonDinasProsesHis.Image = ((System.Drawing.Image)(resources.GetObject("SButtonDinasProsesHis.Image")));
            this.SButtonDinasProsesHis.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonDinasProsesHis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonDinasProsesHis.Name = "SButtonDinasProsesHis";
            this.SButtonDinasProsesHis.Size = new System.Drawing.Size(87, 100);
            this.SButtonDinasProsesHis.Text = "Riwayat Proses\r\nOperator";
            this.SButtonDinasProsesHis.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonDinasProsesHis.Click += new System.EventHandler(this.SButtonDinasProsesHis_Click);
            // 
            // SButtonDinasChat
            // 
            this.SButtonDinasChat.Image = ((System.Drawing.Image)(resources.GetObject("SButtonDinasChat.Image")));
            this.SButtonDinasChat.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonDinasChat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonDinasChat.Name = "SButtonDinasChat";
            this.SButtonDinasChat.Size = new System.Drawing.Size(96, 100);
            this.SButtonDinasChat.Text = "Komentar Proses\r\nPengajuan";
            this.SButtonDinasChat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonDinasChat.ToolTipText = "Komentar Proses Pengajuan";
            this.SButtonDinasChat.Click += new System.EventHandler(this.SButtonDinasChat_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 103);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMenuKolab,
            this.toolStripSeparator7,
            this.TSMRiwayatKolab});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(74, 100);
            this.toolStripDropDownButton1.Text = "Kolaborasi\r\nSiPDKT";
            this.toolStripDropDownButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // TSMenuKolab
            // 
            this.TSMenuKolab.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TSMenuKolab.Image = ((System.Drawing.Image)(resources.GetObject("TSMenuKolab.Image")));
            this.TSMenuKolab.Name = "TSMenuKolab";
            this.TSMenuKolab.Size = new System.Drawing.Size(240, 22);
            this.TSMenuKolab.Text = "Data Kolaborasi SiPDKT...";
            this.TSMenuKolab.Click += new System.EventHandler(this.TSMenuKolab_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(237, 6);
            // 
            // TSMRiwayatKolab
            // 
            this.TSMRiwayatKolab.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TSMRiwayatKolab.Image = ((System.Drawing.Image)(resources.GetObject("TSMRiwayatKolab.Image")));
            this.TSMRiwayatKolab.Name = "TSMRiwayatKolab";
            this.TSMRiwayatKolab.Size = new System.Drawing.Size(240, 22);
            this.TSMRiwayatKolab.Text = "Riwayat Kolaborasi SiPDKT...";
            this.TSMRiwayatKolab.Click += new System.EventHandler(this.TSMRiwayatKolab_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 103);
            // 
            // SButtonDinasDash
            // 
            this.SButtonDinasDash.Image = ((System.Drawing.Image)(resources.GetObject("SButtonDinasDash.Image")));
            this.SButtonDinasDash.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonDinasDash.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonDinasDash.Name = "SButtonDinasDash";
            this.SButtonDinasDash.Size = new System.Drawing.Size(68, 100);
            this.SButtonDinasDash.Text = "Dashbaord\r\n";
            this.SButtonDinasDash.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonDinasDash.Click += new System.EventHandler(this.SButtonDinasDash_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 103);
            // 
            // SButtonDinasProsesAll
            // 
            this.SButtonDinasProsesAll.Image = ((System.Drawing.Image)(resources.GetObject("SButtonDinasProsesAll.Image")));
            this.SButtonDinasProsesAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonDinasProsesAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonDinasProsesAll.Name = "SButtonDinasProsesAll";
            this.SButtonDinasProsesAll.Size = new System.Drawing.Size(90, 100);
            this.SButtonDinasProsesAll.Text = "Riwayat Proses \r\nPengajuan";
            this.SButtonDinasProsesAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonDinasProsesAll.Click += new System.EventHandler(this.SButtonDinasProsesAll_Click);
            // 
            // toolStripTabItem2
            // 
            this.toolStripTabItem2.Name = "toolStripTabItem2";
            this.toolStripTabItem2.Padding = new System.Windows.Forms.Padding(0);
            // 
            // toolStripTabItem2.Panel
            // 
            this.toolStripTabItem2.Panel.Controls.Add(this.toolStripEx2);
            this.toolStripTabItem2.Panel.Name = "ribbonPanel3";
            this.toolStripTabItem2.Panel.Padding = new System.Windows.Forms.Padding(10, 1, 0, 0);
            this.toolStripTabItem2.Panel.ScrollPosition = 0;
            this.toolStripTabItem2.Panel.TabIndex = 5;
            this.toolStripTabItem2.Panel.Text = "Lain-Lain";
            this.toolStripTabItem2.Position = 2;
            this.toolStripTabItem2.Size = new System.Drawing.Size(73, 25);
            this.toolStripTabItem2.Tag = "2";
            this.toolStripTabItem2.Text = "Lain-Lain";
            // 
            // toolStripEx2
            // 
            this.toolStripEx2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripEx2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.toolStripEx2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripEx2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripEx2.Image = null;
            this.toolStripEx2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SButtonDashboard,
            this.toolStripButton4,
            this.toolStripSeparator5,
            this.SButtonLogout});
            this.toolStripEx2.Location = new System.Drawing.Point(10, 1);
            this.toolStripEx2.Name = "toolStripEx2";
            this.toolStripEx2.Office12Mode = false;
            this.toolStripEx2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripEx2.Size = new System.Drawing.Size(183, 116);
            this.toolStripEx2.TabIndex = 4;
            this.toolStripEx2.Text = "Dispacher Dinas";
            // 
            // SButtonDashboard
            // 
            this.SButtonDashboard.Enabled = false;
            this.SButtonDashboard.Image = ((System.Drawing.Image)(resources.GetObject("SButtonDashboard.Image")));
            this.SButtonDashboard.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonDashboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonDashboard.Name = "SButtonDashboard";
            this.SButtonDashboard.Size = new System.Drawing.Size(68, 100);
            this.SButtonDashboard.Text = "Dashboard";
            this.SButtonDashboard.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonDashboard.Visible = false;
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Enabled = false;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(42, 100);
            this.toolStripButton4.Text = "Berita";
            this.toolStripButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton4.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 103);
            this.toolStripSeparator5.Visible = false;
            // 
            // SButtonLogout
            // 
            this.SButtonLogout.Image = ((System.Drawing.Image)(resources.GetObject("SButtonLogout.Image")));
            this.SButtonLogout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonLogout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonLogout.Name = "SButtonLogout";
            this.SButtonLogout.Size = new System.Drawing.Size(64, 100);
            this.SButtonLogout.Text = "Ganti\r\nPengguna";
            this.SButtonLogout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonLogout.Click += new System.EventHandler(this.SButtonLogout_Click);
            // 
            // TsOperator
            // 
            this.TsOperator.Dock = System.Windows.Forms.DockStyle.None;
            this.TsOperator.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.TsOperator.ForeColor = System.Drawing.Color.MidnightBlue;
            this.TsOperator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TsOperator.Image = null;
            this.TsOperator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SButtonDispaLapor,
            this.SButtonDispaPanik,
            this.toolStripSeparator1,
            this.SButtonOpDispo,
            this.SButtonOpLokasi});
            this.TsOperator.Location = new System.Drawing.Point(10, 1);
            this.TsOperator.Name = "TsOperator";
            this.TsOperator.Office12Mode = false;
            this.TsOperator.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TsOperator.Size = new System.Drawing.Size(249, 116);
            this.TsOperator.TabIndex = 2;
            this.TsOperator.Text = "Dispacher";
            // 
            // SButtonDispaLapor
            // 
            this.SButtonDispaLapor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonDispaLapor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonDispaLapor.Name = "SButtonDispaLapor";
            this.SButtonDispaLapor.Size = new System.Drawing.Size(69, 113);
            this.SButtonDispaLapor.Text = "Laporan\r\nMasyarakat";
            this.SButtonDispaLapor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // SButtonDispaPanik
            // 
            this.SButtonDispaPanik.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonDispaPanik.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonDispaPanik.Name = "SButtonDispaPanik";
            this.SButtonDispaPanik.Size = new System.Drawing.Size(50, 113);
            this.SButtonDispaPanik.Text = "Darurat\r\n(PANIK)";
            this.SButtonDispaPanik.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 116);
            // 
            // SButtonOpDispo
            // 
            this.SButtonOpDispo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsmRiwayatLaporDispatch,
            this.TsmRiwayatPanikDispatch});
            this.SButtonOpDispo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonOpDispo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonOpDispo.Name = "SButtonOpDispo";
            this.SButtonOpDispo.Size = new System.Drawing.Size(66, 113);
            this.SButtonOpDispo.Text = "Disposisi\r\nLaporan";
            this.SButtonOpDispo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // TsmRiwayatLaporDispatch
            // 
            this.TsmRiwayatLaporDispatch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TsmRiwayatLaporDispatch.Name = "TsmRiwayatLaporDispatch";
            this.TsmRiwayatLaporDispatch.Size = new System.Drawing.Size(245, 22);
            this.TsmRiwayatLaporDispatch.Text = "Riwayat Laporan Masyarakat...";
            // 
            // TsmRiwayatPanikDispatch
            // 
            this.TsmRiwayatPanikDispatch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TsmRiwayatPanikDispatch.Name = "TsmRiwayatPanikDispatch";
            this.TsmRiwayatPanikDispatch.Size = new System.Drawing.Size(245, 22);
            this.TsmRiwayatPanikDispatch.Text = "Riwayat Laporan Darurat/Panik....";
            // 
            // SButtonOpLokasi
            // 
            this.SButtonOpLokasi.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonOpLokasi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonOpLokasi.Name = "SButtonOpLokasi";
            this.SButtonOpLokasi.Size = new System.Drawing.Size(51, 113);
            this.SButtonOpLokasi.Text = "Lokasi\r\nPenting";
            this.SButtonOpLokasi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // PanelMain
            // 
            this.PanelMain.Controls.Add(this.gradientPanelExt3);
            this.PanelMain.Controls.Add(this.gradientPanelExt2);
            this.PanelMain.Controls.Add(this.gradientPanelExt1);
            this.PanelMain.Controls.Add(this.PanelLaporan);
            this.PanelMain.Controls.Add(this.label4);
            this.PanelMain.Controls.Add(this.LabelNamaUser);
            this.PanelMain.Controls.Add(this.LabelJamDash);
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.PanelMain.Location = new System.Drawing.Point(6, 176);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Size = new System.Drawing.Size(988, 519);
            this.PanelMain.TabIndex = 5;
            // 
            // gradientPanelExt3
            // 
            this.gradientPanelExt3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gradientPanelExt3.BackColor = System.Drawing.Color.Transparent;
            this.gradientPanelExt3.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            this.gradientPanelExt3.Border = new System.Windows.Forms.Padding(2);
            this.gradientPanelExt3.BorderColor = System.Drawing.Color.Maroon;
            this.gradientPanelExt3.BorderGap = 2;
            this.gradientPanelExt3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gradientPanelExt3.Controls.Add(this.LabelTotalTolak);
            this.gradientPanelExt3.Controls.Add(this.LabelTotalTerima);
            this.gradientPanelExt3.Controls.Add(this.label15);
            this.gradientPanelExt3.Controls.Add(this.label19);
            this.gradientPanelExt3.Controls.Add(this.label17);
            this.gradientPanelExt3.CornerRadius = 12;
            this.gradientPanelExt3.InnerBorderColor = System.Drawing.Color.White;
            this.gradientPanelExt3.InnerBorderThickness = 0F;
            this.gradientPanelExt3.Location = new System.Drawing.Point(694, 186);
            this.gradientPanelExt3.Name = "gradientPanelExt3";
            this.gradientPanelExt3.Size = new System.Drawing.Size(265, 145);
            this.gradientPanelExt3.TabIndex = 11;
            // 
            // LabelTotalTolak
            // 
            this.LabelTotalTolak.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold);
            this.LabelTotalTolak.ForeColor = System.Drawing.Color.Red;
            this.LabelTotalTolak.Location = new System.Drawing.Point(11, 107);
            this.LabelTotalTolak.Name = "LabelTotalTolak";
            this.LabelTotalTolak.Size = new System.Drawing.Size(231, 29);
            this.LabelTotalTolak.TabIndex = 18;
            this.LabelTotalTolak.Text = "0";
            this.LabelTotalTolak.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelTotalTerima
            // 
            this.LabelTotalTerima.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold);
            this.LabelTotalTerima.ForeColor = System.Drawing.Color.SteelBlue;
            this.LabelTotalTerima.Location = new System.Drawing.Point(11, 61);
            this.LabelTotalTerima.Name = "LabelTotalTerima";
            this.LabelTotalTerima.Size = new System.Drawing.Size(231, 29);
            this.LabelTotalTerima.TabIndex = 16;
            this.LabelTotalTerima.Text = "0";
            this.LabelTotalTerima.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label15.ForeColor = System.Drawing.Color.Gray;
            this.label15.Location = new System.Drawing.Point(12, 44);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(61, 20);
            this.label15.TabIndex = 11;
            this.label15.Text = "TERIMA";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.label19.ForeColor = System.Drawing.Color.Gray;
            this.label19.Location = new System.Drawing.Point(12, 12);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(111, 21);
            this.label19.TabIndex = 4;
            this.label19.Text = "JENIS PROSES";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label17.ForeColor = System.Drawing.Color.Gray;
            this.label17.Location = new System.Drawing.Point(12, 90);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 20);
            this.label17.TabIndex = 13;
            this.label17.Text = "TOLAK";
            // 
            // gradientPanelExt2
            // 
            this.gradientPanelExt2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gradientPanelExt2.BackColor = System.Drawing.Color.Transparent;
            this.gradientPanelExt2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            this.gradientPanelExt2.Border = new System.Windows.Forms.Padding(2);
            this.gradientPanelExt2.BorderColor = System.Drawing.Color.Maroon;
            this.gradientPanelExt2.BorderGap = 2;
            this.gradientPanelExt2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gradientPanelExt2.Controls.Add(this.LabelTotalPersen);
            this.gradientPanelExt2.Controls.Add(this.label13);
            this.gradientPanelExt2.CornerRadius = 12;
            this.gradientPanelExt2.InnerBorderColor = System.Drawing.Color.White;
            this.gradientPanelExt2.InnerBorderThickness = 0F;
            this.gradientPanelExt2.Location = new System.Drawing.Point(504, 186);
            this.gradientPanelExt2.Name = "gradientPanelExt2";
            this.gradientPanelExt2.Size = new System.Drawing.Size(170, 145);
            this.gradientPanelExt2.TabIndex = 10;
            // 
            // LabelTotalPersen
            // 
            this.LabelTotalPersen.Font = new System.Drawing.Font("Segoe UI Semibold", 36F, System.Drawing.FontStyle.Bold);
            this.LabelTotalPersen.ForeColor = System.Drawing.Color.DimGray;
            this.LabelTotalPersen.Location = new System.Drawing.Point(9, 41);
            this.LabelTotalPersen.Name = "LabelTotalPersen";
            this.LabelTotalPersen.Size = new System.Drawing.Size(142, 75);
            this.LabelTotalPersen.TabIndex = 6;
            this.LabelTotalPersen.Text = "100%";
            this.LabelTotalPersen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.label13.ForeColor = System.Drawing.Color.Gray;
            this.label13.Location = new System.Drawing.Point(12, 12);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(102, 21);
            this.label13.TabIndex = 4;
            this.label13.Text = "PERSENTASE";
            // 
            // gradientPanelExt1
            // 
            this.gradientPanelExt1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gradientPanelExt1.BackColor = System.Drawing.Color.Transparent;
            this.gradientPanelExt1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            this.gradientPanelExt1.Border = new System.Windows.Forms.Padding(2);
            this.gradientPanelExt1.BorderColor = System.Drawing.Color.Maroon;
            this.gradientPanelExt1.BorderGap = 2;
            this.gradientPanelExt1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gradientPanelExt1.Controls.Add(this.LabelNotifikasi);
            this.gradientPanelExt1.Controls.Add(this.label11);
            this.gradientPanelExt1.Controls.Add(this.label3);
            this.gradientPanelExt1.Controls.Add(this.LabelMasukHari);
            this.gradientPanelExt1.Controls.Add(this.label9);
            this.gradientPanelExt1.Controls.Add(this.LabelMasuk);
            this.gradientPanelExt1.CornerRadius = 12;
            this.gradientPanelExt1.InnerBorderColor = System.Drawing.Color.White;
            this.gradientPanelExt1.InnerBorderThickness = 0F;
            this.gradientPanelExt1.Location = new System.Drawing.Point(314, 186);
            this.gradientPanelExt1.Name = "gradientPanelExt1";
            this.gradientPanelExt1.Size = new System.Drawing.Size(170, 145);
            this.gradientPanelExt1.TabIndex = 9;
            // 
            // LabelNotifikasi
            // 
            this.LabelNotifikasi.Font = new System.Drawing.Font("Wingdings", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.LabelNotifikasi.ForeColor = System.Drawing.Color.Crimson;
            this.LabelNotifikasi.Location = new System.Drawing.Point(131, 8);
            this.LabelNotifikasi.Name = "LabelNotifikasi";
            this.LabelNotifikasi.Size = new System.Drawing.Size(29, 32);
            this.LabelNotifikasi.TabIndex = 10;
            this.LabelNotifikasi.Text = "l";
            this.LabelNotifikasi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LabelNotifikasi.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Gray;
            this.label11.Location = new System.Drawing.Point(12, 12);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(66, 21);
            this.label11.TabIndex = 4;
            this.label11.Text = "MASUK";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label3.ForeColor = System.Drawing.Color.Gray;
            this.label3.Location = new System.Drawing.Point(13, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 20);
            this.label3.TabIndex = 9;
            this.label3.Text = "HARI INI";
            // 
            // LabelMasukHari
            // 
            this.LabelMasukHari.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold);
            this.LabelMasukHari.ForeColor = System.Drawing.Color.DarkMagenta;
            this.LabelMasukHari.Location = new System.Drawing.Point(29, 107);
            this.LabelMasukHari.Name = "LabelMasukHari";
            this.LabelMasukHari.Size = new System.Drawing.Size(122, 29);
            this.LabelMasukHari.TabIndex = 8;
            this.LabelMasukHari.Text = "0";
            this.LabelMasukHari.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Wingdings", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.label9.ForeColor = System.Drawing.Color.DarkMagenta;
            this.label9.Location = new System.Drawing.Point(14, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 23);
            this.label9.TabIndex = 7;
            this.label9.Text = "l";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelMasuk
            // 
            this.LabelMasuk.Font = new System.Drawing.Font("Segoe UI Semibold", 26.25F, System.Drawing.FontStyle.Bold);
            this.LabelMasuk.ForeColor = System.Drawing.Color.DimGray;
            this.LabelMasuk.Location = new System.Drawing.Point(9, 35);
            this.LabelMasuk.Name = "LabelMasuk";
            this.LabelMasuk.Size = new System.Drawing.Size(142, 46);
            this.LabelMasuk.TabIndex = 6;
            this.LabelMasuk.Text = "0";
            this.LabelMasuk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PanelLaporan
            // 
            this.PanelLaporan.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PanelLaporan.BackColor = System.Drawing.Color.Transparent;
            this.PanelLaporan.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
            this.PanelLaporan.Border = new System.Windows.Forms.Padding(2);
            this.PanelLaporan.BorderColor = System.Drawing.Color.Maroon;
            this.PanelLaporan.BorderGap = 2;
            this.PanelLaporan.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PanelLaporan.Controls.Add(this.label6);
            this.PanelLaporan.Controls.Add(this.LabelTotalSelesai);
            this.PanelLaporan.Controls.Add(this.LabelTotalSedangProses);
            this.PanelLaporan.Controls.Add(this.label2);
            this.PanelLaporan.Controls.Add(this.LabelTotalProses);
            this.PanelLaporan.Controls.Add(this.label1);
            this.PanelLaporan.CornerRadius = 12;
            this.PanelLaporan.InnerBorderColor = System.Drawing.Color.White;
            this.PanelLaporan.InnerBorderThickness = 0F;
            this.PanelLaporan.Location = new System.Drawing.Point(29, 186);
            this.PanelLaporan.Name = "PanelLaporan";
            this.PanelLaporan.Size = new System.Drawing.Size(265, 145);
            this.PanelLaporan.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label6.ForeColor = System.Drawing.Color.Gray;
            this.label6.Location = new System.Drawing.Point(133, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 20);
            this.label6.TabIndex = 12;
            this.label6.Text = "SELESAI";
            // 
            // LabelTotalSelesai
            // 
            this.LabelTotalSelesai.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold);
            this.LabelTotalSelesai.ForeColor = System.Drawing.Color.Green;
            this.LabelTotalSelesai.Location = new System.Drawing.Point(132, 107);
            this.LabelTotalSelesai.Name = "LabelTotalSelesai";
            this.LabelTotalSelesai.Size = new System.Drawing.Size(122, 29);
            this.LabelTotalSelesai.TabIndex = 11;
            this.LabelTotalSelesai.Text = "0";
            this.LabelTotalSelesai.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelTotalSedangProses
            // 
            this.LabelTotalSedangProses.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold);
            this.LabelTotalSedangProses.ForeColor = System.Drawing.Color.SteelBlue;
            this.LabelTotalSedangProses.Location = new System.Drawing.Point(11, 107);
            this.LabelTotalSedangProses.Name = "LabelTotalSedangProses";
            this.LabelTotalSedangProses.Size = new System.Drawing.Size(122, 29);
            this.LabelTotalSedangProses.TabIndex = 10;
            this.LabelTotalSedangProses.Text = "0";
            this.LabelTotalSedangProses.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(12, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "PROSES";
            // 
            // LabelTotalProses
            // 
            this.LabelTotalProses.Font = new System.Drawing.Font("Segoe UI Semibold", 26.25F, System.Drawing.FontStyle.Bold);
            this.LabelTotalProses.ForeColor = System.Drawing.Color.DimGray;
            this.LabelTotalProses.Location = new System.Drawing.Point(9, 35);
            this.LabelTotalProses.Name = "LabelTotalProses";
            this.LabelTotalProses.Size = new System.Drawing.Size(236, 46);
            this.LabelTotalProses.TabIndex = 5;
            this.LabelTotalProses.Text = "0";
            this.LabelTotalProses.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 21);
            this.label1.TabIndex = 4;
            this.label1.Text = "TOTAL";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label4.Location = new System.Drawing.Point(20, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 32);
            this.label4.TabIndex = 4;
            this.label4.Text = "DASHBOARD";
            // 
            // LabelNamaUser
            // 
            this.LabelNamaUser.AutoSize = true;
            this.LabelNamaUser.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LabelNamaUser.ForeColor = System.Drawing.Color.Gray;
            this.LabelNamaUser.Location = new System.Drawing.Point(23, 50);
            this.LabelNamaUser.Name = "LabelNamaUser";
            this.LabelNamaUser.Size = new System.Drawing.Size(102, 21);
            this.LabelNamaUser.TabIndex = 5;
            this.LabelNamaUser.Text = "SUPERVISOR";
            // 
            // LabelJamDash
            // 
            this.LabelJamDash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelJamDash.BackColor = System.Drawing.Color.Transparent;
            this.LabelJamDash.Font = new System.Drawing.Font("Segoe UI", 26.25F);
            this.LabelJamDash.ForeColor = System.Drawing.Color.DarkGray;
            this.LabelJamDash.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.LabelJamDash.Location = new System.Drawing.Point(786, 20);
            this.LabelJamDash.Name = "LabelJamDash";
            this.LabelJamDash.Size = new System.Drawing.Size(189, 51);
            this.LabelJamDash.TabIndex = 2;
            this.LabelJamDash.Text = "00:00";
            this.LabelJamDash.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SButtonDinasChatUmum
            // 
            this.SButtonDinasChatUmum.Image = ((System.Drawing.Image)(resources.GetObject("SButtonDinasChatUmum.Image")));
            this.SButtonDinasChatUmum.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonDinasChatUmum.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonDinasChatUmum.Name = "SButtonDinasChatUmum";
            this.SButtonDinasChatUmum.Size = new System.Drawing.Size(70, 100);
            this.SButtonDinasChatUmum.Text = "Percakapan\r\nUmum";
            this.SButtonDinasChatUmum.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonDinasChatUmum.ToolTipText = "Komentar Proses Pengajuan";
            this.SButtonDinasChatUmum.Click += new System.EventHandler(this.SButtonDinasChatUmum_Click);
            // 
            // SButtonAdminChatUmum
            // 
            this.SButtonAdminChatUmum.Image = ((System.Drawing.Image)(resources.GetObject("SButtonAdminChatUmum.Image")));
            this.SButtonAdminChatUmum.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SButtonAdminChatUmum.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SButtonAdminChatUmum.Name = "SButtonAdminChatUmum";
            this.SButtonAdminChatUmum.Size = new System.Drawing.Size(70, 100);
            this.SButtonAdminChatUmum.Text = "Percakapan\r\nUmum";
            this.SButtonAdminChatUmum.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SButtonAdminChatUmum.ToolTipText = "Komentar Proses Pengajuan";
            this.SButtonAdminChatUmum.Click += new System.EventHandler(this.SButtonAdminChatUmum_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.RibbonMain);
            this.Controls.Add(this.PanelMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(1000, 700);
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ADMINISTRASI KEPENDUDUKAN";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonMain)).EndInit();
            this.RibbonMain.ResumeLayout(false);
            this.RibbonMain.PerformLayout();
            this.RtsAdmin.Panel.ResumeLayout(false);
            this.RtsAdmin.Panel.PerformLayout();
            this.TsAdmin.ResumeLayout(false);
            this.TsAdmin.PerformLayout();
            this.RtsDinas.Panel.ResumeLayout(false);
            this.RtsDinas.Panel.PerformLayout();
            this.TsOperatorOpd.ResumeLayout(false);
            this.TsOperatorOpd.PerformLayout();
            this.toolStripTabItem2.Panel.ResumeLayout(false);
            this.toolStripTabItem2.Panel.PerformLayout();
            this.toolStripEx2.ResumeLayout(false);
            this.toolStripEx2.PerformLayout();
            this.TsOperator.ResumeLayout(false);
            this.TsOperator.PerformLayout();
            this.PanelMain.ResumeLayout(false);
            this.PanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanelExt3)).EndInit();
            this.gradientPanelExt3.ResumeLayout(false);
            this.gradientPanelExt3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanelExt2)).EndInit();
            this.gradientPanelExt2.ResumeLayout(false);
            this.gradientPanelExt2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanelExt1)).EndInit();
            this.gradientPanelExt1.ResumeLayout(false);
            this.gradientPanelExt1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelLaporan)).EndInit();
            this.PanelLaporan.ResumeLayout(false);
            this.PanelLaporan.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
