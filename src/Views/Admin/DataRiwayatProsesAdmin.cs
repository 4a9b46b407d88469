using System;
using System.Drawing;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Helper;
using id.go.torlator.fenlerio.adminduk.Helper.UI.RJControls;
using id.go.torlator.fenlerio.adminduk.Views.Common;
using id.go.torlator.fenlerio.adminduk.Views.Dinas;

namespace id.go.torlator.fenlerio.adminduk.Views.Admin
{
    /// <summary>
    /// The operator's history over every employee. PROSES KEMBALI reopens the chosen request, so it
    /// returns to its employee's Proses Pengajuan.
    /// </summary>
    public sealed class DataRiwayatProsesAdmin : DataRiwayatProsesOperator
    {
        /// <summary>
        /// Hides the N.I.K, No. Telp and Keterangan columns.
        /// </summary>
        public bool IsShort;

        private readonly RjButton ButtonProsesKembali = new RjButton
        {
            BackgroundColor = Color.SeaGreen,
            BorderRadius = 5,
            Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold),
            Location = new Point(156, 12),
            Name = "ButtonProsesKembali",
            Size = new Size(150, 36),
            Text = "PROSES KEMBALI",
            TextColor = Color.White
        };

        public DataRiwayatProsesAdmin()
        {
            ButtonProsesKembali.Click += ButtonProsesKembali_Click;
            Controls.Add(ButtonProsesKembali);
            Name = "DataRiwayatProsesAdmin";
        }

        protected override void GetData(string jenisData, int bulan, int tahun)
        {
            _controller.GetDataRiwayatProsesAdmin(jenisData, bulan, tahun, IsShort, DataGGC, this);
        }

        private async void ButtonProsesKembali_Click(object sender, EventArgs e)
        {
            if (!_idData.HasValue)
            {
                _notifHelper.MsgBoxWarning(@"Pilih data yang akan diproses kembali.");
                return;
            }

            // Null means the reason dialog was cancelled.
            var alasan = InputPesan.Tampil("Alasan Proses Kembali");
            if (alasan == null) return;

            if (await _controller.ProsesKembali(DataGridHelper.GetCellValue<int>(DataGGC, "pengajuan_id"), _idData.Value,
                    DataGridHelper.GetCellValue<string>(DataGGC, "Jenis Layanan"),
                    DataGridHelper.GetCellValue<string>(DataGGC, "Nama Pemohon"), alasan, this))
                LoadData();
        }
    }
}
