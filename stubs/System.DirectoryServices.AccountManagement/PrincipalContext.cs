// Stand-in for System.DirectoryServices.AccountManagement (PrincipalContext, ContextType, ContextOptions):
// Active Directory can't be reached here, so opening a context throws.
using System;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1,
        ApplicationDirectory = 2
    }

    [Flags]
    public enum ContextOptions
    {
        Negotiate = 1,
        SimpleBind = 2,
        SecureSocketLayer = 4,
        Signing = 8,
        Sealing = 16,
        ServerBind = 32
    }

    public class PrincipalContext : IDisposable
    {
        public ContextType ContextType { get; private set; }
        public string Name { get; private set; }
        public string Container { get; private set; }
        public ContextOptions Options { get; private set; }
        public string UserName { get; private set; }

        public PrincipalContext(ContextType contextType, string name, string container, string userName, string password)
            : this(contextType, name, container, ContextOptions.Negotiate, userName, password)
        {
        }

        public PrincipalContext(ContextType contextType, string name, string container, ContextOptions options, string userName, string password)
        {
            ContextType = contextType;
            Name = name;
            Container = container;
            Options = options;
            UserName = userName;
            // Every construction throws InvalidOperationException here; the real constructor binds
            // to the named server and returns a usable context, failing with
            // PrincipalServerDownException when the server can't be contacted.
            throw Unreachable(name);
        }

        internal static Exception Unreachable(string server)
        {
            return new InvalidOperationException(string.Format("Active Directory can't be reached (server \"{0}\"): directory services are not available here.", server));
        }

        public void Dispose()
        {
        }
    }
}
