/*
 * Covers License saving, loading and day counting. Licences are saved with a freshly generated RSA
 * key, and each load must then fail with a specific error text. The remaining-day properties are
 * checked against today's UTC date. Each test writes to a temporary file that it deletes in
 * finally.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using RequestorLicense;
using Xunit;

namespace Requestor.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void Load_RefusesLicenceSignedByAnotherKey()
        {
            string file = Path.GetTempFileName();
            try
            {
                var license = new License { LicenseId = Guid.NewGuid(), Customer = "Test", Variant = VariantsEnum.Enterprise, Operators = 5 };
                string foreignKey;
                // A new 1024-bit key pair is exported with its private part so that Save can sign.
                // The test expects Load to reject the result because the signature does not come
                // from the key Load accepts.
                using (var rsa = new RSACryptoServiceProvider(1024)) { foreignKey = rsa.ToXmlString(true); }
                string error;
                Assert.True(license.Save(file, foreignKey, out error), error);

                Assert.Null(License.Load(file, out error));
                Assert.Equal("Licence byla modifikována.", error);
            }
            finally { File.Delete(file); }
        }
            [Fact]
        public void LoadLicense_ThrowsForMissingOrForeignSignedFile()
        {
            string file = Path.GetTempFileName();
            string saved = License.licenseFileFullname;
            try
            {
                File.Delete(file);
                License.licenseFileFullname = file;
                // With no file at the path, LoadLicense throws a plain Exception. Assert.Throws
                // requires that exact type, and a subclass would fail the test.
                Assert.Equal("License File Not Found", Assert.Throws<Exception>(() => License.LoadLicense()).Message);

                var license = new License { LicenseId = Guid.NewGuid(), Customer = "Test", Variant = VariantsEnum.Trial };
                string foreignKey;
                using (var rsa = new RSACryptoServiceProvider(1024)) { foreignKey = rsa.ToXmlString(true); }
                string error;
                Assert.True(license.Save(file, foreignKey, out error), error);
                // LoadLicense reports the same error that Load gives for the file, prefixed with
                // "License: ".
                Assert.Equal("License: Licence byla modifikována.", Assert.Throws<Exception>(() => License.LoadLicense()).Message);
            }
            finally
            {
                // The static path is restored so that later code reading
                // License.licenseFileFullname sees the value it had before this test.
                License.licenseFileFullname = saved;
                File.Delete(file);
            }
        }

        [Fact]
        public void Load_RefusesUnsignedLicenceAndOneCarryingItsOwnKey()
        {
            string file = Path.GetTempFileName();
            try
            {
                var license = new License { LicenseId = Guid.NewGuid(), Customer = "Test", Variant = VariantsEnum.Trial };
                string foreignKey;
                using (var rsa = new RSACryptoServiceProvider(1024)) { foreignKey = rsa.ToXmlString(true); }
                string error;
                Assert.True(license.Save(file, foreignKey, out error), error);
                var document = new XmlDocument();
                document.Load(file);
                var signature = (XmlElement)document.GetElementsByTagName("Signature")[0];

                // An empty KeyInfo element added to the signature must produce the foreign-key
                // error rather than the modified-licence error, so that check decides the outcome
                // here.
                var keyInfo = document.CreateElement("KeyInfo", signature.NamespaceURI);
                signature.AppendChild(keyInfo);
                document.Save(file);
                Assert.Null(License.Load(file, out error));
                Assert.Equal("Licence obsahuje cizí klíč.", error);

                // With the Signature element gone, the same file must be refused as unsigned.
                signature.ParentNode.RemoveChild(signature);
                document.Save(file);
                Assert.Null(License.Load(file, out error));
                Assert.Equal("Licence neobsahuje podpis.", error);

                // This text is not well-formed XML. Only a non-null error is required, whatever
                // its wording.
                File.WriteAllText(file, "<License>");
                Assert.Null(License.Load(file, out error));
                Assert.NotNull(error);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void RemainingDays_CountWholeDaysFromTodayUtc()
        {
            DateTime today = DateTime.UtcNow.Date;
            // Working ends 3 days and 12 hours after today's midnight, which counts as 3 whole
            // days. Maintenance ended 2 days before today, which gives -2.
            var license = new License { ExpirationOfWorkingUTC = today.AddDays(3).AddHours(12), ExpirationOfUpdatingUTC = today.AddDays(-2) };
            Assert.Equal(3, license.RemainingDaysOfWorking);
            Assert.Equal(-2, license.RemainingDaysOfMaintenance);
            // Five hours into today still counts as 0 days. With no expiry date set, both counts
            // are null.
            Assert.Equal(0, new License { ExpirationOfWorkingUTC = today.AddHours(5) }.RemainingDaysOfWorking);
            Assert.Null(new License().RemainingDaysOfWorking);
            Assert.Null(new License().RemainingDaysOfMaintenance);
        }
    }
}
