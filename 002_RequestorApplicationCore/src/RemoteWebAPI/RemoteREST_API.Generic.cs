/*
 * Specializes the remote REST base so error responses produce exceptions typed by TErrorResult,
 * carrying a subclass-supplied function that reads a message from that result.
 */
using Requestor.Application.Core.RemoteWebAPI.Exceptions;
using System;
using System.Net.Http;
using System.Collections.Generic;

namespace Requestor.Application.Core.RemoteWebAPI
{
    public abstract class RemoteREST_API<TErrorResult> : RemoteREST_API
    {
        /// <summary>
        /// Each subclass states how to get the message text from its error result.
        /// </summary>
        protected abstract Func<TErrorResult, string> ApiErrorMessageLocator { get; }

        protected RemoteREST_API(string baseUri, IRequestContentSerializer contentSerializer)
            : base(baseUri, contentSerializer) { }

        protected override RemoteWebApiResponseException RemoteWebApiResponseExceptionFactory(string path, IDictionary<string, string> queryParams, HttpResponseMessage response)
        {
            // The locator is passed on unevaluated.
            return new RemoteWebApiResponseException<TErrorResult>(path, queryParams, response, this.ApiErrorMessageLocator);
        }
    }
}
