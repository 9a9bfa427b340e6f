// Stand-in for Rebex.Net (Rebex Secure Mail: Imap, Pop3, Smtp; paid, not served): the mail
// clients the program calls, handing the work on to MailKit's ImapClient, Pop3Client and
// SmtpClient. Takes and makes no licence key.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Security;
using System.Text;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Search;
using MailKit.Security;
using Rebex.Mail;
using Rebex.Security.Certificates;

namespace Rebex.Net
{
    /// <summary>How TLS is used: not at all, from the start (implicit) or after STARTTLS (explicit).</summary>
    public enum SslMode
    {
        None,
        Implicit,
        Explicit,
    }

    /// <summary>A TLS failure while connecting.</summary>
    public class TlsException : Exception
    {
        public TlsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Raised with the server's certificate; the handler calls Accept or Reject.
    /// </summary>
    public class SslCertificateValidationEventArgs : EventArgs
    {
        public string ServerName { get; private set; }
        public CertificateChain CertificateChain { get; private set; }
        internal bool Accepted { get; private set; }

        internal SslCertificateValidationEventArgs(string serverName, CertificateChain certificateChain)
        {
            ServerName = serverName;
            CertificateChain = certificateChain;
        }

        public void Accept()
        {
            Accepted = true;
        }

        public void Reject()
        {
            Accepted = false;
        }
    }

    /// <summary>
    /// What the IMAP, POP3 and SMTP clients share: connecting with a TLS mode, the certificate
    /// event, and disconnecting.
    /// </summary>
    public abstract class MailClientBase : IDisposable
    {
        private readonly MailService _service;
        private string _host;

        public event EventHandler<SslCertificateValidationEventArgs> ValidatingCertificate;

        /// <summary>Encoding of the commands and strings the client sends.</summary>
        public Encoding Encoding { get; set; }

        protected MailClientBase(MailService service)
        {
            _service = service;
            _service.ServerCertificateValidationCallback = OnServerCertificate;
        }

        private bool OnServerCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            var handler = ValidatingCertificate;
            if (handler == null)
                return sslPolicyErrors == SslPolicyErrors.None;
            var args = new SslCertificateValidationEventArgs(_host, new CertificateChain(certificate, chain, sslPolicyErrors, _host));
            handler(this, args);
            return args.Accepted;
        }

        /// <summary>Connects and returns the host and port connected to.</summary>
        public string Connect(string serverName, int serverPort, SslMode security)
        {
            _host = serverName;
            var options = security == SslMode.Implicit ? SecureSocketOptions.SslOnConnect
                : security == SslMode.Explicit ? SecureSocketOptions.StartTls
                : SecureSocketOptions.None;
            // Only TLS handshake and authentication failures are turned into TlsException; any
            // other connect failure passes on as the MailKit or socket exception, whereas Rebex
            // reports such failures as its own ImapException, Pop3Exception or SmtpException.
            try
            {
                _service.Connect(serverName, serverPort, options);
            }
            catch (SslHandshakeException e)
            {
                throw new TlsException(e.Message, e);
            }
            catch (System.Security.Authentication.AuthenticationException e)
            {
                throw new TlsException(e.Message, e);
            }
            return serverName + ":" + serverPort;
        }

        protected void Authenticate(string userName, string password)
        {
            _service.Authenticate(userName, password);
        }

        public void Disconnect()
        {
            if (_service.IsConnected)
                _service.Disconnect(true);
        }

        public void Dispose()
        {
            _service.Dispose();
        }
    }

    // ---------------------------------------------------------------- IMAP

    public enum ImapAuthentication
    {
        Auto,
    }

    [Flags]
    public enum ImapListFields
    {
        SequenceNumber = 0,
        UniqueId = 1,
        Envelope = 2,
    }

    public enum ImapFlagAction
    {
        Add,
        Remove,
        Replace,
    }

