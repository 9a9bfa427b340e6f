// Stand-in for Rebex.Net.Ews (Rebex EWS, paid, not served): Exchange Web Services has no served
// client, so this is a plain stand-in that lets the code run. It keeps the connection data it is
// given and holds no messages: listing and searching a folder give an empty list.
using System;
using System.Collections.ObjectModel;
using Rebex.Mail;

namespace Rebex.Net
{
    public enum EwsAuthentication
    {
        Auto,
    }

    /// <summary>A folder of the mailbox (the Inbox).</summary>
    public class EwsFolderId
    {
        public string Name { get; private set; }

        private EwsFolderId(string name)
        {
            Name = name;
        }

        public static EwsFolderId Inbox
        {
            get { return new EwsFolderId("inbox"); }
        }
    }

    /// <summary>The id of an item (message) in the mailbox.</summary>
    public class EwsItemId
    {
        public string Value { get; private set; }

        public EwsItemId(string value)
        {
            Value = value;
        }

        public static explicit operator string(EwsItemId id)
        {
            return id == null ? null : id.Value;
        }
    }

    /// <summary>A search criterion for Ews.Search.</summary>
    public class EwsSearchParameter
    {
        public string Field { get; private set; }
        public object Value { get; private set; }

        private EwsSearchParameter(string field, object value)
        {
            Field = field;
            Value = value;
        }

        public static EwsSearchParameter IsRead(bool value)
        {
            return new EwsSearchParameter("IsRead", value);
        }
    }

    public class EwsMessageInfo
    {
        public EwsItemId Id { get; private set; }

        public EwsMessageInfo(EwsItemId id)
        {
            Id = id;
        }
    }

    public class EwsMessageCollection : Collection<EwsMessageInfo>
    {
    }

    /// <summary>The item properties UpdateItem changes.</summary>
    public class EwsMessageMetadata
    {
        public bool? IsRead { get; set; }
    }

    /// <summary>
    /// Exchange Web Services client stand-in: connects and logs in nowhere, and the mailbox it
    /// shows is empty.
    /// </summary>
    public class Ews : IDisposable
    {
        private string _host;
        private SslMode _security;
        private string _userName;

        public event EventHandler<SslCertificateValidationEventArgs> ValidatingCertificate;

        public void Connect(string serverName, SslMode security)
        {
            _host = serverName;
            _security = security;
        }

        public void Login(string userName, string password, EwsAuthentication method)
        {
            _userName = userName;
        }

        public EwsMessageCollection GetMessageList(EwsFolderId folder)
        {
            return new EwsMessageCollection();
        }

        public EwsMessageCollection Search(EwsFolderId folder, EwsSearchParameter[] criteria)
        {
            return new EwsMessageCollection();
        }

        public MailMessage GetMailMessage(EwsItemId id)
        {
            throw new InvalidOperationException("No message " + (string)id + " in the mailbox of " + _userName + " at " + _host + ".");
        }

        public void UpdateItem(EwsItemId id, EwsMessageMetadata metadata)
        {
            throw new InvalidOperationException("No message " + (string)id + " in the mailbox of " + _userName + " at " + _host + ".");
        }

        public void DeleteItem(EwsItemId id)
        {
            throw new InvalidOperationException("No message " + (string)id + " in the mailbox of " + _userName + " at " + _host + ".");
        }

        public void Disconnect()
        {
            _host = null;
            _userName = null;
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
