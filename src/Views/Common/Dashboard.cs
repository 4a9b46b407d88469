/*
 * Fills a fixed dashboard window, when it loads, with a chart of requests and a map of applicant
 * locations. The form only hands its chart panel, chart object and map control to
 * DashboardController, which does the querying and drawing. Nothing is refreshed after load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.WindowsForms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.Interfaces;
using LiveCharts.Wpf;
using Syncfusion.Windows.Forms.Tools;

namespace id.go.torlator.fenlerio.adminduk.Views.Common
{
    /// <summary>
    /// Requests per day of the last 30 days and a map of the applicants' locations, each marker
    /// coloured by its request's flag.
    /// </summary>
    public sealed class Dashboard : Form
    {
        private readonly DashboardController _controller = new DashboardController();
        /// <summary>
        /// A WPF chart; PanelChart is its area and is hidden when there is nothing to draw.
        /// </summary>
        private readonly CartesianChart _chart = new CartesianChart();

        public Dashboard()
        {
            InitializeComponent();
            BackColor = Globals.PrimaryBgColor;
        }

        private void Dashboard_Load(object sender, EventArgs e)
        {
            // The WaitCursor lives for both controller calls; the using block disposes it when
            // they finish, also when one of them throws.
            using (new WaitCursor(this))
            {
                _controller.GetChartData(PanelChart, _chart);
                _controller.GetMapData(MapPengajuan);
            }
        }

        #region Designer

        private IContainer components;
        private Label LabelH1;
        private Label LabelChart;
        private Label LabelMap;
        private GradientPanel PanelChart;
        private GradientPanel PanelMap;
        private GMapControl MapPengajuan;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// MapPengajuan is docked to fill PanelMap, while PanelChart gets no child control here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            LabelH1 = new Label();
            LabelChart = new Label();
            LabelMap = new Label();
            PanelChart = new GradientPanel();
            PanelMap = new GradientPanel();
            MapPengajuan = new GMapControl();
            ((ISupportInitialize) PanelChart).BeginInit();
            ((ISupportInitialize) PanelMap).BeginInit();
            PanelMap.SuspendLayout();
            SuspendLayout();
            // 
            // LabelH1
            // 
            LabelH1.AutoSize = true;
            LabelH1.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold);
            LabelH1.ForeColor = Color.DimGray;
            LabelH1.Location = new Point(15, 15);
            LabelH1.Name = "LabelH1";
            LabelH1.Text = "Dashboard Pengajuan";
            // 
            // LabelChart
            // 
            LabelChart.AutoSize = true;
            LabelChart.Font = new Font("Segoe UI", 9F);
            LabelChart.Location = new Point(16, 50);
            LabelChart.Name = "LabelChart";
            LabelChart.Text = "Pengajuan Masuk per Hari (30 hari terakhir)";
            // 
            // PanelChart
            // 
            PanelChart.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            PanelChart.BackColor = Color.White;
            PanelChart.BorderColor = Color.LightGray;
            PanelChart.BorderStyle = BorderStyle.FixedSingle;
            PanelChart.Location = new Point(19, 68);
            PanelChart.Name = "PanelChart";
            PanelChart.Size = new Size(862, 200);
            // 
            // LabelMap
            // 
            LabelMap.AutoSize = true;
            LabelMap.Font = new Font("Segoe UI", 9F);
            LabelMap.Location = new Point(16, 283);
            LabelMap.Name = "LabelMap";
            LabelMap.Text = "Lokasi Pemohon";
            // 
            // PanelMap
            // 
            PanelMap.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            PanelMap.BackColor = Color.White;
            PanelMap.BorderColor = Color.LightGray;
            PanelMap.BorderStyle = BorderStyle.FixedSingle;
            PanelMap.Controls.Add(MapPengajuan);
            PanelMap.Location = new Point(19, 301);
            PanelMap.Name = "PanelMap";
            PanelMap.Size = new Size(862, 330);
            // 
            // MapPengajuan
            // 
            MapPengajuan.Dock = DockStyle.Fill;
            MapPengajuan.Name = "MapPengajuan";
            // 
            // Dashboard
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 650);
            Controls.Add(PanelMap);
            Controls.Add(LabelMap);
            Controls.Add(PanelChart);
            Controls.Add(LabelChart);
            Controls.Add(LabelH1);
            Font = new Font("Segoe UI", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Dashboard";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Dashboard";
            Load += Dashboard_Load;
            ((ISupportInitialize) PanelChart).EndInit();
            ((ISupportInitialize) PanelMap).EndInit();
            PanelMap.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
