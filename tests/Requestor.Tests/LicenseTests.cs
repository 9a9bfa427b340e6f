using System;
using System.IO;
using System.Security.Cryptography;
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
                using (var rsa = new RSACryptoServiceProvider(1024)) { foreignKey = rsa.ToXmlString(true); }
                string error;
                Assert.True(license.Save(file, foreignKey, out error), error);

                Assert.Null(License.Load(file, out error));
                Assert.Equal("Licence byla modifikována.", error);
            }
            finally { File.Delete(file); }
        }
    }
}
