// Stand-in for System.DirectoryServices.AccountManagement (PrincipalSearcher, PrincipalSearchResult<T>):
// Active Directory can't be reached here, so searching throws.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalSearcher : IDisposable
    {
        public Principal QueryFilter { get; set; }

        public PrincipalSearcher(Principal queryFilter)
        {
            QueryFilter = queryFilter;
        }

        public PrincipalSearchResult<Principal> FindAll()
        {
            // Always throws here; the real FindAll searches the directory for principals matching
            // the query filter.
            throw PrincipalContext.Unreachable(QueryFilter?.Context?.Name);
        }

        public void Dispose()
        {
        }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        private readonly IEnumerable<T> results;

        internal PrincipalSearchResult(IEnumerable<T> results)
        {
            this.results = results;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }
    }
}
