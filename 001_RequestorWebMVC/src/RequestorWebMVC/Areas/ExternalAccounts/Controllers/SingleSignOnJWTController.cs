/*
 * Signs a user in from a JSON Web Token passed in the query string. Index splits the token into
 * header, payload and signature, then checks the signature with SignToken or leaves checking to
 * SendBearerToken, depending on configuration. It decodes the payload with GetStringFromBase64,
 * checks the time claims and finds the user named by the "sub" claim. The auth cookie is set and
 * the browser redirected only if SendBearerToken also reports success. Every other path renders
 * the view with an error message in the model, and all settings come from
 * SingleSignOnConfig.loadedConfig.
 */
using Newtonsoft.Json.Linq;
using Requestor.Application.Core;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.ExternalAccounts.Models;
using RequestorWebMVC.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace RequestorWebMVC.Areas.ExternalAccounts.Controllers
{
    public class SingleSignOnJWTController : Controller
    {
        /// <summary>
        /// Shape of the JSON reply expected from the bearer URL: a success flag, and a message
        /// shown to the user on failure.
        /// </summary>
        public class SSOResponse
        {
            public bool success { get; set; }
            public string message { get; set; }
        }

        //
        // GET: /ExternalAccounts/SingleSignOnJWT/
        [AllowAnonymous]
        public ActionResult Index(string token, string returnUrl)
        {

                // Set by a failed step so that later steps are skipped; the user lookup runs only
                // while it is still false.
                bool errorOccured = false;

            var model = new SingleSignOnJWTModel();

            // With JWT turned off, the request ends with the inactive message and the token is
            // never parsed.
            if (Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.JWTTurnOn)
            {
                if (!string.IsNullOrEmpty(token))
                {

                    var SharedSecret = Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.JWTSharedSecret;

                    string StringHeader = string.Empty;
                    string StringEnvelope = string.Empty;
                    string StringSignature = string.Empty;
                    
                        try
                        {
                            // A token with fewer than three dot-separated parts throws
                            // IndexOutOfRangeException, which is caught below; parts after the
                            // third are ignored.
                            var tokenArray = token.Split('.');
                            StringHeader = tokenArray[0];
                            StringEnvelope = tokenArray[1];
                            StringSignature = tokenArray[2];
                        }
                        catch
                        {
                            errorOccured = true;
                            model.ErrorMessage = "Invalid JWT Token.";
                        }

                        // Empty parts, as in "a..c", fail here and fall through to the same
                        // invalid-token message.
                        if (!errorOccured && !string.IsNullOrEmpty(StringHeader) && !string.IsNullOrEmpty(StringEnvelope) && !string.IsNullOrEmpty(StringSignature))
                        {


                            var chgSignature = string.Empty;
                            // In requestor verification the signature is recomputed from header
                            // and payload with the shared secret; in any other mode the token's
                            // own signature is copied, so the comparison below always matches and
                            // only SendBearerToken can reject.
                            if (Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.JWTSignatureVerification == JWTSignatureVerificationEnum.RequestorVerification)
                            {
                                chgSignature = SignToken(StringHeader + "." + StringEnvelope, SharedSecret);
                            }
                            else
                            {
                                chgSignature = StringSignature;
                            }

                            // Both sides are unpadded base64url text, so a correctly signed token
                            // compares equal character for character.
                            if (StringSignature == chgSignature)
                            {

                                // Decode
                                var json = JObject.Parse(GetStringFromBase64(StringEnvelope));

                                // The payload is decoded from base64url and parsed as JSON;
                                // nowSeconds is Unix time in seconds, the unit of the exp and nbf
                                // claims.
                                var nowSeconds = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                                // A missing claim skips its check, and exp equal to now already
                                // counts as expired: with now 1000, exp 1000 fails while nbf 1000
                                // passes.
                                if ((json["exp"] != null && json["exp"].Value<long>() <= nowSeconds) || (json["nbf"] != null && json["nbf"].Value<long>() > nowSeconds))
                                {
                                    errorOccured = true;
                                    model.ErrorMessage = "JWT Token is expired or not yet valid.";
                                }

                                // Get User

                                var userData = string.Empty;
                                try
                                {
                                    // A missing sub makes json["sub"] null, so ToString throws and
                                    // the catch reports the claim as absent.
                                    userData = json["sub"].ToString();
                                }
                                catch
                                {
                                    errorOccured = true;
                                    model.ErrorMessage = "\"sub\" not found in JWT Token.";
                                }


                                if (!errorOccured)
                                {

                                if (!string.IsNullOrEmpty(userData))
                                {
                                    Requestor.Application.Core.Users.MembershipUserR user = null;

                                    // Configuration decides whether sub holds the provider key,
                                    // the user name or the email; any other setting leaves user
                                    // null and gives the no-account message.
                                    switch (Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.JWTIdentificationData)
                                    {
                                        case (IdentificationDataEnum.Guid):
                                            user = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(userData);
                                            break;
                                        case (IdentificationDataEnum.UserName):
                                            // A user name that contains a domain is looked up in
                                            // LDAP storage, and one without a domain in SQL
                                            // storage.
                                            user = Requestor.Application.Core.Users.MembershipR.GetUser(userData, Requestor.Application.Security.DomainUserName.ContainsDomain(userData) ? UserAccountStorageEnum.LDAP : UserAccountStorageEnum.SQL);
                                            break;
                                        case (IdentificationDataEnum.Email):
                                            user = Requestor.Application.Core.Users.MembershipR.GetUserByEmail(userData);
                                            break;
                                    }

                                    if (user != null)
                                    {
                                        // Outside client verification this returns success without
                                        // sending any request.
                                        var ssoResp = this.SendBearerToken(token);

                                        if (ssoResp.success)
                                        {
                                            // The cookie is set only after every check passes,
                                            // using the account's user name and provider key.
                                            AccountController.SetAuthCookie(user.UserName, false, user.UserProviderKey, false);

                                            // IsLocalUrl keeps the redirect on this site; an empty
                                            // or external returnUrl goes to Account/LogOn instead.
                                            if (!string.IsNullOrEmpty(returnUrl) && Url.IsLocalUrl(returnUrl))
                                            {
                                                return Redirect(returnUrl);
                                            }
                                            else
                                            {
                                                return RedirectToAction("LogOn", "Account", new { returnUrl = "" });
                                            }
                                        }
                                        else
                                        {
                                            model.ErrorMessage = ssoResp.message;
                                        }
                                    }
                                    else
                                        model.ErrorMessage = "An user account does not exist.";
                                }
                                else
                                    model.ErrorMessage = Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.JWTIdentificationData.ToString() + " is empty.";
                                }

                            }
                            else
                                model.ErrorMessage = "Signature is not valid.";
                        }
                        else
                            model.ErrorMessage = "Invalid JWT Token.";

                }
                else
                    model.ErrorMessage = "Empty JWT Token.";
            }
            else
                model.ErrorMessage = "JWT Tokens are inactive.";


            // Reached by every failure path, with model.ErrorMessage holding the reason.
            return View(model);
        }

        /// <summary>
        /// Turns base64url into standard base64 and restores padding before reading the bytes as
        /// UTF-8: a 6-character input pads to (6+3)/4*4 = 8 with two '=', and an 8-character input
        /// stays as it is.
        /// </summary>
        public string GetStringFromBase64(string encodedString)
        {
            encodedString = encodedString.Replace('-', '+').Replace('_', '/');
            return Encoding.UTF8.GetString(Convert.FromBase64String(encodedString.PadRight((encodedString.Length + 3) / 4 * 4, '=')));
        }

        /// <summary>
        /// Returns the HMAC-SHA256 of the header.payload text, keyed with the UTF-8 bytes of key,
        /// as unpadded base64url, which is the form of a JWT signature.
        /// </summary>
        public string SignToken(string token, string key)
        {

            var hash = string.Empty;
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                hash = HttpServerUtility.UrlTokenEncode(hmac.ComputeHash(Encoding.UTF8.GetBytes(token)));
                // UrlTokenEncode gives base64url without '=' plus one digit counting the padding
                // it removed; for the 32-byte hash that is 43 characters plus '1', so dropping the
                // last character leaves the 43-character signature.
                hash = hash.Remove(hash.Length - 1);
            }

            return hash;
        }

        /// <summary>
        /// In client verification mode only, asks an outside service to accept the token: a GET to
        /// the configured bearer URL, whose JSON body becomes the result. An empty URL or a
        /// WebException gives a failed response with a message, and any other mode succeeds at
        /// once.
        /// </summary>
        private SSOResponse SendBearerToken(string token)
        {
            string StringBearerURL;

            if(Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.JWTSignatureVerification == JWTSignatureVerificationEnum.ClientVerification)
            {
                StringBearerURL = Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.JWTBearerURL;

                if (!string.IsNullOrEmpty(StringBearerURL))
                {
                    HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(StringBearerURL);
                    // The whole token, signature included, goes unchanged to the service in an
                    // Authorization: Bearer header.
                    webRequest.Headers.Add("Authorization","Bearer " + token);
                    webRequest.Method = "GET";
                    try
                    {
                        using (var streamReader = new StreamReader(webRequest.GetResponse().GetResponseStream()))
                        {
                            var oSerializer = new JavaScriptSerializer();
                            var sResult = streamReader.ReadToEnd();
                            // The reply body must deserialize to SSOResponse, and its success flag
                            // decides whether Index signs the user in.
                            return (SSOResponse)oSerializer.Deserialize(sResult, typeof(SSOResponse));
                        }
                    }
                    catch (WebException ex)
                    {
                        // GetResponse also throws WebException for error status codes, so those
                        // replies reach here and the exception text becomes the message.
                        return new SSOResponse() { success = false, message = ex.Message };
                    }
                }
                else
                    return new SSOResponse() { success = false,message = "Empty url for send GET with Authorization: Bearer."};
            }
            else
                return new SSOResponse() { success = true, message = string.Empty };
        }
    }
}
