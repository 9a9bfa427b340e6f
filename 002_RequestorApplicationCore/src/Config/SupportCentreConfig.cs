/*
 * Keeps the Support Centre on/off switch, the logo flag and the per-language appearance settings
 * in a static loadedConfig backed by an XML file in App_Data/SupportCentre. Load follows the same
 * pattern as the telephony settings: it writes a default file through Save if none exists, then
 * deserializes it and replaces loadedConfig. Save serializes to memory and overwrites the file
 * but, unlike FENROMEXConfig.Save, starts no scheduler.
 */
namespace Requestor.Application.Core.Config
{
    using Requestor.Domain.Model.Enumerations;
    using System;
    using System.IO;
    using System.Web.Hosting;
    using System.Xml.Serialization;

    public class SupportCentreConfig
    {
        [XmlIgnore]
        public static String configFileName = HostingEnvironment.MapPath("~/App_Data/SupportCentre/SupportCentreConfig.xml");
        [XmlIgnore]
        public static SupportCentreConfig loadedConfig;

        public Boolean CustomLogo;
        public Boolean Enabled;
        public SerializableDictionary<LanguageEnum, SupportCentreSettings> SupportCentreSettingsForLanguage = new SerializableDictionary<LanguageEnum, SupportCentreSettings>();

        /// <summary>
        /// A new config carries an English entry with default settings, so the first file written
        /// by Load has at least one language.
        /// </summary>
        public SupportCentreConfig()
        {
            SupportCentreSettingsForLanguage.Add(LanguageEnum.en, new SupportCentreSettings());
        }

        public Boolean Save()
        {
            Boolean saved = false;
            XmlSerializer xs = new XmlSerializer(typeof(SupportCentreConfig));

            using(MemoryStream stream = new MemoryStream())
            {
                // FileMode.Create does not create folders, so the subfolder must exist before the
                // file is opened.
                DirectoryInfo supportCentreDir = new DirectoryInfo(HostingEnvironment.MapPath("~/App_Data/SupportCentre"));
                if(!supportCentreDir.Exists)
                {
                    supportCentreDir.Create();
                }

                xs.Serialize(stream, this);
                using(FileStream fs = new FileStream(configFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    lock(fs)
                    using(BinaryWriter bw = new BinaryWriter(fs))
                    {
                        bw.Write(stream.ToArray());
                        saved = true;
                    }
                }
            }

            return saved;
        }

        public static void Load()
        {
            if(!File.Exists(configFileName))
            {
                SupportCentreConfig config = new SupportCentreConfig();
                config.Save();
            }

            SupportCentreConfig result = null;

            XmlSerializer xs = new XmlSerializer(typeof(SupportCentreConfig));
            using(FileStream fs = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using(StreamReader sr = new StreamReader(fs))
                {
                    result = (SupportCentreConfig)xs.Deserialize(sr);
                }
            }
            
            // Replaced only after a successful parse; if an exception is thrown, the previous
            // value stays.
            loadedConfig = result;
        }

        /// <summary>
        /// Appearance values for one language, stored as plain strings. Colours are hex codes
        /// written to XML as given, and these initializers are what new entries start with.
        /// </summary>
        public class SupportCentreSettings
        {
            public String Title = "Support Centre";

            // Header
            public String HeaderColor = "#0a080a";
            public String HeaderSecondColor = "#A9A9A9";

            // Main box
            public String MainBoxBorderTopColor = "#DCDCDC";
            public String MainBoxBorderBottomColor = "#DCDCDC";
            public String MainBoxColor = "#F7F8F9";

            // Menu box
            public String MenuBoxColor = "#FFFFFF";
            public String MenuBoxFontColor = "#0a080a";
        }
    }
}
