using System.Collections.Generic;
using System.Net.Http.Headers;

namespace Requestor.Application.Core.RemoteWebAPI
{
    public interface IRequestHeaders
    {
        /// <summary>
        /// It is typically used "Authorization" header.
        /// Expected content is serialized JWT.
        /// </summary>
        AuthenticationHeaderValue AuthHeaderValue { get; }

        /// <summary>
        /// It is that header which holds the pre-shared secret used to calculate a message digest from content.
        /// Expected content is an SHA-1 digest of the request content with a pre-shared secret used as the HMAC key.
        /// </summary>
        string XHubSignatureKey { get; }

        /// <summary>
        /// Extra name and value pairs added to the outgoing request alongside the auth and
        /// signature headers.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> CustomHeaders { get; }
    }
}
