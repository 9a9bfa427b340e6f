// Stand-in for Rebex.Mime.Headers (Rebex Secure Mail, paid, not served): the address and
// message-id headers of a mail message, taken from and given to MimeKit.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MimeKit;

namespace Rebex.Mime.Headers
{
    /// <summary>An e-mail address with its display name.</summary>
    public class MailAddress
    {
        public string Address { get; set; }
        public string DisplayName { get; set; }

        public MailAddress(string address)
            : this(address, "")
        {
        }

        public MailAddress(string address, string displayName)
        {
            Address = address;
            DisplayName = displayName ?? "";
        }

        internal MailboxAddress ToMailboxAddress()
        {
            return new MailboxAddress(DisplayName ?? "", Address);
        }

        public override string ToString()
        {
            return ToMailboxAddress().ToString();
        }
    }

    public class MailAddressCollection : Collection<MailAddress>
    {
        public void Add(string address)
        {
            Add(new MailAddress(address));
        }

        internal void AddRange(InternetAddressList list)
        {
            foreach (var mailbox in list.Mailboxes)
            {
                Add(new MailAddress(mailbox.Address, mailbox.Name));
            }
        }
    }

    /// <summary>The Message-ID header; Id is the id without the angle brackets.</summary>
    public class MessageId
    {
        public string Id { get; private set; }

        public MessageId(string id)
        {
            Id = id == null ? null : id.Trim().TrimStart('<').TrimEnd('>');
        }

        public override string ToString()
        {
            return "<" + Id + ">";
        }
    }
}
