/*
 * Tests for password hashing, domain login names, LDAP connection strings and SAML responses, none
 * of which touch the database. The password tests build a legacy membership value by hand and
 * check that the hasher accepts it and asks for a rehash. The SAML tests share one RSA key held in
 * a static field. From that key they build a self-signed certificate in PEM form, and they sign
 * each posted assertion with the same key. They expect the response parser to accept a valid
 * response once and to refuse a second use, another audience, another recipient or a missing
 * NotOnOrAfter.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Microsoft.AspNet.Identity;
using Requestor.Application.Security;
using Xunit;
using SamlResponse = RequestorWebMVC.Areas.ExternalAccounts.Controllers.SingleSignOnSAMLController.Response;

namespace Requestor.Tests
{
    public class SecurityTests
    {
        // The legacy membership value "hash|format|salt": HMACSHA256 of the UTF-16 password, keyed
        // with the salt repeated or cut to the 64-byte key.
        private static string LegacyValue(string password, byte[] salt)
        {
            // Fills the 64-byte key by cycling through the salt. A 16-byte salt is repeated four
            // times, a 64-byte salt is used as it is, and an 80-byte salt keeps only its first 64
            // bytes.
            var key = Enumerable.Range(0, 64).Select(i => salt[i % salt.Length]).ToArray();
            using (var hmac = new HMACSHA256(key))
            {
                // Builds the stored value as the base64 hash, then format 1, then the base64 salt,
                // joined by vertical bars.
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.Unicode.GetBytes(password))) + "|1|" + Convert.ToBase64String(salt);
            }
        }

        [Fact]
        public void SignIn_LegacyMembershipPasswordMatchesAndAsksForRehash()
        {
            var hasher = new SQLPasswordHasher();
            // Uses salts shorter than, equal to and longer than the key, so that both the
            // repeating case and the cutting case are checked.
            foreach (int saltLength in new[] { 16, 64, 80 })
            {
                var salt = Enumerable.Range(1, saltLength).Select(i => (byte)(i * 7)).ToArray();
                string stored = LegacyValue("Heslo123", salt);
                Assert.Equal(PasswordVerificationResult.SuccessRehashNeeded, hasher.VerifyHashedPassword(stored, "Heslo123"));
                // Differing only in the case of the first letter must fail, so the comparison is
                // case-sensitive.
                Assert.Equal(PasswordVerificationResult.Failed, hasher.VerifyHashedPassword(stored, "heslo123"));
            }
        }

        [Fact]
        public void VerifyHashedPassword_NewHashesAndBrokenValues()
        {
            var hasher = new SQLPasswordHasher();
            // A hash made by the hasher itself verifies as plain Success, without asking for a
            // rehash.
            string hash = hasher.HashPassword("Heslo123");
            Assert.Equal(PasswordVerificationResult.Success, hasher.VerifyHashedPassword(hash, "Heslo123"));
            Assert.Equal(PasswordVerificationResult.Failed, hasher.VerifyHashedPassword(hash, "Heslo124"));

            // A value whose parts are not valid base64, and a null value, must both give Failed
            // rather than throw.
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

            // With two backslashes the name is not split: the whole string is the user name and
            // there is no domain.
            Assert.Equal(@"a\b\c", DomainUserName.GetUserName(@"a\b\c"));
            Assert.Null(DomainUserName.GetUserDomain(@"a\b\c"));
            Assert.False(DomainUserName.ContainsDomain(@"a\b\c"));
            // An empty domain gives the bare user name, without a leading backslash.
            Assert.Equal("bob", new DomainUserName("", "bob").GetUsernameWithDomain());
        }

        [Fact]
        public void DomainController_ServerWithoutContainer()
        {
            // An LDAP string with no path after the host: Container comes back empty and the
            // stored string gains a trailing slash.
            var dc = new DomainController { LDAPConnectionString = "LDAP://dc1.corp.local" };
            Assert.Equal("dc1.corp.local", dc.Server);
            Assert.Equal("", dc.Container);
            Assert.Equal("LDAP://dc1.corp.local/", dc.LDAPConnectionString);

            // LDAPS with no explicit port: Server gains port 636, and everything after the first
            // slash becomes the container.
            dc = new DomainController { LDAPConnectionString = "LDAPS://dc1.corp.local/DC=corp,DC=local" };
            Assert.Equal("dc1.corp.local:636", dc.Server);
            Assert.Equal("DC=corp,DC=local", dc.Container);
        }

        // DER: a tag, the length and the content.
        private static byte[] Der(byte tag, params byte[][] content)
        {
            byte[] body = content.SelectMany(c => c).ToArray();
            // Uses the short form, one length byte, for bodies under 128 bytes. Otherwise it uses
            // the long form with a two-byte length, so a body must stay under 65536 bytes.
            byte[] length = body.Length < 128 ? new[] { (byte)body.Length } : new byte[] { 0x82, (byte)(body.Length >> 8), (byte)body.Length };
            return new[] { tag }.Concat(length).Concat(body).ToArray();
        }

        /// <summary>
        /// DER integers are signed, so a zero byte is put in front of a value whose top bit is set
        /// to keep it positive, as an RSA modulus needs.
        /// </summary>
        private static byte[] DerInteger(byte[] bigEndian) => Der(0x02, bigEndian[0] >= 0x80 ? new byte[] { 0 } : new byte[0], bigEndian);

        // A self-signed X.509 (v1) certificate of the key, in PEM as the SAML settings hold the identity provider's.
        private static string SelfSignedCertificate(RSA key)
        {
            // Exports only the public parameters, the modulus and the exponent, which is all the
            // certificate carries.
            RSAParameters p = key.ExportParameters(false);
            byte[] sha256Rsa = Der(0x30, Der(0x06, new byte[] { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x0B }), Der(0x05));
            byte[] name = Der(0x30, Der(0x31, Der(0x30, Der(0x06, new byte[] { 0x55, 0x04, 0x03 }), Der(0x0C, Encoding.UTF8.GetBytes("idp.example.com")))));
            Func<DateTime, byte[]> time = t => Der(0x17, Encoding.ASCII.GetBytes(t.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture) + "Z"));
            // The part that gets signed. The same name is used as both issuer and subject, which
            // makes the certificate self-signed. The validity runs from one day before now to one
            // day after, so the clock on any machine falls inside it.
            byte[] tbs = Der(0x30, Der(0x02, new byte[] { 1 }), sha256Rsa, name, Der(0x30, time(DateTime.UtcNow.AddDays(-1)), time(DateTime.UtcNow.AddDays(1))), name,
                Der(0x30, Der(0x30, Der(0x06, new byte[] { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01 }), Der(0x05)), Der(0x03, new byte[] { 0 }, Der(0x30, DerInteger(p.Modulus), DerInteger(p.Exponent)))));
            // The signature covers the to-be-signed bytes, using SHA-256 with PKCS#1 v1.5 padding.
            // The zero byte in front of each bit string counts its unused bits.
            byte[] certificate = Der(0x30, tbs, sha256Rsa, Der(0x03, new byte[] { 0 }, key.SignData(tbs, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)));
            return "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(certificate) + "\n-----END CERTIFICATE-----";
        }

        /// <summary>
        /// A single key for the whole class. It signs every posted response, and its certificate is
        /// what each Response is built with.
        /// </summary>
        private static readonly RSA IdpKey = new RSACryptoServiceProvider(2048);
        private static readonly string IdpCertificate = SelfSignedCertificate(IdpKey);
        private const string Audience = "AbcdEfgh";
        private const string Endpoint = "http://127.0.0.1/ExternalAccounts/SingleSignOnSAML";

        // A response as an identity provider posts it (base64): a bearer assertion for the audience, signed (RSA-SHA256).
        private static string PostedSamlResponse(string audience, string notOnOrAfter)
        {
            // A fresh assertion ID for each call. The response element takes the same value with a
            // prefix, so the two IDs never clash.
            string id = "_" + Guid.NewGuid().ToString("N");
            // PreserveWhitespace keeps the text exactly as it was signed, so the digest still
            // matches when the receiver parses it again.
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml("<samlp:Response xmlns:samlp=\"urn:oasis:names:tc:SAML:2.0:protocol\" xmlns:saml=\"urn:oasis:names:tc:SAML:2.0:assertion\" ID=\"_r" + id + "\" Version=\"2.0\">"
                + "<saml:Assertion ID=\"" + id + "\" Version=\"2.0\"><saml:Issuer>https://idp.example.com</saml:Issuer><saml:Subject><saml:NameID>jane.doe</saml:NameID>"
                + "<saml:SubjectConfirmation Method=\"urn:oasis:names:tc:SAML:2.0:cm:bearer\"><saml:SubjectConfirmationData Recipient=\"" + Endpoint + "\""
                + (notOnOrAfter == null ? "" : " NotOnOrAfter=\"" + notOnOrAfter + "\"") + " /></saml:SubjectConfirmation></saml:Subject>"
                + "<saml:Conditions><saml:AudienceRestriction><saml:Audience>" + audience + "</saml:Audience></saml:AudienceRestriction></saml:Conditions></saml:Assertion></samlp:Response>");
            var signed = new SignedXml(doc) { SigningKey = IdpKey };
            signed.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;
            signed.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            // The reference points at the assertion's ID, so the signature covers the assertion
            // and not the response around it.
            var reference = new Reference("#" + id) { DigestMethod = SignedXml.XmlDsigSHA256Url };
            // The enveloped transform leaves the Signature element out of the digest. This is
            // needed because the signature is inserted inside the very element it signs.
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigExcC14NTransform());
            signed.AddReference(reference);
            signed.ComputeSignature();
            var assertion = doc.DocumentElement.FirstChild;
            // Places the signature right after the Issuer, the assertion's first child. This is
            // done only after ComputeSignature, because the enveloped transform leaves it out of
            // the digest either way.
            assertion.InsertAfter(doc.ImportNode(signed.GetXml(), true), assertion.FirstChild);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(doc.OuterXml));
        }

        /// <summary>
        /// Five minutes ahead of now, in UTC with a Z suffix and the invariant culture, so the
        /// format does not depend on the machine's settings.
        /// </summary>
        private static string InFiveMinutes => DateTime.UtcNow.AddMinutes(5).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);

        [Fact]
        public void SamlResponse_SignsInOnceAndNotAgain()
        {
            string posted = PostedSamlResponse(Audience, InFiveMinutes);
            // Two Response objects built from the same posted text: the first is valid and the
            // second is refused.
            Assert.True(new SamlResponse(IdpCertificate, posted).IsValid(Audience, Endpoint));
            Assert.False(new SamlResponse(IdpCertificate, posted).IsValid(Audience, Endpoint));
        }

        [Fact]
        public void SamlResponse_ForAnotherServiceIsRefused()
        {
            // The audience in the assertion differs from the one the service expects.
            Assert.False(new SamlResponse(IdpCertificate, PostedSamlResponse("OtherSvc", InFiveMinutes)).IsValid(Audience, Endpoint));
            // The endpoint passed in differs from the Recipient written in
            // SubjectConfirmationData.
            Assert.False(new SamlResponse(IdpCertificate, PostedSamlResponse(Audience, InFiveMinutes)).IsValid(Audience, "http://other.example.com/ExternalAccounts/SingleSignOnSAML"));
        }

        [Fact]
        public void SamlResponse_WithoutNotOnOrAfterIsRefused()
        {
            // Without NotOnOrAfter, the bearer confirmation has no expiry and the response must be
            // refused.
            Assert.False(new SamlResponse(IdpCertificate, PostedSamlResponse(Audience, null)).IsValid(Audience, Endpoint));
        }
    }
}
