using System;
using id.go.torlator.fenlerio.adminduk.Helper;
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

        public DataRiwayatProsesAdmin()
        {
            ButtonProsesKembali.Visible = true;
            ButtonProsesKembali.Click += ButtonProsesKembali_Click;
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
