/*
 * Holds the JWT and SAML single sign-on settings and persists them as XML in App_Data through the
 * same Load/Save pattern as the other config classes, with the static loadedConfig as the shared
 * instance. It also generates values for the JWT shared secret and the SAML identificator. It
 * builds the full endpoint addresses by prefixing fixed relative paths with the base URL from
 * RequestorConfig.loadedConfig.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Requestor.Domain.Model.Enumerations;
using Newtonsoft.Json;
using System.Web.Hosting;


namespace Requestor.Application.Core.Config
{
    public class SingleSignOnConfig
    {
        [XmlIgnore] public static SingleSignOnConfig loadedConfig;
        [XmlIgnore] public static string configFileName = HostingEnvironment.MapPath("~/App_Data/SingleSignOnConfig.xml");

        /// <summary>
        /// Static and XmlIgnore, so the paths are fixed in code and never come from the file; the
        /// bracketed query part is appended as literal text.
        /// </summary>
        [XmlIgnore] public static string JWTendPoint= "/ExternalAccounts/SingleSignOnJWT?token=[&returnUrl=]";
        [XmlIgnore] public static string SAMLendPoint = "/ExternalAccounts/SingleSignOnSAML";

        public bool JWTTurnOn;
        public string JWTRemoteLoginURL;
        public string JWTBearerURL;
        public string JWTSharedSecret;
        public string JWTLoginButtonText;
        public IdentificationDataEnum JWTIdentificationData;

        public JWTSignatureVerificationEnum JWTSignatureVerification;
        public bool SAMLTurnOn;
        public string SAMLRemoteLoginURL;
        public string SAMLRemoteLogoutURL;
        public string SAMLCertificate;
        public IdentificationDataEnum SAMLIdentificationData;
        public string SAMLIdentificator;
        public string SAMLLoginButtonText;

        public SingleSignOnConfig()
        {
        }

        /// <summary>
        /// Truncates and rewrites the file with every public instance field, the shared secret and
        /// certificate text included.
        /// </summary>
        public bool Save()
        {
            bool result = false;
            var serializer = new XmlSerializer(typeof(SingleSignOnConfig));
            var ms = new MemoryStream();
            serializer.Serialize(ms, this);
            try
            {
                using (var fs = new FileStream(configFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    lock (fs)
                    {
                        using (var writer = new BinaryWriter(fs))
                        {
                            writer.Write(ms.ToArray());
                        }
                    }
                }

                result = true;
            }
            finally
            {
                ms.Close();
            }

            return result;
        }

        public static void Load()
        {
            // Without a file, the defaults (both sign-on methods off, strings null) are written
            // first so the read below can succeed.
            if (!File.Exists(configFileName))
            {
                var newConfig = new SingleSignOnConfig();
                newConfig.Save();
            }

            SingleSignOnConfig result = null;
            var serializer = new XmlSerializer(typeof(SingleSignOnConfig));

            using (var fs = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (var reader = new StreamReader(fs))
                {
                    result = (SingleSignOnConfig) serializer.Deserialize(reader);
                }
            }

            // Set only after deserialization succeeds; a malformed file throws and keeps the
            // earlier settings.
            loadedConfig = result;
        }

        /// <summary>
        /// Produces 32 characters from a 36-character alphabet of uppercase letters and digits,
        /// drawing four random bytes per character from the cryptographic generator.
        /// </summary>
        public string GenerateJWTSharedSecret()
        {
            var alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            var size = 32;
            var bytes = new byte[size * 4];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            // Each character reads a 32-bit unsigned value at offset i*4 and takes it modulo 36; a
            // value of 100 gives 100 % 36 = 28, which is '2', since indexes 26 to 35 hold the
            // digits 0 to 9.
            var result = new string(Enumerable.Range(0, size)
                .Select(i => alphabet[(int)(BitConverter.ToUInt32(bytes, i * 4) % (uint)alphabet.Length)])
                .ToArray());
            return result;
        }

        public string GenerateSAMLIdentificator()
        {
            // Builds 8 characters, each picked from the 52 upper- and lowercase letters by a fresh
            // Random instance.
            var r = new System.Random();
            var size = 8;
            var chars = Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz", size);
            var result = new string(chars.Select(s => s[r.Next(s.Length)]).ToArray());
            return result;
        }

        public string GetJWTEndPoint()
        {
           // Needs RequestorConfig to be loaded; BaseUrl is concatenated as-is, with no separator
           // added or removed.
           return RequestorConfig.loadedConfig.BaseUrl + JWTendPoint;
        }

        public string GetSAMLEndPoint()
        {
            return RequestorConfig.loadedConfig.BaseUrl + SAMLendPoint;
        }
    }
}
