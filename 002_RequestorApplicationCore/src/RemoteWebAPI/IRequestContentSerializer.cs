using System.Net.Http;
using System.Net.Http.Headers;

namespace Requestor.Application.Core.RemoteWebAPI
{
    /// <summary>
    /// Turns a request body into HttpContent and declares the media type that is sent in the Accept
    /// header.
    /// </summary>
    public interface IRequestContentSerializer
    {
        HttpContent SerializeContent(object content);

        /// <summary>
        /// It is used for Accept header.
        /// </summary>
        MediaTypeWithQualityHeaderValue MediaType { get; }
    }
}
