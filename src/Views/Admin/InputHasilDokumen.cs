using System.Threading.Tasks;

namespace id.go.torlator.fenlerio.adminduk.Views.Admin
{
    /// <summary>
    /// Result document types: the DataLayanan dialog over the hasil dokumen calls. Rows are only
    /// added and deleted here; LayananController offers no edit for them.
    /// </summary>
    public sealed class InputHasilDokumen : DataLayanan
    {
        public InputHasilDokumen()
        {
            Name = "InputHasilDokumen";
            Text = LabelH1.Text = "Hasil Dokumen";
            LabelNama.Text = "Nama Hasil Dokumen";
            LabelKet.Text = "Keterangan";
            TextCari.Visible = false;
            _bisaUbah = false;
        }

        private protected override string KolomId => "hasil_id";
        private protected override string KolomNama => "Hasil Dokumen";

        private protected override void InitData() => _controller.GetDataHasilDokumen(DataGGC, this);

        // SimpanHasilDokumen refuses a name that already exists with its own warning.
        private protected override Task<bool> SimpanData(string nama, string ket) => _controller.SimpanHasilDokumen(nama, ket, this);

        private protected override Task<bool> HapusData() => _controller.HapusHasilDokumen(_idData.Value, _namaData, this);
    }
}
