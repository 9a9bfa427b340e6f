/*
 * Holds one settings object for the application in a static field, persisted as XML under
 * App_Data. Load must run before loadedConfig is read. If no file exists, Load creates a default
 * one through Save, then deserializes the file and swaps the result into loadedConfig. Save writes
 * the current object over the file and then runs FENROMEXScheduler. Per-line UserHook entries go
 * through SerializableDictionary, and each hook keeps only an encrypted password in the XML.
 */
namespace Requestor.Application.Core.Config {
    using Requestor.Application.Core.Schedulers;
    using Requestor.Application.Core.Utils;
    using System;
    using System.IO;
    using System.Web.Hosting;
    using System.Xml.Serialization;

    /// <summary>
    /// Telephony integration settings, kept in a static copy read from App_Data/FENROMEXConfig.xml.
    /// </summary>
    public class FENROMEXConfig {
        [XmlIgnore]
        public static String configFileName = HostingEnvironment.MapPath("~/App_Data/FENROMEXConfig.xml");
        [XmlIgnore]
        public static FENROMEXConfig loadedConfig;

        /// <summary>
        /// These field initializers (Allow false, EnableDownloadRecords true, CallUserTicketsNum 5,
        /// the rest false or null) are what a freshly created file contains.
        /// </summary>
        public Boolean Allow;
        public MELBELIA_API API;
        public MELBELIA_WebHook WebHook;
        public SerializableDictionary<String, UserHook> LineHooks = new SerializableDictionary<String, UserHook>();
        public Boolean EnableDownloadRecords = true;
        public Boolean CallUserClosedTickets;
        public Int32 CallUserTicketsNum = 5;
        public Int32? CallNewTicketPreselectedServiceId;
        public Boolean CalNewTicketCopyNote;

        public FENROMEXConfig() { }

        /// <summary>
        /// Serializing into memory before opening the file means a serializer error leaves the old
        /// file untouched; FileMode.Create then truncates and replaces it. The result is true once
        /// the bytes are written, and errors surface as exceptions rather than as false.
        /// </summary>
        public Boolean Save() {
            Boolean saved = false;
            XmlSerializer xs = new XmlSerializer(typeof(FENROMEXConfig));

            using (MemoryStream stream = new MemoryStream()) {
                xs.Serialize(stream, this);
                using (FileStream fs = new FileStream(configFileName, FileMode.Create, FileAccess.Write, FileShare.None)) {
                    lock (fs)
                    using (BinaryWriter bw = new BinaryWriter(fs)) {
                        bw.Write(stream.ToArray());
                        saved = true;
                    }
                }
            }

            // Runs after every save, including the one Load makes when the file is missing.
            FENROMEXScheduler.Run();

            return saved;
        }

        public static void Load() {
            if (!File.Exists(configFileName)) {
                FENROMEXConfig config = new FENROMEXConfig();
                config.Save();
            }

            FENROMEXConfig result = null;

            XmlSerializer xs = new XmlSerializer(typeof(FENROMEXConfig));
            using (FileStream fs = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None)) {
                using (StreamReader sr = new StreamReader(fs)) {
                    result = (FENROMEXConfig)xs.Deserialize(sr);
                }
            }

            // Assigned only after a complete read, so a failed parse leaves the previous
            // loadedConfig in place.
            loadedConfig = result;
        }

        public class MELBELIA_API {
            public String URI;
            public String Key;
            public String Secret;
        }

        public class MELBELIA_WebHook {
            public String Name;
            public String Password;
        }

        public class UserHook {
            public String UserProviderKey;
            public String AgentId;
            private String _encryptedPassword;
            public String EncryptedPassword {
                get {
                    return _encryptedPassword;
                }
                set {
                    _encryptedPassword = value;
                }
            }
            /// <summary>
            /// Not serialized: the XML holds only EncryptedPassword, and this property encrypts on
            /// set and decrypts on get, passing null or empty through unchanged in both directions.
            /// </summary>
            [XmlIgnore()]
            public String Password {
                get {
                    if (!String.IsNullOrEmpty(_encryptedPassword)) {
                        return EncryptionUtils.Decrypt(_encryptedPassword);
                    } else {
                        return _encryptedPassword;
                    }
                }
                set {
                    _encryptedPassword = String.IsNullOrEmpty(value) ? value : EncryptionUtils.Encrypt(value);
                }
            }
        }
    }
}
