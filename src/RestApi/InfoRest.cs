/*
 * Downloads applicant files from the info endpoints as raw bytes. Both public methods only build a
 * URL and pass it to Download, which does a GET authenticated with Globals.ApiToken. Download
 * returns the body bytes on 200 OK and null on any other status or error. In the identity URL the
 * file name is escaped, and a null name becomes an empty one.
 */
using System;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using id.go.torlator.fenlerio.adminduk.Helper;
using RestSharp;
using RestSharp.Authenticators;

namespace id.go.torlator.fenlerio.adminduk.RestApi
{
    class InfoRest : BaseRest
    {
        /// <summary>
        /// Identity file of an applicant; null on failure.
        /// </summary>
        public Task<byte[]> DownloadIdentitas(int idPemohon, string fileName) =>
            Download(string.Format("{0}/info/identitas?user={1}&fn={2}", MainUrl, idPemohon, Uri.EscapeDataString(fileName ?? "")));

        /// <summary>
        /// Photo of an applicant; null when there is none or on failure.
        /// </summary>
        public Task<byte[]> DownloadFotoPemohon(int idPemohon) =>
            Download(string.Format("{0}/info/foto?user={1}", MainUrl, idPemohon));

        private static async Task<byte[]> Download(string url)
        {
            try
            {
                var client = new RestClient();
                var request = new RestRequest(url);
                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);

                var response = await client.ExecuteGetAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));

                // RawBytes is the undecoded response body.
                return response.RawBytes;
            }
            catch (Exception e)
            {
                // The URL fills the method-name slot of the log entry, so the entry shows which
                // file was requested.
                DebugHelper.ErrorLog("INFO", nameof(InfoRest), url, e, false);
                return null;
            }
        }
    }
}
