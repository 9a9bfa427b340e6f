namespace Requestor.Application.Core.Config
{
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// aplikacni konfigurace pro prihlaseni pres SSO
    /// </summary>
    public class TORLADORConfig
    {
        /// <summary>
        /// nacteny konfiguracni soubor
        /// </summary>
        [XmlIgnore] public static TORLADORConfig loadedConfig = new TORLADORConfig();
        /// <summary>
        /// konfiguracni soubor
        /// </summary>
        [XmlIgnore] public static string configFileName = System.Web.Hosting.HostingEnvironment.MapPath("~/App_Data/" + "TORLADORConfig.xml");
        /// <summary>
        /// aktivni nebo neaktivni 
        /// </summary>
        public bool Active;
        /// <summary>
        /// adresa serveru s SSO prihlasenim
        /// </summary>
        public string SSOUrl = "https://sso.example/saml/TransferService/index.php?TARGET=";
        /// <summary>
        /// parametr pro prechod na SSO prihlaseni
        /// </summary>
        public string TargetParameter = "http://localhost/Requestor";
        /// <summary>
        /// text pro tlacitko
        /// </summary>
        public string LogOnText = "SSO přihlášení";
        /// <summary>
        /// adresa JSON serveru pro ověřování poskytnutých údajů o uživateli ze SSO serveru
        /// </summary>
        public string JsonUrl = "https://sso.example/JSONserver/?AssertionArtifact=";

        /// <summary>
        /// konstruktor
        /// </summary>
        public TORLADORConfig()
        {
        }

        /// <summary>
        /// ulozi konfiguraci
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // The file is only written when Save is called; Load never creates it.
            bool result = false;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(TORLADORConfig));
            MemoryStream memoryStream = new MemoryStream();
            xmlSerializer.Serialize(memoryStream, this);
            try
            {
                using (FileStream fileStream = new FileStream(configFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // The lock object is local to this call, so exclusivity comes from
                    // FileShare.None alone.
                    lock (fileStream)
                    {
                        using (BinaryWriter writer = new BinaryWriter(fileStream))
                        {
                            // Write on a byte array writes the raw bytes with no length prefix, so
                            // the file holds exactly the serialized XML.
                            writer.Write(memoryStream.ToArray());
                            result = true;
                        }
                    }
                }
            }
            finally
            {
                memoryStream.Close();
            }

            return result;
        }

        /// <summary>
        /// nacte konfiguraci
        /// </summary>
        public static void Load()
        {
            // When the file is missing, loadedConfig keeps the instance built by the static
            // initializer, so the field defaults, with Active false, apply.
            if (System.IO.File.Exists(configFileName))
            {
                TORLADORConfig currentConfig = null;
                XmlSerializer currentXMLSerializer = new XmlSerializer(typeof(TORLADORConfig));

                using (FileStream currentFileStream = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    using (StreamReader reader = new StreamReader(currentFileStream))
                    {
                        currentConfig = (TORLADORConfig)currentXMLSerializer.Deserialize(reader);
                    }
                }

                // Assigned only after a full deserialization, so a malformed file throws here and
                // leaves the previous loadedConfig in place.
                loadedConfig = currentConfig;
            }
        }
    }
}