    /// <summary>
    /// Only Seen and Deleted exist here, and ToMessageFlags maps only these two, unlike Rebex,
    /// whose flags also include Answered, Flagged and Draft.
    /// </summary>
    [Flags]
    public enum ImapMessageFlags
    {
        None = 0,
        Seen = 1,
        Deleted = 2,
    }

    /// <summary>A search criterion for Imap.Search.</summary>
    public class ImapSearchParameter
    {
        internal SearchQuery Query { get; private set; }

        private ImapSearchParameter(SearchQuery query)
        {
            Query = query;
        }

        public static ImapSearchParameter Unread
        {
            get { return new ImapSearchParameter(SearchQuery.NotSeen); }
        }
    }

    /// <summary>A message in the selected folder: its sequence number and unique id.</summary>
    public class ImapMessageInfo
    {
        public int SequenceNumber { get; private set; }
        public string UniqueId { get; private set; }

        internal ImapMessageInfo(int sequenceNumber, string uniqueId)
        {
            SequenceNumber = sequenceNumber;
            UniqueId = uniqueId;
        }
    }

    public class ImapMessageCollection : Collection<ImapMessageInfo>
    {
    }

    /// <summary>IMAP client, through MailKit's ImapClient.</summary>
    public class Imap : MailClientBase
    {
        private readonly ImapClient _client;
        private IMailFolder _folder;

        public Imap()
            : this(new ImapClient())
        {
        }

        private Imap(ImapClient client)
            : base(client)
        {
            _client = client;
        }

        public void Login(string userName, string password, ImapAuthentication method)
        {
            Authenticate(userName, password);
        }

        public void SelectFolder(string folderName, bool readOnly)
        {
            _folder = string.Equals(folderName, "Inbox", StringComparison.OrdinalIgnoreCase) ? _client.Inbox : _client.GetFolder(folderName);
            _folder.Open(readOnly ? FolderAccess.ReadOnly : FolderAccess.ReadWrite);
        }

        /// <summary>
        /// The fields argument is ignored: only sequence numbers and unique ids are filled, whereas
        /// Rebex also fills envelope data such as subject and sender when Envelope is asked for.
        /// </summary>
        public ImapMessageCollection GetMessageList(ImapListFields fields)
        {
            return ToCollection(_folder.Fetch(0, -1, MessageSummaryItems.UniqueId));
        }

        /// <summary>The messages that meet every criterion.</summary>
        public ImapMessageCollection Search(ImapListFields fields, ImapSearchParameter[] criteria)
        {
            // As in GetMessageList, fields is ignored and no envelope data is fetched; the
            // criteria are joined with AND, so an empty array returns every message in the folder.
            SearchQuery query = SearchQuery.All;
            foreach (var criterion in criteria)
                query = query.And(criterion.Query);
            var uids = _folder.Search(query);
            if (uids.Count == 0)
                return new ImapMessageCollection();
            return ToCollection(_folder.Fetch(uids, MessageSummaryItems.UniqueId));
        }

        private static ImapMessageCollection ToCollection(System.Collections.Generic.IList<IMessageSummary> summaries)
        {
            var list = new ImapMessageCollection();
            foreach (var summary in summaries.OrderBy(s => s.Index))
                list.Add(new ImapMessageInfo(summary.Index + 1, summary.UniqueId.Id.ToString()));
            return list;
        }

        public MailMessage GetMailMessage(int sequenceNumber)
        {
            return MailMessage.FromMimeMessage(_folder.GetMessage(sequenceNumber - 1));
        }

        /// <summary>
        /// The keywords argument is ignored and only the Seen and Deleted flags are changed, unlike
        /// Rebex, which also applies the given keywords to the message.
        /// </summary>
        public void SetMessageFlags(string uniqueId, ImapFlagAction action, ImapMessageFlags flags, string[] keywords)
        {
            var uid = new UniqueId(uint.Parse(uniqueId));
            var messageFlags = ToMessageFlags(flags);
            if (action == ImapFlagAction.Add)
                _folder.AddFlags(uid, messageFlags, true);
            else if (action == ImapFlagAction.Remove)
                _folder.RemoveFlags(uid, messageFlags, true);
            else
                _folder.SetFlags(uid, messageFlags, true);
        }

