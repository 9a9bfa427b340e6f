using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

namespace Requestor.Application.Core.RemoteWebAPI.Exceptions
{
    /// <summary>
    /// T is the JSON shape of the service's error body; the locator picks the message text out of
    /// it.
    /// </summary>
    public class RemoteWebApiResponseException<T> : RemoteWebApiResponseException
    {

        /// <summary>
        /// This runs on every read of Message. It reads the content stream again and blocks on the
        /// result.
        /// </summary>
        private static string LocateErrorMessage(HttpResponseMessage response, Func<T, string> apiErrorMessageLocator)
        {
            try
            {
                // Try to guess the payload from Content property
                return apiErrorMessageLocator(JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result));
            }
            catch (JsonException e)
            {
                // Only JSON errors are caught. A body that does not match T puts the parser's
                // message in the brackets. Errors from the locator or from reading the content
                // propagate out of Message.
                return e.Message;
            }
        }
        
        /// <summary>
        /// Instantiate a new RemoteWebApiResponseException
        /// </summary>
        /// <param name="path">Path on the server to the API resource</param>
        /// <param name="queryParams">Query parameters of the API call</param>
        /// <param name="response">Response failure</param>
        /// <param name="apiErrorMessageLocator">Method to retrieve the error message from the <code>response</code>, if the response property is <code>System.Net.Http.HttpContent</code></param>
        public RemoteWebApiResponseException(string path, IDictionary<string, string> queryParams, HttpResponseMessage response, Func<T, string> apiErrorMessageLocator) : base(path, queryParams, response)
        {
            this._apiErrorMessageLocator = apiErrorMessageLocator;
        }

        protected readonly Func<T, string> _apiErrorMessageLocator;

        /// <summary>
        /// Appends the located text in brackets to the base text, e.g. "/tickets: NotFound - Not
        /// Found (Ticket missing)".
        /// </summary>
        public override string Message => String.Format("{0} ({1})", base.Message, LocateErrorMessage(_response, this._apiErrorMessageLocator));
    }
}
