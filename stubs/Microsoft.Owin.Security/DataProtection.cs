// Stand-in for Microsoft.Owin.Security (data protection): protects data with the machine's DPAPI
// (System.Security.Cryptography.ProtectedData), the purposes acting as extra entropy.
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.Owin.Security.DataProtection
{
    public interface IDataProtector
    {
        byte[] Protect(byte[] userData);
        byte[] Unprotect(byte[] protectedData);
    }

    public interface IDataProtectionProvider
    {
        IDataProtector Create(params string[] purposes);
    }

    public class DpapiDataProtectionProvider : IDataProtectionProvider
    {
        public IDataProtector Create(params string[] purposes)
        {
            return new DpapiDataProtector(purposes);
        }

        private class DpapiDataProtector : IDataProtector
        {
            private readonly byte[] _entropy;

            public DpapiDataProtector(string[] purposes)
            {
                // Here the entropy is just the UTF-8 bytes of the purposes joined with dots,
                // unlike Microsoft.Owin's provider, which goes through DpapiDataProtector's
                // purpose handling.
                _entropy = Encoding.UTF8.GetBytes(string.Join(".", purposes ?? new string[0]));
            }

            public byte[] Protect(byte[] userData)
            {
                return ProtectedData.Protect(userData, _entropy, DataProtectionScope.CurrentUser);
            }

            public byte[] Unprotect(byte[] protectedData)
            {
                return ProtectedData.Unprotect(protectedData, _entropy, DataProtectionScope.CurrentUser);
            }
        }
    }
}
