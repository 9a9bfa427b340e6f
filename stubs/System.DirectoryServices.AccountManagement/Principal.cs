// Stand-in for System.DirectoryServices.AccountManagement (Principal, GroupPrincipal, UserPrincipal, IdentityType):
// Active Directory can't be reached here, so every lookup throws.
using System;

namespace System.DirectoryServices.AccountManagement
{
    public enum IdentityType
    {
        Guid = 5
    }

    public abstract class Principal : IDisposable
    {
        public PrincipalContext Context { get; protected set; }
        public Guid? Guid { get; protected set; }
        public string Name { get; set; }
        public string DistinguishedName { get; protected set; }

        public void Dispose()
        {
        }
    }

    public class UserPrincipal : Principal
    {
        public UserPrincipal(PrincipalContext context)
        {
            Context = context;
        }
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(PrincipalContext context, string samAccountName)
        {
            Context = context;
        }

        public static GroupPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            // Always throws here; the real FindByIdentity searches the directory and returns null
            // when no group matches.
            throw PrincipalContext.Unreachable(context?.Name);
        }

        public PrincipalSearchResult<Principal> GetMembers()
        {
            throw PrincipalContext.Unreachable(Context?.Name);
        }
    }
}
