// Stand-in for Salesforce.Common (package DeveloperForce.Force, not served): the address of the OAuth sign-in page.
using System;
using Salesforce.Common.Models;

namespace Salesforce.Common
{
    public static class Common
    {
        /// <summary>
        /// The address that sends the user to the authorization endpoint; the endpoint answers at
        /// redirectUrl (already URL-encoded by the caller) with what responseType asks for.
        /// </summary>
        public static string FormatAuthUrl(string loginUrl, ResponseTypes responseType, string clientId, string redirectUrl)
        {
            if (string.IsNullOrEmpty(loginUrl)) throw new ArgumentNullException(nameof(loginUrl));
            string type = responseType == ResponseTypes.Code ? "code" : "token";
            return string.Format("{0}{1}response_type={2}&client_id={3}&redirect_uri={4}",
                loginUrl, loginUrl.Contains("?") ? "&" : "?", type, Uri.EscapeDataString(clientId ?? ""), redirectUrl);
        }
    }
}
