using System.IO;
using System.Xml.Serialization;

namespace Requestor.Application.Core.Install
{
    /// <summary>
    /// The registration data of a new installation (App_Data/Registration.xml), read once by
    /// Install when the first administrator is created.
    /// </summary>
    public class Registration
    {
        public string Firstname;
        public string Lastname;
        public string Email;
        /// <summary>
        /// The three-letter country code; "CZE" selects Czech and the Central Europe time zone.
        /// </summary>
        public string Country;
        /// <summary>
        /// The host name's first label; Install appends the domain.
        /// </summary>
        public string SiteName;
        public string RequestorAccountUrl;

        public static Registration Load(string filename)
        {
            var serializer = new XmlSerializer(typeof(Registration));
            using (var fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (var reader = new StreamReader(fs))
                {
                    return (Registration)serializer.Deserialize(reader);
                }
            }
        }
    }
}
