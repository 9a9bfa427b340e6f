using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNet.Identity;
using Requestor.Application.Security;
using Xunit;

namespace Requestor.Tests
{
    public class SecurityTests
    {
        // The legacy membership value "hash|format|salt": HMACSHA256 of the UTF-16 password, keyed
        // with the salt repeated or cut to the 64-byte key.
        private static string LegacyValue(string password, byte[] salt)
        {
            // Cycles the salt to 64 bytes: a 16-byte salt is repeated four times, and an 80-byte
            // salt keeps its first 64 bytes. For example, with a 16-byte salt, key byte 20 is
            // salt[4].
            var key = Enumerable.Range(0, 64).Select(i => salt[i % salt.Length]).ToArray();
            using (var hmac = new HMACSHA256(key))
            {
                // The "1" between the two parts is the format field of "hash|format|salt".
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.Unicode.GetBytes(password))) + "|1|" + Convert.ToBase64String(salt);
            }
        }

        [Fact]
        public void SignIn_LegacyMembershipPasswordMatchesAndAsksForRehash()
        {
            var hasher = new SQLPasswordHasher();
            // The three lengths cover a salt shorter than, equal to and longer than the 64-byte
            // key.
            foreach (int saltLength in new[] { 16, 64, 80 })
            {
                var salt = Enumerable.Range(1, saltLength).Select(i => (byte)(i * 7)).ToArray();
                string stored = LegacyValue("Heslo123", salt);
                // A legacy value verifies but asks for a rehash. The check is case-sensitive, so
                // "heslo123" fails.
                Assert.Equal(PasswordVerificationResult.SuccessRehashNeeded, hasher.VerifyHashedPassword(stored, "Heslo123"));
                Assert.Equal(PasswordVerificationResult.Failed, hasher.VerifyHashedPassword(stored, "heslo123"));
            }
        }

        [Fact]
        public void VerifyHashedPassword_NewHashesAndBrokenValues()
        {
            var hasher = new SQLPasswordHasher();
            string hash = hasher.HashPassword("Heslo123");
            Assert.Equal(PasswordVerificationResult.Success, hasher.VerifyHashedPassword(hash, "Heslo123"));
            Assert.Equal(PasswordVerificationResult.Failed, hasher.VerifyHashedPassword(hash, "Heslo124"));

            // A salt that is not base64, and a null stored value, both give Failed and throw
            // nothing.
            Assert.Equal(PasswordVerificationResult.Failed, hasher.VerifyHashedPassword("abc|1|not base64!", "Heslo123"));
            Assert.Equal(PasswordVerificationResult.Failed, hasher.VerifyHashedPassword(null, "Heslo123"));
        }

        [Fact]
        public void DomainUserName_SplitsOnASingleBackslash()
        {
            var login = new DomainUserName(@"CORP\bob");
            Assert.Equal("CORP", login.Domain);
            Assert.Equal("bob", login.UserName);
            Assert.Equal(@"CORP\bob", login.GetUsernameWithDomain());
            Assert.True(DomainUserName.ContainsDomain(@"CORP\bob"));

            var local = new DomainUserName("bob");
            Assert.Null(local.Domain);
            Assert.Equal("bob", local.UserName);
            Assert.Equal("bob", local.GetUsernameWithDomain());
            Assert.False(DomainUserName.ContainsDomain("bob"));

            // With more than one backslash there is no domain, and the whole string is the user
            // name.
            Assert.Equal(@"a\b\c", DomainUserName.GetUserName(@"a\b\c"));
            Assert.Null(DomainUserName.GetUserDomain(@"a\b\c"));
            Assert.False(DomainUserName.ContainsDomain(@"a\b\c"));
            // An empty domain gives the bare name, without a leading backslash.
            Assert.Equal("bob", new DomainUserName("", "bob").GetUsernameWithDomain());
        }

        [Fact]
        public void DomainController_ServerWithoutContainer()
        {
            var dc = new DomainController { LDAPConnectionString = "LDAP://dc1.corp.local" };
            Assert.Equal("dc1.corp.local", dc.Server);
            Assert.Equal("", dc.Container);
            // With no container the connection string gains a trailing slash.
            Assert.Equal("LDAP://dc1.corp.local/", dc.LDAPConnectionString);

            dc = new DomainController { LDAPConnectionString = "LDAPS://dc1.corp.local/DC=corp,DC=local" };
            // LDAPS adds port 636 to the server.
            Assert.Equal("dc1.corp.local:636", dc.Server);
            Assert.Equal("DC=corp,DC=local", dc.Container);
        }
    }
}
