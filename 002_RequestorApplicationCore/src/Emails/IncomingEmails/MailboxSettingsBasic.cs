/*
 * Holds the connection data for one mail server account and can copy itself. The IMAP and POP3
 * readers use Host, Port and SSL; the EWS reader uses only Host and takes the TLS choice from its
 * scheme.
 */
using System;

namespace Requestor.Application.Core.Emails.IncomingEmails
{
    public class MailBoxSettingsBasic : ICloneable
    {
        public string Host;
        public string Login;
        public string Password;
        public int Port;
        public bool SSL;

        /// <summary>
        /// Off by default. When on, the IMAP and EWS readers mark messages read or unread instead
        /// of deleting them; the POP3 reader ignores it.
        /// </summary>
        public bool LeaveEmailsOnServer;

        public MailBoxSettingsBasic(string host, string login, string password, int port, bool ssl, bool leaveEmailsOnServer = false)
        {
            this.Host = host;
            this.Login = login;
            this.Password = password;
            this.Port = port;
            this.SSL = ssl;
            this.LeaveEmailsOnServer = leaveEmailsOnServer;
        }

        /// <summary>
        /// The copy shares no mutable state with the original, since every field is a string or a
        /// value type.
        /// </summary>
        public object Clone()
        {
            return new MailBoxSettingsBasic(this.Host, this.Login, this.Password, this.Port, this.SSL, this.LeaveEmailsOnServer);
        }
    }
}
