/*
 * Sends call-control commands (make, answer, reject, hang up) to a remote GraphQL endpoint as a
 * logged-in user. Before each command, GetBearerTokenAsync returns the cached access token. Once
 * the cached expiry has passed, it instead calls Authorize to log in with the stored email and
 * password, then caches the new token and its expiry on the instance. SendRemoteCommandAsync
 * checks its arguments, builds the mutation, attaches the token as a Bearer header and logs any
 * GraphQL errors rather than throwing them. Login failures are logged and yield null, so a failed
 * login leaves the previous token in place.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using GraphQL;
using GraphQL.Client.Http;
using GraphQL.Client.Serializer.Newtonsoft;
using Requestor.Application.Core.Log;

namespace Requestor.Application.Core.Call
{
    public class FENROMEX_API
    {
        /// <summary>
        /// Shape of the login response; the JsonProperty names map the snake_case fields, and
        /// GetBearerTokenAsync reads ExpiresIn as a number of seconds.
        /// </summary>
        private class BearerAuthorization
        {
            [JsonProperty("access_token")]
            public string AccessToken;

            [JsonProperty("refresh_token")]
            public string RefreshToken;

            [JsonProperty("expires_in")]
            public int ExpiresIn;
        }

        private readonly string _email;
        private readonly string _password;

        private string _lastBearerToken;
        /// <summary>
        /// Starts at DateTime.MinValue so the first GetBearerTokenAsync call always finds the token
        /// expired and logs in.
        /// </summary>
        private DateTime _lastBearerTokenExpiration = DateTime.MinValue;

        public FENROMEX_API(string email, string password)
        {
            _email = email;
            _password = password;
        }

        /// <summary>
        /// Posts the credentials as a JSON body to the login endpoint and returns the parsed
        /// response. It returns null when the status is not successful or any exception is thrown;
        /// both cases are logged, never rethrown.
        /// </summary>
        private async Task<BearerAuthorization> Authorize()
        {
            // Declared outside the using block so the status and body can still be read after the
            // client is disposed; the finally block disposes it.
            HttpResponseMessage response = null;

            try
            {
                using (var httpClient = new HttpClient())
                {
                    var uriBuilder = new UriBuilder("https://restapi.melbelia.cz/v1/sso/login");

                    var content = new StringContent(
                        JsonConvert.SerializeObject(new
                        {
                            email = _email,
                            password = _password
                        }),
                        Encoding.UTF8,
                        "application/json");

                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    response = await httpClient.PostAsync(uriBuilder.Uri, content).ConfigureAwait(false);
                }

                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<BearerAuthorization>(
                        await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
                else
                {
                    Logs.AddErrorLog("FENROMEX_API authorization error: " + response.StatusCode + " " + response.ReasonPhrase);
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
            finally
            {
                response?.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Example: if login returns ExpiresIn = 3600, the expiry becomes the current UTC time plus
        /// one hour, and later calls reuse the token until then. If Authorize returns null, neither
        /// field changes, so the old token (possibly expired or null) is returned and the next call
        /// tries to log in again.
        /// </summary>
        private async Task<string> GetBearerTokenAsync()
        {
            var now = DateTime.UtcNow;

            if (_lastBearerTokenExpiration < now)
            {
                var bearerAuthorization = await Authorize().ConfigureAwait(false);

                if (bearerAuthorization != null)
                {
                    _lastBearerToken = bearerAuthorization.AccessToken;
                    _lastBearerTokenExpiration = now.AddSeconds(bearerAuthorization.ExpiresIn);
                }
            }

            return _lastBearerToken;
        }

        public async Task SendRemoteCommandAsync(RemoteCommand remoteCommand, string number = null)
        {
            // A number is required exactly when the command is MakeCall: MakeCall without a
            // number, or any other command with one, throws ArgumentException before any network
            // call.
            if ((number != null) != (remoteCommand == RemoteCommand.MakeCall))
                throw new ArgumentException("Arguments mismatch.");

            // Only MakeCall sends a parameters object holding the number; every other command
            // sends null for the optional $rparams variable.
            var sendRemoteCommand = new GraphQLRequest
            {
                Query = @"
                mutation SendRemoteCommand ($cmd: RemoteCommands!, $rparams: RemoteCommandParameters) {
                    sendRemoteCommand(command: $cmd, parameters: $rparams)
                }",
                OperationName = "SendRemoteCommand",
                Variables = new
                {
                    cmd = RemoteCommandToString(remoteCommand),
                    rparams = remoteCommand == RemoteCommand.MakeCall
                    ? new { number }
                    : null
                }
            };

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue("Bearer", await GetBearerTokenAsync().ConfigureAwait(false));

                var webSocketClient = new GraphQLHttpClient(new GraphQLHttpClientOptions
                {
                    EndPoint = new Uri("https://ipbxapi.fenromex.io/graphql")
                }, new NewtonsoftJsonSerializer(), httpClient);

                // Only GraphQLHttpException is caught and logged here; any other exception
                // propagates to the caller.
                try
                {
                    var response = await webSocketClient.SendMutationAsync<object>(sendRemoteCommand).ConfigureAwait(false);

                    if (response?.Errors != null)
                    {
                        foreach (var error in response.Errors)
                        {
                            Logs.AddErrorLog(error.Message);
                        }
                    }
                }
                catch (GraphQLHttpException ex)
                {
                    Logs.AddErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Maps the enum to the command names sent in the $cmd variable; a value not listed yields
        /// null.
        /// </summary>
        private string RemoteCommandToString(RemoteCommand remoteCommand)
        {
            switch (remoteCommand)
            {
                case RemoteCommand.MakeCall:
                    return "makeCall";

                case RemoteCommand.AnswerCall:
                    return "answerCall";

                case RemoteCommand.RejectCall:
                    return "rejectCall";

                case RemoteCommand.HangupCall:
                    return "hangupCall";

                default:
                    return null;
            }
        }
    }
}
