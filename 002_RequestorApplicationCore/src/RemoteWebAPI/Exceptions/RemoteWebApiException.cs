using System;
using System.Collections.Generic;
using System.Text;

namespace Requestor.Application.Core.RemoteWebAPI.Exceptions
{
    /// <summary>
    /// Base Exception for remote API communication
    /// </summary>
    public class RemoteWebApiException : Exception
    {
        /// <summary>
        /// Prepares and retrieves the error message identification string
        /// </summary>
        /// <param name="queryParams">Query parameters of the API call</param>
        /// <returns>Formatted exception message</returns>
        private static string ComposeQueryParamsString(IDictionary<string, string> queryParams)
        {
            // A null dictionary yields null, which String.Format prints as empty, so Message
            // becomes "path: message".
            if (queryParams == null)
                return null;

            var sb = new StringBuilder();

            // Each pair is wrapped in semicolons on both sides, so {a=1, b=2} gives ";a:1;;b:2;".
            // Order follows the dictionary's enumeration.
            foreach (var queryParam in queryParams)
            {
                sb.Append(";" + queryParam.Key + ":" + queryParam.Value + ";");
            }
            
            return sb.ToString();
        }

        /// <summary>
        /// Instantiates a new RemoteWebApiException
        /// </summary>
        /// <param name="path">Path on the server to the API resource</param>
        /// <param name="queryParams">Query parameters of the API call</param>
        /// <param name="message">Error message</param>
        public RemoteWebApiException(string path, IDictionary<string, string> queryParams, string message) : base(message)
        {
            this._path = path;
            this._queryParams = queryParams;
        }

        /// <summary>
        /// Instantiates a new RemoteWebApiException
        /// </summary>
        /// <param name="path">Path on the server to the API resource</param>
        /// <param name="queryParams">Query parameters of the API call</param>
        /// <param name="message">Error message</param>
        /// <param name="innerException">Exception that caused this exception to be thrown</param>
        public RemoteWebApiException(string path, IDictionary<string, string> queryParams, string message, Exception innerException) : base(message, innerException)
        {
            this._path = path;
            this._queryParams = queryParams;
        }

        /// <summary>
        /// The text is rebuilt on every read from path, query parameters and base message, e.g.
        /// "/tickets;id:5;: Not found". Derived classes extend this string rather than replace it.
        /// </summary>
        public override string Message => String.Format("{0}{1}: {2}", _path, ComposeQueryParamsString(_queryParams), base.Message);

        protected readonly string _path;

        /// <summary>
        /// The caller's dictionary is stored as given, so later changes to it show up in Message.
        /// </summary>
        protected readonly IDictionary<string, string> _queryParams;
    }
}
