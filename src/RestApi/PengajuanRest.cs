/*
 * Wraps the server's REST endpoints for handling submissions: accepting or rejecting them,
 * uploading, downloading and deleting result files, and marking a process finished, with one set
 * of endpoints under adminduk and a parallel set under sipdkt. The constructor reads the server
 * address from the database once and builds the base URL that every method prefixes. Each call
 * creates its own RestClient, sends Globals.ApiToken as a JWT, and treats any status other than
 * 200 as failure. No exception leaves a method: errors are logged under the PENGAJUAN tag and
 * turned into false or null, so callers must check the return value.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using RestSharp;
using System.IO;
using MimeTypes;
using System.Reflection;
using RestSharp.Authenticators;
using id.go.torlator.fenlerio.adminduk.Helper;
using Newtonsoft.Json;

namespace id.go.torlator.fenlerio.adminduk.RestApi
{
    /// <summary>
    /// Holds no per-request state apart from the base URL, so one instance can serve several calls;
    /// the token and user id are read from Globals each time a request is built.
    /// </summary>
    class PengajuanRest
    {

        /// <summary>
        /// Used only by the constructor to look up the stored API address.
        /// </summary>
        DatabaseHelper _db = new DatabaseHelper();
        NotifHelper _notifHelper = new NotifHelper();
        /// <summary>
        /// Assigned only when the constructor finds a non-empty address; otherwise it stays null
        /// for the life of the instance.
        /// </summary>
        readonly string _mainUrl;

        /// <summary>
        ///  Constructor
        /// </summary>
        public PengajuanRest()
        {

            // Takes the first element of the MAIN entry, so LoadApiInfo must return at least one
            // element or the constructor throws.
            string addrMain = _db.LoadApiInfo("MAIN")[0];
            // On a null or empty address the user gets a warning, and returning early leaves both
            // _mainUrl and Globals.ApiAppBaseUrl unchanged.
            if (addrMain ==  null || addrMain.Length <= 0)
            {
                _notifHelper.MsgBoxWarning("Gagal ambil alamat server. Cek koneksi database dan coba lagi.", "");
                return; 
            }

           // The stored value is a bare host, so the https scheme and the /api suffix are added
           // here. Every endpoint path below is appended to this result.
           _mainUrl = "https://" + addrMain + "/api";
            // Publishes the base URL for other code, which means the most recently built instance
            // decides the shared value.
            Globals.ApiAppBaseUrl = _mainUrl;
            
        }

        /// <summary>
        /// Returns the raw bytes of an attachment, or null on any failure, so callers cannot tell a
        /// missing file from a network error except through the log.
        /// </summary>
        public async Task<Byte[]> DownloadLampiranPengajuan(int idPengajuan, int idPemohon, string fileName)
        {
            try
            {
                // The file name is escaped because it goes into the query string; for example "a
                // b.pdf" becomes "a%20b.pdf". The two ids are inserted as plain integers.
                string url = string.Format("{0}/adminduk/download_lampiran?id={1}&user={2}&fn={3}", _mainUrl, idPengajuan, idPemohon, Uri.EscapeDataString(fileName));

                var client = new RestClient();
                var request = new RestRequest(url);

                // The token is read at call time, so a token refreshed in Globals is picked up by
                // the next call without creating a new instance.
                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);

                // This first GET is used only to check the status code; its body is not returned.
                var response = await client.ExecuteGetAsync(request);
                // Only 200 counts as success; 201, 204 or any redirect that ends in another status
                // goes to the catch block like an error.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));
                }

                // The returned bytes come from a second execution of the same request, made after
                // the status check has passed.
                return await client.DownloadDataAsync(request);

            }
            catch (Exception e)
            {
                // Passes false as the last argument to the logger and then returns null, which the
                // caller receives instead of an exception.
                DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return null;
            }
        }

        /// <summary>
        /// Proses Pengajuan Terima / Tolak Berkas
        /// </summary>
        /// <param name="isTerima">True : Terima / False Tolak</param>
        /// <param name="idPengajuan"></param>
        /// <param name="namaLayanan"></param>
        /// <param name="pesan"></param>
        /// <returns></returns>
        public async Task<Boolean> ProsesPengajuan(bool isTerima, int idPengajuan, string namaLayanan, string pesan)
        {
            // isTerima picks between two endpoints, terima_pengajuan for true and tolak_pengajuan
            // for false; the body is the same in both cases.
            string url = isTerima ? _mainUrl + "/adminduk/terima_pengajuan" : _mainUrl + "/adminduk/tolak_pengajuan" ;

            var client = new RestClient();
            var request = new RestRequest(url, Method.Post);

            client.Authenticator = new JwtAuthenticator(Globals.ApiToken);

            // The anonymous object's property names become the JSON field names. IdPetugas is the
            // logged-in user taken from Globals.UserId, not a parameter.
            var proses = new
            {
                IdPetugas = Globals.UserId,
                IdPengajuan = idPengajuan,
                NamaLayanan = namaLayanan,
                PesanProses = pesan
            };
            
            // Building the client and body above sits outside the try, so only serialization and
            // sending are covered by the catch.
            try
            {
                
                request.AddJsonBody(proses);

                var response = await client.ExecutePostAsync(request);
                // The message includes the status name, its number and the body, for example
                // "StatusCode: NotFound / 404 / ..." for a 404 reply.
                if (response.StatusCode != HttpStatusCode.OK) 
                { 
                    throw new Exception(string.Format("StatusCode: {0} / {1} / {2}", response.StatusCode, (int) response.StatusCode, response.Content)); 
                }

                // True means only that the server returned 200; the response body is not read.
                return true;
            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return false;
            }


        }

        /// <summary>
        /// Upload Hasil Proses
        /// </summary>
        /// <param name="idPemohon"></param>
        /// <param name="idPengajuan"></param>
        /// <param name="idProses"></param>
        /// <param name="idHasil"></param>
        /// <param name="namaFile"></param>
        /// <returns></returns>
        public async Task<bool> UploadHasil(int idPemohon, int idPengajuan, int idProses, int idHasil, string namaFile)
        {

            try
            {

                // Both the upload and the delete for adminduk results use the upload_hasil_proses
                // and hapus_hasil_proses paths, and the sipdkt versions below differ only in
                // prefix.
                var url = _mainUrl + "/adminduk/upload_hasil_proses";
                var client = new RestClient();

                var request = new RestRequest(url, Method.Post);

                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);
                // The fields and the file are added as form parameters and a file below, not as a
                // JSON body.
                request.RequestFormat = DataFormat.Json;

                request.AddHeader("Content-Type", "multipart/form-data");
                request.AddHeader("cache-control", "no-cache");
                // The server field IdUser is filled from idPemohon, the applicant, not from the
                // logged-in officer.
                request.AddParameter("IdUser", idPemohon, ParameterType.GetOrPost);
                request.AddParameter("IdPengajuan", idPengajuan, ParameterType.GetOrPost);
                request.AddParameter("IdProses", idProses, ParameterType.GetOrPost);
                request.AddParameter("IdHasil", idHasil, ParameterType.GetOrPost);
                // namaFile is a local path that RestSharp reads when sending, so a missing file
                // fails at send time and ends up in the catch. The MIME type follows the
                // extension: "scan.pdf" gives ".pdf" and so application/pdf.
                request.AddFile("FileLampiran", namaFile, MimeTypeMap.GetMimeType(Path.GetExtension(namaFile)));


                // Returns false for any non-200 reply, after logging the status code and body.
                var response = await client.ExecutePostAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));
                }

                return true;
            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return false;
            }

        }

        /// <summary>
        /// Deletes an uploaded result file; the file is identified by both idFile and namaFile in
        /// the body.
        /// </summary>
        public async Task<bool> HapusHasil(int idPengguna, int idPengajuan, int idFile, string namaFile)
        {
            try
            {
                string url = _mainUrl + "/adminduk/hapus_hasil_proses";

                RestClient client = new RestClient();
                // A DELETE request that still carries a JSON body, so the server must read the
                // body of DELETE requests.
                RestRequest request = new RestRequest(url, Method.Delete);
                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);

                // idPengguna is sent under the field name IdUser, the same name the upload uses
                // for the applicant id.
                var input = new { IdUser = idPengguna, IdPengajuan = idPengajuan, IdFile = idFile, NamaFile = namaFile };
                request.AddJsonBody(input);

                // ExecuteAsync sends with the method set on the request, here DELETE.
                var response = await client.ExecuteAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));
                }

                return true;
            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return false;
            }
        }

        /// <summary>
        /// Download Lampiran Proses
        /// </summary>
        /// <param name="idPengajuan"></param>
        /// <param name="idPemohon"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public async Task<Byte[]> DownloadHasil(int idPengajuan, int idPemohon, string fileName)
        {
            try
            {
                // Same query pattern as the attachment download but on download_hasil_proses, for
                // result files rather than submitted attachments.
                string url = string.Format("{0}/adminduk/download_hasil_proses?id={1}&user={2}&fn={3}", _mainUrl, idPengajuan, idPemohon, Uri.EscapeDataString(fileName));

                var client = new RestClient();
                var request = new RestRequest(url);

                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);

                // Writes the full request URL, including the escaped file name, to standard output
                // on every call.
                Console.WriteLine(url);
                var response = await client.ExecuteGetAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));
                }

                // As with the attachment download, the bytes come from a second request sent after
                // the first one returned 200.
                return await client.DownloadDataAsync(request);

            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return null;
            }
        }

        /// <summary>
        /// Posting Selesai Proses
        /// </summary>
        /// <param name="idProses"></param>
        /// <param name="namaLayanan"></param>
        /// <returns></returns>
        public async Task<bool> SelesaiProses(int idProses, string namaLayanan)
        {
            try
            {
                // Both values travel in the query string; the service name is escaped because it
                // may contain spaces or other reserved characters.
                string url = string.Format("{0}/adminduk/selesai_proses?id={1}&layanan={2}",
                   _mainUrl, idProses, Uri.EscapeDataString(namaLayanan));

                var client = new RestClient();
                // A PUT with no body: the query string carries all of the data.
                var request = new RestRequest(url, Method.Put);

                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);
                

                // Success means status 200 only; the body of the reply is ignored.
                var response = await client.ExecutePutAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));
                }

                return true;
            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return false;
            }
        }

        /// <summary>
        /// Download Lampiran SIPDKT
        /// </summary>
        /// <param name="idPengajuan"></param>
        /// <param name="idPemohon"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public async Task<Byte[]> DownloadLampiranSipdkt(int idPengajuan, int idPemohon, string fileName)
        {
            try
            {
                // Same flow as DownloadLampiranPengajuan, but against the sipdkt attachment
                // endpoint.
                string url = string.Format("{0}/sipdkt/download_lampiran?id={1}&user={2}&fn={3}", _mainUrl, idPengajuan, idPemohon, Uri.EscapeDataString(fileName));

                var client = new RestClient();
                var request = new RestRequest(url);

                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);

                var response = await client.ExecuteGetAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));
                }

                return await client.DownloadDataAsync(request);

            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return null;
            }
        }

        /// <summary>
        /// Download Lampiran Proses SIPDKT
        /// </summary>
        /// <param name="idPengajuan"></param>
        /// <param name="idPemohon"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public async Task<Byte[]> DownloadProsesSipdkt(int idPengajuan, int idPemohon, string fileName)
        {
            try
            {
                // Fetches sipdkt result files, mirroring DownloadHasil on the sipdkt prefix and
                // without the console output.
                string url = string.Format("{0}/sipdkt/download_hasil_proses?id={1}&user={2}&fn={3}", _mainUrl, idPengajuan, idPemohon, Uri.EscapeDataString(fileName));

                var client = new RestClient();
                var request = new RestRequest(url);

                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);

                var response = await client.ExecuteGetAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));
                }

                return await client.DownloadDataAsync(request);

            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return null;
            }
        }


        /// <summary>
        /// Upload Hasil Proses SIPDKT
        /// </summary>
        /// <param name="idPemohon"></param>
        /// <param name="idPengajuan"></param>
        /// <param name="idProses"></param>
        /// <param name="idHasil"></param>
        /// <param name="namaFile"></param>
        /// <returns></returns>
        public async Task<bool> UploadHasilSipdkt(int idPemohon, int idPengajuan, int idProses, int idHasil, string namaFile)
        {

            try
            {

                // The same multipart layout as UploadHasil, sent to the sipdkt upload endpoint.
                var url = _mainUrl + "/sipdkt/upload_hasil_proses";
                var client = new RestClient();

                var request = new RestRequest(url, Method.Post);

                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);
                request.RequestFormat = DataFormat.Json;

                request.AddHeader("Content-Type", "multipart/form-data");
                request.AddHeader("cache-control", "no-cache");
                request.AddParameter("IdUser", idPemohon, ParameterType.GetOrPost);
                request.AddParameter("IdPengajuan", idPengajuan, ParameterType.GetOrPost);
                request.AddParameter("IdProses", idProses, ParameterType.GetOrPost);
                request.AddParameter("IdHasil", idHasil, ParameterType.GetOrPost);
                // The MIME type again depends only on the file extension, and the file is read
                // from the local path when the request is sent.
                request.AddFile("FileLampiran", namaFile, MimeTypeMap.GetMimeType(Path.GetExtension(namaFile)));


                var response = await client.ExecutePostAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));
                }

                return true;
            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return false;
            }

        }

        /// <summary>
        /// Hapus File SIPDKT
        /// </summary>
        /// <param name="idPengguna"></param>
        /// <param name="idPengajuan"></param>
        /// <param name="idFile"></param>
        /// <param name="namaFile"></param>
        /// <returns></returns>
        public async Task<bool> HapusHasilSipdkt(int idPengguna, int idPengajuan, int idFile, string namaFile)
        {
            try
            {
                // The same DELETE with a JSON body as HapusHasil, aimed at the sipdkt path.
                string url = _mainUrl + "/sipdkt/hapus_hasil_proses";

                RestClient client = new RestClient();
                RestRequest request = new RestRequest(url, Method.Delete);
                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);

                var input = new { IdUser = idPengguna, IdPengajuan = idPengajuan, IdFile = idFile, NamaFile = namaFile };
                request.AddJsonBody(input);

                // As in every method here, any status other than 200 is turned into an exception
                // and then into a false return.
                var response = await client.ExecuteAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));
                }

                return true;
            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("PENGAJUAN", nameof(PengajuanRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return false;
            }
        }



    }
}
