/*
 * Calls the chat endpoints under MainUrl: one reads a room's messages and the other posts a
 * message as the signed-in employee. Each call builds a new RestClient with a JWT authenticator
 * from Globals.ApiToken and treats any status other than 200 OK as an error. Failures are logged
 * without a message box and come back as null or false, never as exceptions.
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
    class ChatRest : BaseRest
    {
        /// <summary>
        /// Messages of a room as a JSON array (date, sender, name, text, room, applicant, service, is applicant).
        /// </summary>
        /// <returns>null on failure</returns>
        public async Task<string> GetPesan(int idRoom)
        {
            try
            {
                var client = new RestClient();
                // The room id goes into the query string as its decimal text.
                var request = new RestRequest(string.Format("{0}/chat/pesan?room={1}", MainUrl, idRoom));
                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);

                var response = await client.ExecuteGetAsync(request);
                // A non-OK reply is turned into an exception so it shares the logging path; the
                // message carries the numeric status and the response body.
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));

                // The body is returned as unparsed text.
                return response.Content;
            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("CHAT", nameof(ChatRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return null;
            }
        }

        /// <summary>
        /// Sends a message of the signed-in employee to a room (0 is the general conversation).
        /// </summary>
        public async Task<bool> KirimPesan(int idRoom, string pesan, int idPemohon, string namaLayanan)
        {
            try
            {
                var client = new RestClient();
                var request = new RestRequest(MainUrl + "/chat/kirim", Method.Post);
                client.Authenticator = new JwtAuthenticator(Globals.ApiToken);
                // IdPetugas is read from Globals.UserId at call time, so it is null when no one is
                // signed in.
                request.AddJsonBody(new
                {
                    IdPetugas = Globals.UserId,
                    IdRoom = idRoom,
                    Pesan = pesan,
                    IdPemohon = idPemohon,
                    NamaLayanan = namaLayanan
                });

                var response = await client.ExecutePostAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));

                // Any 200 OK counts as sent; the response body is not inspected.
                return true;
            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("CHAT", nameof(ChatRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return false;
            }
        }
    }
}
