using id.go.torlator.fenlerio.adminduk.Helper;

namespace id.go.torlator.fenlerio.adminduk.RestApi
{
    /// <summary>
    /// Address of the REST server, read from mstbl API/MAIN like PengajuanRest does.
    /// </summary>
    abstract class BaseRest
    {
        protected readonly string MainUrl;

        protected BaseRest()
        {
            var addrMain = new DatabaseHelper().LoadApiInfo("MAIN")[0];
            if (string.IsNullOrEmpty(addrMain))
            {
                new NotifHelper().MsgBoxWarning("Gagal ambil alamat server. Cek koneksi database dan coba lagi.", "");
                return;
            }

            MainUrl = "https://" + addrMain + "/api";
            Globals.ApiAppBaseUrl = MainUrl;
        }
    }
}
