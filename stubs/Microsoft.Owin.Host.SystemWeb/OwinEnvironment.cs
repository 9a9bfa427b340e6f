// Stand-in for Microsoft.Owin.Host.SystemWeb: the OWIN environment of one System.Web request.
// The request keys are read from the HttpContext; the response's status and headers are kept
// here and written to the HttpResponse when the middleware first writes or flushes the body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Web;

namespace Microsoft.Owin.Host.SystemWeb
{
    internal class OwinEnvironment : Dictionary<string, object>
    {
        public const string HttpContextItemKey = "owin.Environment";

        public OwinEnvironment(HttpContext context) : base(StringComparer.Ordinal)
        {
            var request = context.Request;
            var response = context.Response;
            var pathBase = request.ApplicationPath == "/" ? string.Empty : request.ApplicationPath;
            var requestHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            foreach (string name in request.Headers.AllKeys)
            {
                requestHeaders[name] = request.Headers.GetValues(name);
            }
            var query = request.Url.Query;

            // This stub sets fewer keys than Microsoft.Owin.Host.SystemWeb; for one, it offers no
            // server.OnSendingHeaders callback.
            this["owin.Version"] = "1.0";
            this["owin.RequestMethod"] = request.HttpMethod;
            this["owin.RequestScheme"] = request.Url.Scheme;
            this["owin.RequestProtocol"] = request.ServerVariables["SERVER_PROTOCOL"] ?? "HTTP/1.1";
            this["owin.RequestPathBase"] = pathBase;
            this["owin.RequestPath"] = request.Path.Substring(pathBase.Length);
            this["owin.RequestQueryString"] = query.StartsWith("?") ? query.Substring(1) : query;
            this["owin.RequestHeaders"] = requestHeaders;
            this["owin.RequestBody"] = request.InputStream;
            // This token is never cancelled in this stub; in Microsoft.Owin.Host.SystemWeb it is
            // cancelled when the client disconnects.
            this["owin.CallCancelled"] = CancellationToken.None;
            this["owin.ResponseHeaders"] = ResponseHeaders;
            // In this stub the status is read only when the body is first written or flushed;
            // Microsoft.Owin.Host.SystemWeb maps it straight onto HttpResponse.StatusCode.
            this["owin.ResponseStatusCode"] = 200;
            ResponseBody = new ResponseStream(this, response);
            this["owin.ResponseBody"] = ResponseBody;
            this["server.User"] = context.User;
            this["server.RemoteIpAddress"] = request.UserHostAddress;
            this["server.IsLocal"] = request.IsLocal;
            this["server.DisableResponseBuffering"] = new Action(() => response.BufferOutput = false);
            this["System.Web.HttpContextBase"] = new HttpContextWrapper(context);
            context.Items[HttpContextItemKey] = this;
        }

        /// <summary>
        /// This dictionary starts empty and reaches the HttpResponse only through SendHeaders;
        /// Microsoft.Owin.Host.SystemWeb's dictionary reads and writes the HttpResponse's own
        /// headers.
        /// </summary>
        public readonly IDictionary<string, string[]> ResponseHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        public readonly ResponseStream ResponseBody;

        /// <summary>
        /// Writes into the HttpResponse; the status and headers go first, once.
        /// </summary>
        internal class ResponseStream : Stream
        {
            private readonly OwinEnvironment _environment;
            private readonly HttpResponse _response;
            private bool _headersSent;

            public ResponseStream(OwinEnvironment environment, HttpResponse response)
            {
                _environment = environment;
                _response = response;
            }

            public void SendHeaders()
            {
                if (_headersSent)
                {
                    return;
                }
                _headersSent = true;
                _response.StatusCode = (int)_environment["owin.ResponseStatusCode"];
                object reasonPhrase;
                if (_environment.TryGetValue("owin.ResponseReasonPhrase", out reasonPhrase) && reasonPhrase != null)
                {
                    _response.StatusDescription = (string)reasonPhrase;
                }
                foreach (var header in _environment.ResponseHeaders)
                {
                    if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        _response.ContentType = string.Join(",", header.Value);
                    }
                    else if (!string.Equals(header.Key, "Content-Length", StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (var value in header.Value)
                        {
                            _response.AppendHeader(header.Key, value);
                        }
                    }
                }
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                SendHeaders();
                _response.OutputStream.Write(buffer, offset, count);
            }

            public override void Flush()
            {
                SendHeaders();
                _response.Flush();
            }

            public override bool CanRead { get { return false; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return true; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
        }
    }
}