        private static MessageFlags ToMessageFlags(ImapMessageFlags flags)
        {
            var result = MessageFlags.None;
            if ((flags & ImapMessageFlags.Seen) != 0)
                result |= MessageFlags.Seen;
            if ((flags & ImapMessageFlags.Deleted) != 0)
                result |= MessageFlags.Deleted;
            return result;
        }

        /// <summary>Marks the message deleted; Purge removes it.</summary>
        public void DeleteMessage(string uniqueId)
        {
            _folder.AddFlags(new UniqueId(uint.Parse(uniqueId)), MessageFlags.Deleted, true);
        }

        /// <summary>Removes the messages marked deleted from the selected folder.</summary>
        public void Purge()
        {
            _folder.Expunge();
        }
    }

    // ---------------------------------------------------------------- POP3

    public enum Pop3Authentication
    {
        Auto,
    }

    [Flags]
    public enum Pop3ListFields
    {
        SequenceNumber = 0,
        UniqueId = 1,
    }

    public class Pop3MessageInfo
    {
        public int SequenceNumber { get; private set; }
        public string UniqueId { get; private set; }

        internal Pop3MessageInfo(int sequenceNumber, string uniqueId)
        {
            SequenceNumber = sequenceNumber;
            UniqueId = uniqueId;
        }
    }

    public class Pop3MessageCollection : Collection<Pop3MessageInfo>
    {
    }

    /// <summary>POP3 client, through MailKit's Pop3Client.</summary>
    public class Pop3 : MailClientBase
    {
        private readonly Pop3Client _client;

        public Pop3()
            : this(new Pop3Client())
        {
        }

        private Pop3(Pop3Client client)
            : base(client)
        {
            _client = client;
        }

        public void Login(string userName, string password, Pop3Authentication method)
        {
            Authenticate(userName, password);
        }

        public Pop3MessageCollection GetMessageList(Pop3ListFields fields)
        {
            var list = new Pop3MessageCollection();
            var uids = (_client.Capabilities & Pop3Capabilities.UIDL) != 0 ? _client.GetMessageUids() : null;
            for (int i = 0; i < _client.Count; i++)
                list.Add(new Pop3MessageInfo(i + 1, uids != null ? uids[i] : null));
            return list;
        }

        public MailMessage GetMailMessage(int sequenceNumber)
        {
            return MailMessage.FromMimeMessage(_client.GetMessage(sequenceNumber - 1));
        }

        /// <summary>Marks the message deleted; the server removes it when the session ends.</summary>
        public void Delete(int sequenceNumber)
        {
            _client.DeleteMessage(sequenceNumber - 1);
        }
    }

    // ---------------------------------------------------------------- SMTP

    /// <summary>An SMTP failure; Status is the server's reply code, where there is one.</summary>
    public class SmtpException : Exception
    {
        public int? Status { get; private set; }

        public SmtpException(string message, int? status, Exception innerException)
            : base(message, innerException)
        {
            Status = status;
        }
    }

    /// <summary>SMTP client, through MailKit's SmtpClient.</summary>
    public class Smtp : MailClientBase
    {
        private readonly SmtpClient _client;

        public Smtp()
            : this(new SmtpClient())
        {
        }

        private Smtp(SmtpClient client)
            : base(client)
        {
            _client = client;
        }

        public void Login(string userName, string password)
        {
            Authenticate(userName, password);
        }

        public void Send(MailMessage message)
        {
            // Only SMTP command and protocol errors become SmtpException; a lost connection or a
            // failed login passes on as the MailKit or socket exception, unlike Rebex, which
            // reports these as SmtpException too.
            try
            {
                _client.Send(message.ToMimeMessage());
            }
            catch (SmtpCommandException e)
            {
                throw new SmtpException(e.Message, (int)e.StatusCode, e);
            }
            catch (SmtpProtocolException e)
            {
                throw new SmtpException(e.Message, null, e);
            }
        }
    }
}
