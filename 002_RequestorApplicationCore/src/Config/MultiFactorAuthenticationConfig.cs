/*
 * Persists a single switch for TOTP authenticator sign-in to an XML file in App_Data. Load creates
 * the file with the switch off when it is missing, then deserializes it into the static
 * loadedConfig. Save writes the current instance back, replacing the whole file.
 */
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Web.Hosting;

namespace Requestor.Application.Core.Config
{
    public class MultiFactorAuthenticationConfig
    {
        [XmlIgnore] public static MultiFactorAuthenticationConfig loadedConfig;
        [XmlIgnore] public static string configFileName = HostingEnvironment.MapPath("~/App_Data/MultiFactorAuthenticationConfig.xml");
        /// <summary>
        /// False by default, so a newly created file starts with the authenticator switched off.
        /// </summary>
        public bool TOTPAuthenticatorTurnOn;
      

        public MultiFactorAuthenticationConfig()
        {
        }

        /// <summary>
        /// Serialization happens in memory before the file is opened, so the file is truncated only
        /// once there is content to write; a write failure throws rather than returning false.
        /// </summary>
        public bool Save()
        {
            bool result = false;
            var serializer = new XmlSerializer(typeof(MultiFactorAuthenticationConfig));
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
            if (!File.Exists(configFileName))
            {
                var newConfig = new MultiFactorAuthenticationConfig();
                newConfig.Save();
            }

            MultiFactorAuthenticationConfig result = null;
            var serializer = new XmlSerializer(typeof(MultiFactorAuthenticationConfig));

            // Opened without sharing, so a concurrent Save on the same path fails with an
            // IOException while this read is in progress.
            using (var fs = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (var reader = new StreamReader(fs))
                {
                    result = (MultiFactorAuthenticationConfig)serializer.Deserialize(reader);
                }
            }

            // Replaced only after a successful read, leaving the earlier value in place when the
            // file cannot be parsed.
            loadedConfig = result;
        }
    }
}
