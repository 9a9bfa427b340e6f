/*
 * Holds the portal, log-on page and new-user registration settings as one object that is persisted
 * to an XML file under App_Data with XmlSerializer. Load reads the file into the static
 * loadedConfig, first writing a default instance when the file does not exist. Save writes the
 * current instance back. Every public instance field, including the three nested config objects,
 * goes into the XML, while the static fields stay out of it. Code reading loadedConfig relies on
 * Load having run, since the field stays null until then.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Requestor.Domain.Model.Enumerations;
using Newtonsoft.Json;
using System.Web.Hosting;
using Requestor.Application.Core.Roles;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using System.Linq;

namespace Requestor.Application.Core.Config
{
    public class CustomPagesConfig
    {
        /// <summary>
        /// Shared by the whole process and replaced wholesale by each Load, so references taken
        /// earlier keep the old values.
        /// </summary>
        [XmlIgnore] public static CustomPagesConfig loadedConfig;
        [XmlIgnore] public static string configFileName = HostingEnvironment.MapPath("~/App_Data/CustomPagesConfig.xml");
        public PortalConfig Portal = new PortalConfig();
        public LogOnPageConfig LogOnPage = new LogOnPageConfig();
        public NewUserRegistrationConfig NewUserRegistration = new NewUserRegistrationConfig();
       
        public CustomPagesConfig()
        {
        }

        /// <summary>
        /// Serializes into memory first and only then opens the file with FileMode.Create, which
        /// truncates any existing content before the bytes are written. Returns true after the
        /// write; a failing write throws instead of returning false.
        /// </summary>
        public bool Save()
        {
            bool result = false;
            var serializer = new XmlSerializer(typeof(CustomPagesConfig));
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
            // A missing file is replaced by the defaults so the read below has something to open;
            // an exception from that Save propagates out of Load.
            if (!File.Exists(configFileName))
            {
                var newConfig = new CustomPagesConfig();
                newConfig.Save();
            }

            CustomPagesConfig result = null;
            var serializer = new XmlSerializer(typeof(CustomPagesConfig));

            // FileShare.None makes a concurrent open of the same file fail with an IOException
            // rather than interleave with this read.
            using (var fs = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (var reader = new StreamReader(fs))
                {
                    result = (CustomPagesConfig) serializer.Deserialize(reader);
                }
            }

            // Reached only after deserialization succeeds, so a malformed file throws and leaves
            // the previous loadedConfig in place.
            loadedConfig = result;
        }

        public class PortalConfig
        {
            public enum PortalViewTypeEnum
            {
                Large = 0,
                SmallInColumns = 1
            }

            public enum NewButtonBehaviourEnum
            {
                Standard = 0,
                Portal = 1,
                Hide = 2
            }

            public bool Converted;
            public string Title = "";
            public string Subtitle = "";
            public PortalViewTypeEnum PortalViewType;
            public string RightBoxCustomText;
            public NewButtonBehaviourEnum NewButtonBehaviour;
        }

        public class NewUserRegistrationConfig
        {
            public bool AllowRegisterOnLogOnPage;
            public bool NewUserCaptcha;
            public bool ApproveNewUser;
            public List<string> NotificationUsers = new List<string>();
            /// <summary>
            /// The initializer value survives whenever the XML has no element for this field, as in
            /// a freshly written default file.
            /// </summary>
            public RolesEnum RoleForNewUser = RolesEnum.SmartUser;
            public int? CustomerId;
            public List<int> InternalGroupIds = new List<int>();
        }

        public class LogOnPageConfig
        {
            public string CustomText;
            public bool HtmlEditor = true;
            public bool Captcha = true;
            public bool ShieldTheRequestor = true;
            public bool AllowNewTicketAnonymous;
            public bool RegisteredEmailsOnly;
            public bool AllowAttachments = true;
            public TicketTypeEnum NewTicketType = TicketTypeEnum.Incident;
            public int? NewTicketServiceId;
            public string NewTicketAnonymousCustomText;   
        }
    }
}
