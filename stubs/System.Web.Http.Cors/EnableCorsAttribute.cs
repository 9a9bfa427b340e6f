// Stand-in for Microsoft.AspNet.WebApi.Cors (assembly System.Web.Http.Cors): the cross-origin
// policy of the Web API: which origins, request headers and methods other sites may use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Web.Http.Cors
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class EnableCorsAttribute : Attribute
    {
        /// <summary>
        /// Each argument is a comma-separated list, or "*" for any.
        /// </summary>
        public EnableCorsAttribute(string origins, string headers, string methods)
        {
            Origins = Split(origins);
            Headers = Split(headers);
            Methods = Split(methods);
        }

        public IList<string> Origins { get; private set; }
        public IList<string> Headers { get; private set; }
        public IList<string> Methods { get; private set; }

        private static IList<string> Split(string list)
        {
            return (list ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
        }

        internal static bool Allows(IList<string> allowed, string value)
        {
            return allowed.Contains("*") || allowed.Contains(value, StringComparer.OrdinalIgnoreCase);
        }
    }
}
