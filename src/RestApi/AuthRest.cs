/*
 * Signs in to the REST server at the address BaseRest builds. It posts the login as JSON and
 * stores the returned token in Globals.ApiToken.
 */
using System;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using id.go.torlator.fenlerio.adminduk.Helper;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace id.go.torlator.fenlerio.adminduk.RestApi
{
    /// <summary>
    /// MainUrl comes from the BaseRest constructor.
    /// </summary>
    class AuthRest : BaseRest
    {
        /// <summary>
        /// Sign in to the REST server; the token it gives is kept in Globals.ApiToken.
        /// </summary>
        /// <returns>false on a wrong login/password or when the server cannot be reached</returns>
        public async Task<bool> ApiLogin(string login, string password)
        {
            try
            {
                var client = new RestClient();
                var request = new RestRequest(MainUrl + "/auth/login", Method.Post);
                request.AddJsonBody(new { Login = login, Password = password });

                var response = await client.ExecutePostAsync(request);
                // A rejected login returns false directly, without going through the error log.
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                    return false;
                // Any other non-OK status is thrown so the catch below logs the status code and
                // response body.
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception(string.Format("HttpStatusCode: {0}, Content: {1}", (int) response.StatusCode, response.Content));

                // A response without a "token" field leaves ApiToken null, so the login counts as
                // failed. A body that is not JSON makes Parse throw, which lands in the catch.
                Globals.ApiToken = JObject.Parse(response.Content)["token"]?.ToString();
                return !string.IsNullOrEmpty(Globals.ApiToken);
            }
            catch (Exception e)
            {
                DebugHelper.ErrorLog("LOGIN", nameof(AuthRest), MethodBase.GetCurrentMethod()?.Name, e, false);
                return false;
            }
        }
    }
}
