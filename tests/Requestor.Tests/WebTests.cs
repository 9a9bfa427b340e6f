/*
 * Checks web pieces of the program in memory: the double and time-zone model binders, the chat
 * controller's JSON answers over a mocked IChatService, the Basic authentication message handler,
 * and the TOTP two-factor setup. Posted builds a binding context from one form field, Execute runs
 * an MVC result against a mocked response, and CallApi sends a request through
 * BasicAuthMessageHandler to ApiAction. Tests that replace RequestorConfig.loadedConfig save it
 * first and put it back in finally. The "RequestorConfig" collection keeps xunit from running this
 * class at the same time as others in that collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Mvc;
using System.Web.Routing;
using Moq;
using Newtonsoft.Json.Linq;
using OtpNet;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using ChatGuestSession = Requestor.Domain.Model.Entities.ChatGuestSession;
using ChatSessionOperator = Requestor.Domain.Model.Entities.ChatSessionOperator;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Controllers.API.BasicAuthentication;
using RequestorWebMVC.CustomModelBinders;
using Xunit;
using TotpHelper = RequestorWebMVC.Models.Extensions.MultiFactorAuthenticationHelper;

namespace Requestor.Tests
{
    // Sets RequestorConfig.loadedConfig, as ServicesTests do: not run beside them.
    [Collection("RequestorConfig")]
    public class WebTests
    {
        /// <summary>
        /// Builds a binding context whose value provider holds at most one form field. A null value
        /// leaves the form empty, which is how "nothing posted" is tested. The provider takes the
        /// culture current at the moment of the call, so callers set the thread's culture before
        /// calling Posted.
        /// </summary>
        private static ModelBindingContext Posted(string name, string value)
        {
            var form = new NameValueCollection();
            if (value != null)
            {
                form[name] = value;
            }
            return new ModelBindingContext { ModelName = name, ValueProvider = new NameValueCollectionValueProvider(form, CultureInfo.CurrentCulture) };
        }

        [Fact]
        public void DoubleModelBinder_ReadsNumbersInTheUsersCultureAndFlagsTheRest()
        {
            var binder = new DoubleModelBinder();
            // The thread's culture is shared state, so it is saved here and restored in finally
            // even when an assertion fails.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                // In cs-CZ the comma is the decimal separator, so "1,5" binds to 1.5; in en-US the
                // point is, and "1.5" gives the same value.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
                Assert.Equal(1.5, binder.BindModel(null, Posted("price", "1,5")));
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Assert.Equal(1.5, binder.BindModel(null, Posted("price", "1.5")));

                // Not a number: 0 is bound, and the form shows the typed text again with the error.
                var bad = Posted("price", "abc");
                Assert.Equal(0.0, binder.BindModel(null, bad));
                // The typed text and a single error are kept in ModelState under the model name,
                // price.
                Assert.Equal("abc", bad.ModelState["price"].Value.AttemptedValue);
                Assert.Equal("Value has wrong format.", bad.ModelState["price"].Errors.Single().ErrorMessage);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void TimeZoneInfoModelBinder_BindsTheTimeZoneIdField()
        {
            var binder = new TimeZoneInfoModelBinder();

            // The binder reads the TimeZoneId sub-field under the model name. So the field is
            // posted as TimeZone.TimeZoneId, and ModelName is then set to the bare prefix
            // TimeZone.
            var posted = Posted("TimeZone.TimeZoneId", "Europe/Prague");
            posted.ModelName = "TimeZone";
            var zone = (TimeZoneInfo)binder.BindModel(null, posted);
            // Europe/Prague must come back as a zone with a base offset of one hour, and the typed
            // id must be kept in ModelState under TimeZone.
            Assert.Equal(TimeSpan.FromHours(1), zone.BaseUtcOffset);
            Assert.Equal("Europe/Prague", posted.ModelState["TimeZone"].Value.AttemptedValue);

            // With no field posted at all, the binder returns null and records nothing.
            Assert.Null(binder.BindModel(null, Posted("TimeZone", null)));

            var unknown = Posted("TimeZone.TimeZoneId", "Nowhere/Nothing");
            unknown.ModelName = "TimeZone";
            // An unknown id is a validation error on the field, not a server error.
            Assert.Null(binder.BindModel(null, unknown));
            // Exactly one error is recorded for the unknown id.
            Assert.Single(unknown.ModelState["TimeZone"].Errors);
        }

        /// <summary>Runs an MVC result against a response whose body is kept in a string.</summary>
        private static string Execute(ActionResult result, out string contentType)
        {
            // The mocked response hands out this StringWriter as Output and remembers any
            // ContentType the result sets, so both can be read after ExecuteResult.
            var body = new StringWriter();
            var response = new Mock<HttpResponseBase>();
            response.SetupProperty(r => r.ContentType);
            response.Setup(r => r.Output).Returns(body);
            var http = new Mock<HttpContextBase>();
            http.Setup(h => h.Response).Returns(response.Object);
            // ControllerContext needs a controller, so a mocked ControllerBase fills that place.
            result.ExecuteResult(new ControllerContext(http.Object, new RouteData(), new Mock<ControllerBase>().Object));
            contentType = response.Object.ContentType;
            return body.ToString();
        }

        [Fact]
        public void ChatGuestHistory_CountsTheGuestsSessionsAndListsThoseBeforeTheOngoingOne()
        {
            // Local factory for sessions on different days of one month at 10:00 UTC, each with an
            // empty operator list.
            ChatGuestSession Session(string id, string guest, int day) => new ChatGuestSession
            {
                Id = id,
                GuestId = guest,
                CreationDateUtc = new DateTime(2025, 3, day, 10, 0, 0, DateTimeKind.Utc),
                ChatSessionOperators = new List<ChatSessionOperator>(),
            };
            // guest-1 has three sessions listed out of date order (days 1, 9 and 5); guest-2's
            // session on day 7 must not be counted.
            var sessions = new List<ChatGuestSession>
            {
                Session("first", "guest-1", 1), Session("ongoing", "guest-1", 9), Session("second", "guest-1", 5), Session("other", "guest-2", 7),
            };
            var chatService = new Mock<IChatService>();
            // Returning through a lambda gives each ChatGuestSessionsQuery call a new query over
            // the same list.
            chatService.Setup(s => s.ChatGuestSessionsQuery()).Returns(() => sessions.AsQueryable());
            // The other four constructor arguments are null, so the actions under test run with
            // the chat service alone.
            var controller = new ChatController(chatService.Object, null, null, null, null);

            string contentType;
            var history = JObject.Parse(Execute(controller.GetGuestHistory("guest-1"), out contentType));
            Assert.Equal("application/json", contentType);
            // count is 3, guest-1's sessions only. latest is "second" (day 5), not "ongoing" (day
            // 9): the newest session is treated as the ongoing one and left out.
            Assert.Equal(3, (int)history["count"]);
            Assert.Equal("second", (string)history["latest"]["id"]);

            var summary = JArray.Parse(Execute(controller.GetGuestHistorySummary("guest-1"), out contentType));
            // The summary lists the earlier sessions newest first, day 5 then day 1, again without
            // the day-9 session.
            Assert.Equal(new[] { "second", "first" }, summary.Select(s => (string)s["chatSessionId"]));

            // A session that doesn't exist answers with an empty JSON body.
            Assert.Equal("", Execute(controller.GetGuestHistoryDetail("missing"), out contentType));
            // Even the empty answer carries the JSON content type.
            Assert.Equal("application/json", contentType);
        }

        /// <summary>Answers like an [Authorize]d API action: 401 without a principal, else 200 naming the user.</summary>
        private class ApiAction : HttpMessageHandler
        {
            /// <summary>
            /// Reads the principal that the handler in front set on the request context. The 200
            /// body is the authentication type, a space, then the name, and the tests compare it as
            /// text.
            /// </summary>
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                IPrincipal principal = request.GetRequestContext().Principal;
                var response = principal == null
                    ? new HttpResponseMessage(HttpStatusCode.Unauthorized)
                    : new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(principal.Identity.AuthenticationType + " " + principal.Identity.Name) };
                return Task.FromResult(response);
            }
        }

        /// <summary>
        /// Sends a GET through BasicAuthMessageHandler with ApiAction behind it. The credentials
        /// text is UTF-8 encoded and Base64'd into a Basic header, and null sends no Authorization
        /// header. The request context is set so the handler and ApiAction have one to read the
        /// principal from.
        /// </summary>
        private static Task<HttpResponseMessage> CallApi(IProvidePrincipal provider, string credentials)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "http://localhost/api/tickets");
            request.SetRequestContext(new HttpRequestContext());
            if (credentials != null)
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)));
            }
            var handler = new BasicAuthMessageHandler { PrincipalProvider = provider, InnerHandler = new ApiAction() };
            return new HttpMessageInvoker(handler).SendAsync(request, CancellationToken.None);
        }

        /// <summary>
        /// Default settings with the Active Directory LDAP module switched on, which makes the
        /// handler split a DOMAIN\name user into its two parts.
        /// </summary>
        private static RequestorConfig ActiveDirectoryConfig()
        {
            var config = new RequestorConfig();
            config.AuthentificationModules.ActiveDirectoryLdap.Active = true;
            return config;
        }

        [Fact]
        public async Task ApiBasicAuthentication_LetsAValidatedUserInUnderDomainAndName()
        {
            RequestorConfig saved = RequestorConfig.loadedConfig;
            try
            {
                RequestorConfig.loadedConfig = ActiveDirectoryConfig();
                // The credential goes into the validated-user cache before the call, so
                // RequestorApiPrincipalProvider can accept it from there.
                RequestorApiPrincipalProvider.AddValidatedUserToCache(new NetworkCredential("api.t2", "pass:word", "CORP"));

                // "CORP\api.t2:pass:word" splits at the first colon into "CORP\api.t2" and
                // "pass:word". With the directory module on, the part before the backslash becomes
                // the domain.
                var response = await CallApi(new RequestorApiPrincipalProvider(), "CORP\\api.t2:pass:word");

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Equal("Basic CORP\\api.t2", await response.Content.ReadAsStringAsync());
                Assert.True(response.Headers.Contains("Suppress-Redirect"));
            }
            finally
            {
                RequestorConfig.loadedConfig = saved;
            }
        }

        [Fact]
        public async Task ApiBasicAuthentication_SplitsTheDomainOnlyForDirectorySignInAndChallengesTheRest()
        {
            RequestorConfig saved = RequestorConfig.loadedConfig;
            try
            {
                var given = new List<NetworkCredential>();
                var provider = new Mock<IProvidePrincipal>();
                // The mocked provider records every credential it receives and returns no
                // principal, so none of these calls is let in.
                provider.Setup(p => p.CreatePrincipal(It.IsAny<NetworkCredential>())).Callback<NetworkCredential>(given.Add).Returns((IPrincipal)null);

                RequestorConfig.loadedConfig = ActiveDirectoryConfig();
                await CallApi(provider.Object, "CORP\\jane:a:b");
                RequestorConfig.loadedConfig = new RequestorConfig();
                await CallApi(provider.Object, "CORP\\jane:a:b");
                // With the directory module on, "CORP\jane:a:b" gives domain CORP, user jane and
                // password a:b. With default settings the domain stays empty and "CORP\jane" is
                // the whole user name.
                Assert.Equal(new[] { "CORP|jane|a:b", "|CORP\\jane|a:b" }, given.Select(c => c.Domain + "|" + c.UserName + "|" + c.Password));

                // No user name: the provider isn't asked, and the refusal asks for Basic credentials.
                var refused = await CallApi(provider.Object, ":secret");
                Assert.Equal(2, given.Count);
                Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
                Assert.Equal("Basic", refused.Headers.WwwAuthenticate.Single().Scheme);

                // A server that trusts its API clients' Windows sign-in takes any credentials as they come.
                RequestorConfig.loadedConfig = new RequestorConfig { ApiClientUsersHaveWindowsIntegratedAuthentication = true };
                // No cache entry was made for "someone", yet the answer carries that name, because
                // the setting alone decides.
                var trusted = await CallApi(new RequestorApiPrincipalProvider(), "someone:anything");
                Assert.Equal("Basic someone", await trusted.Content.ReadAsStringAsync());
            }
            finally
            {
                RequestorConfig.loadedConfig = saved;
            }
        }

        [Fact]
        public async Task ApiBasicAuthentication_ChallengesATokenOfAnotherScheme()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "http://localhost/api/tickets");
            request.SetRequestContext(new HttpRequestContext());
            // Only the scheme matters here: the token is not Basic, so the handler answers 401 and
            // asks for Basic.
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", "eyJhbGciOiJIUzI1NiJ9.e30.c2lnbg");
            var handler = new BasicAuthMessageHandler { PrincipalProvider = new Mock<IProvidePrincipal>().Object, InnerHandler = new ApiAction() };

            var response = await new HttpMessageInvoker(handler).SendAsync(request, CancellationToken.None);

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            Assert.Equal("Basic", response.Headers.WwwAuthenticate.Single().Scheme);
        }

        [Fact]
        public void TwoFactorSetup_TheAuthenticatorsCurrentCodeSignsInAndOthersAreRefused()
        {
            RequestorConfig saved = RequestorConfig.loadedConfig;
            try
            {
                RequestorConfig.loadedConfig = new RequestorConfig();
                RequestorConfig.loadedConfig.CustomLook.SiteTitle = "Requestor";

                string qrImage;
                // The helper returns the secret encrypted, as it is stored, and gives the QR code
                // as a PNG data URI through the out parameter.
                string storedKey = TotpHelper.GenerateTOTPAuthenticationEncryptedSecretKey("jane.doe", out qrImage);
                Assert.StartsWith("data:image/png;base64,", qrImage);

                // What the authenticator app shows now for the secret in the QR code.
                string secret = EncryptionUtils.Decrypt(storedKey);
                // The stored key must differ from the decrypted secret. Otp.NET then uses the
                // secret's UTF-8 bytes with its default 30-second step and six digits.
                Assert.NotEqual(secret, storedKey);
                string code = new Totp(Encoding.UTF8.GetBytes(secret)).ComputeTotp();

                string error;
                // A valid code returns true and sets the error to an empty string.
                Assert.True(TotpHelper.CheckTOTPAuthenticationCode(code, storedKey, out error));
                Assert.Equal("", error);

                string notValid = ModelResources.Extensions.MultiFactorAuthenticationHelper.TOTPAuthenticationNotValidCode;
                // The wrong code is chosen so it can never equal the current one: 000000, or
                // 111111 when the current code happens to be 000000.
                Assert.False(TotpHelper.CheckTOTPAuthenticationCode(code == "000000" ? "111111" : "000000", storedKey, out error));
                Assert.Equal(notValid, error);
                // An empty code is refused with the same not-valid message.
                Assert.False(TotpHelper.CheckTOTPAuthenticationCode("", storedKey, out error));
                Assert.Equal(notValid, error);
            }
            finally
            {
                RequestorConfig.loadedConfig = saved;
            }
        }
    }
}
