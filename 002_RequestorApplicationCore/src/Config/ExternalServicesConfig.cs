/*
 * Keeps the connection settings for two external services, SalesForce and Galsabex, and persists
 * them as XML in App_Data, including the token, key, secret and password fields. Load creates a
 * default file when none exists, deserializes it and publishes the result in the static
 * loadedConfig. Save overwrites the file with the current instance. Both follow the
 * serialize-to-memory-then-write pattern of the other config classes.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Web.Hosting;


namespace Requestor.Application.Core.Config
{
    public class ExternalServicesConfig
    {
        [XmlIgnore] public static ExternalServicesConfig loadedConfig;
        [XmlIgnore] public static string configFileName = HostingEnvironment.MapPath("~/App_Data/ExternalServicesConfig.xml");

        /// <summary>
        /// The field initializers are the values a newly created file receives, and XmlSerializer
        /// keeps them for any element missing from an existing file.
        /// </summary>
        public class SalesForceSettings
        {
            public bool Active;
            public string AuthorizationEndpointUrl = "https://login.salesforce.com/services/oauth2/authorize";
            public string CallbackUrl = "https://localhost/Requestor/Applications/CallbackSalesForce";
            public string AccessToken = "";
            public string ApiVersion = "";
            public string InstanceUrl = "";
            public string RefreshToken = "";
            public string Key = "";
            public string Secret = "";
            public List<string> SelectedContactColumns = new List<string>();
            public List<string> SelectedAccountColumns = new List<string>();
            public List<string> SelectedLeadColumns = new List<string>();
        }

        public class GalsabexSettings
        {
            public bool Allow;
            public string Url;
            public string UserName;
            public string Password;
        }

        public SalesForceSettings SalesForce = new SalesForceSettings();
        public GalsabexSettings Galsabex = new GalsabexSettings();
        public ExternalServicesConfig()
        {
        }

        /// <summary>
        /// Writes the whole instance, nested settings included; FileMode.Create truncates the file
        /// before the serialized bytes go in, and a write failure throws rather than returning
        /// false.
        /// </summary>
        public bool Save()
        {
            bool result = false;
            XmlSerializer serializer = new XmlSerializer(typeof(ExternalServicesConfig));
            MemoryStream ms = new MemoryStream();
            serializer.Serialize(ms, this);
            try
            {
                using (FileStream fs = new FileStream(configFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    lock (fs)
                    {
                        using (BinaryWriter writer = new BinaryWriter(fs))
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
            // On first run the defaults are written so the read below can open the file.
            if (!File.Exists(configFileName))
            {
                ExternalServicesConfig newConfig = new ExternalServicesConfig();
                newConfig.Save();
            }

            ExternalServicesConfig result = null;
            XmlSerializer serializer = new XmlSerializer(typeof(ExternalServicesConfig));

            // FileShare.None means a simultaneous Save or Load on this file gets an IOException
            // instead of sharing it.
            using (FileStream fs = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (StreamReader reader = new StreamReader(fs))
                {
                    result = (ExternalServicesConfig)serializer.Deserialize(reader);
                }
            }

            // Only reached after a successful deserialize, so an unreadable file leaves the
            // previous settings active.
            loadedConfig = result;
        }
    }
}
