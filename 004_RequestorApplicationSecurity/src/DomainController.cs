using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Requestor.Application.Security
{
    public class DomainController
    {
        public string LDAPConnectionString
        {
            get { return _correctedConnectionString; }
            set
            {
                // The first pattern takes the scheme plus host up to the next slash, and the
                // second takes the scheme alone; without a scheme both matches are empty, so the
                // whole value becomes the container and the server is empty.
                var SchemaRegexExtract = new Regex("^LDAPS?:\\/\\/[^\\/]*\\/?", RegexOptions.IgnoreCase);
                var SchemaRegexExtractScheme = new Regex("^LDAPS?:\\/\\/", RegexOptions.IgnoreCase);
                var mExtract = SchemaRegexExtract.Match(value);
                var mExtractScheme = SchemaRegexExtractScheme.Match(value);
                var schemalessLdapConnectionString = mExtract.Value.Substring(mExtractScheme.Value.Length).TrimEnd('/');
                var cleanLdapConnectionString = value.Substring(mExtract.Value.Length).TrimEnd('/');
                var ssl = Ssl || mExtractScheme.Value.ToLower() == "LDAPS://".ToLower();
                // A port is appended only when the host carries no colon, so an explicit port such
                // as dc01:3269 is kept.
                if (ssl && !schemalessLdapConnectionString.Contains(":") &&
                    !schemalessLdapConnectionString.EndsWith(":636"))
                {
                    schemalessLdapConnectionString += ":636";
                }
                _correctedConnectionString = String.Format("LDAP://{0}/{1}", schemalessLdapConnectionString,
                    cleanLdapConnectionString);

                _server = schemalessLdapConnectionString;
                _container = cleanLdapConnectionString;
                Ssl = ssl;
            }
        }

        [XmlIgnore]
        public string Server { get { return _server; } }

        [XmlIgnore]
        public string Container { get { return _container; } }

        public bool Ssl;

        public string LDAPUserName = String.Empty;
        public string LDAPPassword = String.Empty;
        public string LDAPDomain = String.Empty;

        public int LDAPNumberOfAttemps = 2;

        [XmlIgnore]
        private string _correctedConnectionString = String.Empty;

        [XmlIgnore]
        private string _server;

        [XmlIgnore]
        private string _container;
    }
}
