/*
 * Checks the Dashboard's map markers and per-day chart against database counts after seeding
 * requests. Each test opens the form on a Ui.Run thread and reads private controls and controller
 * lists by reflection. SamaGambar compares marker images pixel by pixel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GMap.NET.WindowsForms;
using id.go.torlator.fenlerio.adminduk.Controllers;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Properties;
using id.go.torlator.fenlerio.adminduk.Views.Common;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace adminduk.Tests
{
    [Collection("UI")]
    public class DashboardTests
    {
        public DashboardTests()
        {
            // Only notification state is reset here; no sign-in is done for these tests.
            NotifHelper.Answer = DialogResult.OK;
            NotifHelper.LastMessage = null;
        }

        /// <summary>
        /// Sizes are compared first, then every pixel index i is mapped to column i % width and row
        /// i / width. For example, with width 60, i = 125 is pixel (5, 2). All stops at the first
        /// difference.
        /// </summary>
        private static bool SamaGambar(Bitmap a, Bitmap b) =>
            a.Size == b.Size && Enumerable.Range(0, a.Width * a.Height)
                .All(i => a.GetPixel(i % a.Width, i / a.Width) == b.GetPixel(i % a.Width, i / a.Width));

        [Fact]
        public void Map_HasOneMarkerPerLocation()
        {
            var nama = "Pemohon Peta " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var pemohon = TestData.NewPemohon(nama);
            // A fixed time on today's date makes the expected tooltip text predictable.
            var tanggal = DateTime.Today.AddHours(8);
            var lokasi = new[] { ("N", -6.90, 107.61), ("P", -6.91, 107.62), ("B", -6.92, 107.63) };
            foreach (var (flg, lat, lng) in lokasi)
                TestData.NewPengajuan(pemohon, 3, lat: lat, lng: lng, flg: flg, tglBuat: tanggal);
            // Counted after seeding: every request in the database with both coordinates must
            // produce exactly one marker, not just the three seeded here.
            var jumlah = TestData.Scalar<int>("SELECT COUNT(*) FROM pengajuan WHERE lat IS NOT NULL AND lng IS NOT NULL");

            Ui.Run(() =>
            {
                using (var form = new Dashboard())
                {
                    form.Show();
                    var map = Ui.Get<GMapControl>(form, "MapPengajuan");
                    var markers = map.Overlays.SelectMany(o => o.Markers).ToList();
                    Assert.Equal(jumlah, markers.Count);

                    // Each seeded marker's tooltip is expected as service; applicant name;
                    // creation time in dd/MM/yyyy HH:mm.
                    var tooltip = "Akta Kelahiran; " + nama + "; " + tanggal.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                    var images = new Dictionary<string, Bitmap>
                        { ["N"] = Resources.map_marker_n_72, ["P"] = Resources.map_marker_p_72, ["B"] = Resources.map_marker_b_72 };
                    foreach (var (flg, lat, lng) in lokasi)
                    {
                        var marker = markers.Single(m => m.Position.Lat == lat && m.Position.Lng == lng && m.ToolTipText == tooltip);
                        // Each flag's 72-pixel resource, scaled to 60 by 60, must equal the
                        // marker's private bitmap pixel for pixel.
                        Assert.True(SamaGambar(new Bitmap(images[flg], 60, 60), Ui.Get<Bitmap>(marker, "_bitmap")));
                    }
                    // The map position is expected at the latitude of the third seeded location.
                    Assert.Equal(-6.92, map.Position.Lat);
                }
            });
        }

        [Fact]
        public void Chart_ReadsRequestsPerDay()
        {
            TestData.NewPengajuan(TestData.NewPemohon("Pemohon Grafik"));
            // Read as double so the count compares directly with the controller's List<double>
            // values.
            var hariIni = TestData.Scalar<double>("SELECT COUNT(*) FROM pengajuan WHERE DATE(tgl_buat) = CURDATE()");

            Ui.Run(() =>
            {
                using (var form = new Dashboard())
                {
                    form.Show();
                    var controller = Ui.Get<DashboardController>(form, "_controller");
                    var labels = Ui.Get<List<string>>(controller, "_chartX");
                    var values = Ui.Get<List<double>>(controller, "_chartY");
                    Assert.Equal(labels.Count, values.Count);
                    // Labels and values are parallel lists. Today's label is found by its dd/MM
                    // text, and its value must equal today's request count.
                    Assert.Equal(hariIni, values[labels.IndexOf(DateTime.Today.ToString("dd/MM", CultureInfo.InvariantCulture))]);
                    Assert.True(Ui.Get<GradientPanel>(form, "PanelChart").Visible);
                    // The chart gets the same points, and no error box was shown on the way.
                    Assert.Equal(values, Ui.Get<LiveCharts.Wpf.CartesianChart>(form, "_chart").Series.Single().Values);
                    Assert.Null(NotifHelper.LastMessage);
                }
            });
        }
    }
}
