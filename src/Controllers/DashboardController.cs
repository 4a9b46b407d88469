/*
 * Loads dashboard figures for the signed-in user, a per-date line chart and a map of request
 * locations from three MySQL stored procedures, and pushes them into WinForms, LiveCharts and
 * GMap.NET controls. Each public loader opens its own connection, reads one result set, and on any
 * exception only logs through DebugHelper.ErrorLog without rethrowing. GetDataDashboard fills the
 * Tot properties and then hands TotMasuk to PlayWarning. GetChartData refills the shared _chartX
 * and _chartY lists before GenChartPengajuan binds them. GetMapData clears the map's overlays and
 * calls ShowMapData once per row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Properties;
using LiveCharts;
using LiveCharts.Wpf;
using MySql.Data.MySqlClient;
using Bitmap = System.Drawing.Bitmap;
using Color = System.Windows.Media.Color;
using Control = System.Windows.Forms.Control;
using DoubleCollection = System.Windows.Media.DoubleCollection;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Size = System.Drawing.Size;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;

namespace id.go.torlator.fenlerio.adminduk.Controllers
{
    /// <summary>
    /// Gets its connections from the inherited GetDbConnection; an instance keeps the chart lists
    /// and the last marker and overlay between calls.
    /// </summary>
    class DashboardController : DbConnection
    {
        #region Properties

        /// <summary>
        /// These are set only by GetDataDashboard from the first row of sp_dashboard, and they keep
        /// their previous values when the procedure returns no rows.
        /// </summary>
        public int TotProses { get; private set; }
        public int TotSedangProses { get; private set; }
        public int TotSelesai { get; private set; }
        public int TotMasuk { get; private set; }
        public int TotMasukHari { get; private set; }
        public int TotTerima { get; private set; }

        public int TotTolak { get; private set; }

        public int TotPersentase { get; private set; }

        #endregion

        #region Get Data
        /// <summary>
        /// Runs sp_dashboard for Globals.UserId and reads only its first row; ctrlNotifMasuk is
        /// handed on to PlayWarning once the totals are in.
        /// </summary>
        public void GetDataDashboard(Control ctrlNotifMasuk)
        {
            using (var conn = GetDbConnection())
            {
                var cmd = new MySqlCommand("sp_dashboard", conn)
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                using (cmd)
                {
                    try
                    {
                        conn.Open();

                        cmd.Parameters.AddWithValue("@p_user_id", Globals.UserId);
                        using (var reader = cmd.ExecuteReader())
                        {
                            // With no rows the method returns before PlayWarning, so the
                            // notification control keeps whatever visibility it had.
                            if (!reader.HasRows)
                                return;

                            reader.Read();

                            // Columns are read by position, so the procedure's column order must
                            // stay fixed: 0 to 2 as 32-bit ints, and 3 to 6 through GetInt16,
                            // widened into the int properties.
                            TotProses = reader.GetInt32(0);
                            TotSedangProses = reader.GetInt32(1);
                            TotSelesai = reader.GetInt32(2);
                            TotMasuk = reader.GetInt16(3);
                            TotMasukHari = reader.GetInt16(4);
                            TotTerima = reader.GetInt16(5);
                            TotTolak = reader.GetInt16(6);

                            // Completed share counts both finished and rejected requests against
                            // all processed ones, e.g. (40 + 10) / 200 * 100 = 25; 0 when none is
                            // processed yet.
                            var persen = TotProses == 0 ? 0 : ((TotSelesai + TotTolak) / (double)TotProses) * 100;
                            // Math.Round with no mode rounds halves to even, so 12.5 becomes 12
                            // and 13.5 becomes 14 before the value is stored.
                            TotPersentase = Convert.ToInt16(Math.Round(persen, 0));

                            // This runs after every successful read, so the sound plays again on
                            // each refresh while TotMasuk stays above zero.
                            PlayWarning(TotMasuk, ctrlNotifMasuk);
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugHelper.ErrorLog("DASHBOARD", GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Reads sp_dashboard_chart, with label strings from column 0 and values from column 1, in
        /// the row order the procedure returns, then redraws chart. chartContainer is hidden when
        /// there are no rows, and the old points stay in the lists.
        /// </summary>
        public void GetChartData(Control chartContainer, CartesianChart chart)
        {
            using (var conn = GetDbConnection())
            {
                var cmd = new MySqlCommand("sp_dashboard_chart", conn)
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                using (cmd)
                {
                    try
                    {
                        conn.Open();

                        using (var reader = cmd.ExecuteReader())
                        {
                            chartContainer.Visible = reader.HasRows;
                            if (!reader.HasRows)
                                return;

                            // The lists live on the instance, so without clearing, a second call
                            // would append to the previous points.
                            _chartX.Clear();
                            _chartY.Clear();

                            //read pengajuan by date
                            while (reader.Read())
                            {
                                _chartX.Add(reader.GetString(0));
                                _chartY.Add(reader.GetDouble(1));
                            }

                            //Generate Chart
                            GenChartPengajuan(chart);
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugHelper.ErrorLog("DASHBOARD", GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every series and axis of chart with one line series built from _chartY and an X
        /// axis whose Labels is the _chartX list itself. Both lists are filled row by row together,
        /// so label i sits under point i.
        /// </summary>
        private void GenChartPengajuan(CartesianChart chart)
        {
            chart.Series.Clear();
            chart.AxisX.Clear();
            chart.AxisY.Clear();

            chart.Series = new SeriesCollection()
            { new LineSeries() {
                    Title = "PENGAJUAN",
                    Values = new ChartValues<double>(_chartY),
                    StrokeThickness = 2,
                    StrokeDashArray = new DoubleCollection(20),
                    PointGeometrySize = 15,

                }};

            chart.AxisX.Add(new Axis()
            {
                Title = "Tanggal",
                Labels = _chartX,
                Separator = new Separator { Step = 1, IsEnabled = true, StrokeThickness = 1, StrokeDashArray = new DoubleCollection() { 2 }, Stroke = new SolidColorBrush(Color.FromRgb(64, 79, 86)) }
            });

            chart.AxisY.Add(new Axis()
            {
                Title = "Total Masuk",
                LabelFormatter = value => value.ToString("N0"),
                Separator = new Separator { Step = 1, IsEnabled = true, StrokeThickness = 1, StrokeDashArray = new DoubleCollection() { 2 }, Stroke = new SolidColorBrush(Color.FromRgb(64, 79, 86)) }
            });
        }

        /// <summary>
        /// Reads sp_map_pengajuan. Columns 0 to 2 form the tooltip, 3 and 4 are latitude and
        /// longitude, and 5 is the marker flag. The map is hidden when there are no rows; otherwise
        /// the provider is set, the old overlays are removed and one marker is added per row.
        /// </summary>
        public void GetMapData(GMapControl map)
        {
            using (var conn = GetDbConnection())
            {
                var cmd = new MySqlCommand("sp_map_pengajuan", conn)
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                using (cmd)
                {
                    try
                    {
                        conn.Open();

                        using (var reader = cmd.ExecuteReader())
                        {
                            map.Visible = reader.HasRows;
                            if (!reader.HasRows)
                                return;

                            // ServerAndCache lets GMap.NET fetch tiles from the server and also
                            // keep them in its cache.
                            GMaps.Instance.Mode = AccessMode.ServerAndCache;
                            map.MapProvider = _mapProvider;
                            map.Overlays.Clear();

                            while (reader.Read())
                            {
                                // The tooltip joins columns in the order 0, 2, 1: values "x", "y",
                                // "z" in columns 0, 1, 2 give "x; z; y".
                                ShowMapData(map, 
                                            reader.GetString(0) + "; " + reader.GetString(2) + "; " + reader.GetString(1),
                                            reader.GetDouble(3), reader.GetDouble(4), reader.GetString(5));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugHelper.ErrorLog("DASHBOARD", GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one 60×60 marker image from the flag, centres the map on the point and adds the
        /// marker in a new overlay. Because each call recentres the map, after GetMapData it rests
        /// on the last row's position.
        /// </summary>
        private void ShowMapData(GMapControl map, string tooltip, double gpsLat, double gpsLng, string flg)
        {
            var size = new Size(60, 60);
            var marker = new Bitmap(Resources.map_marker_n_72, size);

            // Matching ignores case through ToUpper; any other flag keeps the N image created
            // above.
            switch (flg.ToUpper())
            {
                case "N":
                    marker = new Bitmap(Resources.map_marker_n_72, size);
                    break;
                case "P":
                    marker = new Bitmap(Resources.map_marker_p_72, size);
                    break;
                case "S":
                    marker = new Bitmap(Resources.map_marker_s_72, size);
                    break;
                case "B":
                    marker = new Bitmap(Resources.map_marker_b_72, size);
                    break;
            }

            map.Position = new PointLatLng(gpsLat, gpsLng);

            // _mapMarker holds only the most recent marker; earlier ones remain on the map through
            // their own overlays. MarkerTooltipMode.Never keeps the tooltip text attached without
            // displaying it.
            _mapMarker = new GMarkerGoogle(map.Position, marker)
            {
                Tag = @"LOKASI PEMOHON",
                ToolTipMode = MarkerTooltipMode.Never,
                ToolTipText = tooltip
            };

            // An alpha of 0 makes the tooltip border fully transparent.
            _mapMarker.ToolTip.Stroke.Color = System.Drawing.Color.FromArgb(0, 255, 255, 0);
            _mapMarker.ToolTip.Font = new Font("Arial", 12, FontStyle.Bold);
            _mapMarker.ToolTip.Fill = System.Drawing.Brushes.LightGray;
            _mapMarker.ToolTip.Foreground = System.Drawing.Brushes.BlueViolet;

            // Each marker gets its own overlay; GetMapData clears the old ones before a load.
            _markerOverlay = new GMapOverlay("_markerOverlay");
            _markerOverlay.Markers.Add(_mapMarker);

            map.Overlays.Add(_markerOverlay);
            // The zoom is reset to _mapZoom for every marker, and ShowCenter false hides
            // GMap.NET's centre cross.
            map.Zoom = _mapZoom;
            map.ShowCenter = false;
        }

        #endregion

        #region Warning
        /// <summary>
        /// Shows ctrlPengajuanMasuk only when pengajuanMasuk is above zero, and then plays
        /// notif.wav from _soundFolder. A missing file skips the sound without an error, and
        /// SoundPlayer.Play returns at once while the sound plays on another thread.
        /// </summary>
        public void PlayWarning(int pengajuanMasuk, Control ctrlPengajuanMasuk)
        {
            ctrlPengajuanMasuk.Visible = pengajuanMasuk > 0;

            if (pengajuanMasuk > 0)
            {
                if (!File.Exists(Path.Combine(_soundFolder, "notif.wav")))
                    return;

                var ply = new System.Media.SoundPlayer(Path.Combine(_soundFolder, "notif.wav"));
                ply.Play();
            }
        }
        #endregion

        #region Variable

        /// <summary>
        /// The folder is resolved against the application base directory rather than the current
        /// working directory.
        /// </summary>
        private readonly string _soundFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"sounds");
        /// <summary>
        /// GetChartData fills both lists together and GenChartPengajuan reads them, so index i of
        /// one always matches index i of the other.
        /// </summary>
        private readonly List<double> _chartY = new List<double>();
        private readonly List<string> _chartX = new List<string>();
        private GMarkerGoogle _mapMarker;
        private GMapOverlay _markerOverlay;
        private readonly GMapProvider _mapProvider = GMapProviders.GoogleHybridMap;
        private readonly double _mapZoom = 12;
        #endregion
    }
}
