/*
 * Holds one incoming mailbox's configuration: the connection data in ReceiveSettings, the server
 * type, and scheduling and status values. The mailbox readers take their host, login and TLS
 * choice from ReceiveSettings.
 */
namespace Requestor.Application.Core.Emails.IncomingEmails
{
    public class MailBoxSettings
    {
        public MailBoxSettingsBasic ReceiveSettings;
        public Domain.Model.Enumerations.EmailServerTypeEnum TypeMailBox;

        public int Id;

        //when reading emails, read only those which are spam-free
        public bool NoSpam;
        public int IntervalInMinutes;

        /// <summary>
        /// Both times start at DateTime.MinValue, and the constructor does not set them.
        /// </summary>
        public System.DateTime LastDatetimeUpdateBeginUTC = System.DateTime.MinValue;
        public System.DateTime LastDatetimeUpdateEndUTC = System.DateTime.MinValue;

        public bool Active;
        
        public MailBoxSettings(MailBoxSettingsBasic receiveSettings, Domain.Model.Enumerations.EmailServerTypeEnum typeMailbox, int id, bool noSpam, int intervalInMinutes, bool active)
        {
            this.Id = id;
            this.NoSpam = noSpam;
            this.ReceiveSettings = receiveSettings;
            this.TypeMailBox = typeMailbox;
            this.IntervalInMinutes = intervalInMinutes;
            this.Active = active;
        }
    }
}
