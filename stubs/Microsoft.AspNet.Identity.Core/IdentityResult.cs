// Stand-in for Microsoft.AspNet.Identity.Core (ASP.NET Identity 2): the outcome of an identity
// operation, with its error messages.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AspNet.Identity
{
    public class IdentityResult
    {
        private static readonly IdentityResult _success = new IdentityResult();

        /// <summary>
        /// A result with the given errors; with none, the operation succeeded.
        /// </summary>
        public IdentityResult(params string[] errors) : this((IEnumerable<string>)errors)
        {
        }

        public IdentityResult(IEnumerable<string> errors)
        {
            Errors = (errors ?? Enumerable.Empty<string>()).ToList();
            Succeeded = !Errors.Any();
        }

        public bool Succeeded { get; private set; }

        public IEnumerable<string> Errors { get; private set; }

        public static IdentityResult Success
        {
            get { return _success; }
        }

        public static IdentityResult Failed(params string[] errors)
        {
            return new IdentityResult(errors);
        }
    }
}
