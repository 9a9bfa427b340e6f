using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Requestor.Application.Core.RemoteWebAPI.Exceptions
{
    /// <summary>
    /// Exception for remote API exceptions
    /// </summary>
    public class RemoteWebApiResponseException : RemoteWebApiException
    {

        /// <summary>
        /// Gives e.g. "NotFound - Not Found": the enum name of the status code followed by the
        /// reason phrase, which may be empty.
        /// </summary>
        private static string ComposeResponseString(HttpResponseMessage response)
        {
            return String.Format("{0} - {1}", response.StatusCode, response.ReasonPhrase);
        }

        /// <summary>
        /// Instantiates a new RemoteWebApiResponseException
        /// </summary>
        /// <param name="path">Path on the server to the API resource</param>
        /// <param name="queryParams">Query parameters of the API call</param>
        /// <param name="response">Response failure</param>
        public RemoteWebApiResponseException(string path, IDictionary<string, string> queryParams, HttpResponseMessage response)
            : base(path, queryParams, ComposeResponseString(response))
        {
            // ComposeResponseString has already read the response for the base constructor call
            // before this check runs.
            if (response == null)
                throw new ArgumentNullException("response");

            this._response = response;
        }

        /// <summary>
        /// Kept so derived exceptions can read the reply body when building their message.
        /// </summary>
        protected readonly HttpResponseMessage _response;

    }
}
