// Stand-in for Rebex.Mail (Rebex Secure Mail, paid, not served): the mail message classes the
// program calls, kept in a MimeKit message. Takes and makes no licence key.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using MimeKit;
using Rebex.Mime.Headers;

namespace Rebex.Mail
{
    /// <summary>
    /// An e-mail message: addresses, subject, text and HTML bodies, attachments and the linked
    /// resources (inline images) the HTML body refers to by cid.
    /// </summary>
    public class MailMessage
    {
        public MailAddressCollection From { get; } = new MailAddressCollection();
        public MailAddressCollection To { get; } = new MailAddressCollection();
        public MailAddressCollection CC { get; } = new MailAddressCollection();
        public MailAddressCollection Bcc { get; } = new MailAddressCollection();
        public MailAddressCollection ReplyTo { get; } = new MailAddressCollection();
        public string Subject { get; set; } = "";
        public MessageId MessageId { get; set; }
        /// <summary>
        /// Date is a nullable DateTime, filled in UTC when read from MimeKit, so the sender's time
        /// zone offset is lost; Rebex types this property as MailDateTime, which keeps that offset.
        /// </summary>
        public DateTime? Date { get; set; }
        public string BodyText { get; set; } = "";
        public string BodyHtml { get; set; }
        public AttachmentCollection Attachments { get; } = new AttachmentCollection();
        public LinkedResourceCollection Resources { get; } = new LinkedResourceCollection();

        public bool HasBodyHtml
        {
            get { return !string.IsNullOrEmpty(BodyHtml); }
        }

        /// <summary>
        /// Builds the message from a parsed MIME message (as fetched by the IMAP, POP3 clients).
        /// </summary>
        public static MailMessage FromMimeMessage(MimeMessage mime)
        {
            var message = new MailMessage();
            message.From.AddRange(mime.From);
            message.To.AddRange(mime.To);
            message.CC.AddRange(mime.Cc);
            message.Bcc.AddRange(mime.Bcc);
            message.ReplyTo.AddRange(mime.ReplyTo);
            message.Subject = mime.Subject ?? "";
            message.MessageId = string.IsNullOrEmpty(mime.MessageId) ? null : new MessageId(mime.MessageId);
            message.Date = mime.Date == DateTimeOffset.MinValue ? (DateTime?)null : mime.Date.UtcDateTime;
            message.BodyText = mime.TextBody ?? "";
            message.BodyHtml = mime.HtmlBody;
            foreach (var entity in mime.Attachments)
            {
                message.Attachments.Add(new Attachment(entity));
            }
            foreach (var part in mime.BodyParts.OfType<MimePart>().Where(p => !p.IsAttachment && !string.IsNullOrEmpty(p.ContentId) && !(p is TextPart)))
            {
                message.Resources.Add(new LinkedResource(part));
            }
            return message;
        }

        /// <summary>
        /// Builds the MIME message that is sent: text and HTML bodies, the linked resources
        /// beside the HTML body and the attachments.
        /// </summary>
        public MimeMessage ToMimeMessage()
        {
            var mime = new MimeMessage();
            mime.From.AddRange(From.Select(a => a.ToMailboxAddress()));
            mime.To.AddRange(To.Select(a => a.ToMailboxAddress()));
            mime.Cc.AddRange(CC.Select(a => a.ToMailboxAddress()));
            mime.Bcc.AddRange(Bcc.Select(a => a.ToMailboxAddress()));
            mime.ReplyTo.AddRange(ReplyTo.Select(a => a.ToMailboxAddress()));
            mime.Subject = Subject ?? "";
            if (MessageId != null)
                mime.MessageId = MessageId.Id;
            if (Date.HasValue)
                mime.Date = new DateTimeOffset(Date.Value.ToUniversalTime());

            var builder = new BodyBuilder();
            builder.TextBody = BodyText;
            builder.HtmlBody = BodyHtml;
            foreach (var resource in Resources)
            {
                var part = builder.LinkedResources.Add(resource.FileName ?? resource.ContentId ?? "resource", resource.Data, ContentType.Parse(resource.MediaType));
                part.ContentId = resource.ContentId;
            }
            foreach (var attachment in Attachments)
            {
                builder.Attachments.Add(attachment.FileName ?? "attachment", attachment.ContentMessage.ToByteArray(), ContentType.Parse(attachment.MediaType));
            }
            mime.Body = builder.ToMessageBody();
            return mime;
        }

        /// <summary>The message in its MIME form, as it would be sent.</summary>
        public byte[] ToByteArray()
        {
            using (var ms = new MemoryStream())
            {
                ToMimeMessage().WriteTo(ms);
                return ms.ToArray();
            }
        }
    }

    /// <summary>
    /// The content of an attachment, as bytes.
    /// </summary>
    public class AttachmentContent
    {
        private readonly byte[] _data;

        public AttachmentContent(byte[] data)
        {
            _data = data ?? new byte[0];
        }

        public byte[] ToByteArray()
        {
            return _data;
        }
    }

    /// <summary>
    /// A file attached to a message.
    /// </summary>
    public class Attachment
    {
        public string FileName { get; set; }
        public string MediaType { get; set; }
        public AttachmentContent ContentMessage { get; private set; }

        public Attachment(Stream content, string fileName, string mediaType)
        {
            FileName = fileName;
            MediaType = string.IsNullOrEmpty(mediaType) ? "application/octet-stream" : mediaType;
            ContentMessage = new AttachmentContent(ReadAll(content));
        }

        internal Attachment(MimeEntity entity)
        {
            FileName = entity.ContentDisposition?.FileName ?? entity.ContentType.Name;
            MediaType = entity.ContentType.MimeType;
            using (var ms = new MemoryStream())
            {
                if (entity is MimePart part)
                    part.Content.DecodeTo(ms);
                else if (entity is MessagePart messagePart)
                    messagePart.Message.WriteTo(ms);
                else
                    entity.WriteTo(ms);
                ContentMessage = new AttachmentContent(ms.ToArray());
            }
        }

        public int GetContentLength()
        {
            return ContentMessage.ToByteArray().Length;
        }

        public Stream GetContentStream()
        {
            return new MemoryStream(ContentMessage.ToByteArray(), false);
        }

        internal static byte[] ReadAll(Stream stream)
        {
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }

    public class AttachmentCollection : Collection<Attachment>
    {
    }

    /// <summary>
    /// A resource (inline image) the HTML body refers to by its content id (cid:).
    /// </summary>
    public class LinkedResource
    {
        public string ContentId { get; set; }
        public string MediaType { get; set; }
        public string FileName { get; set; }
        internal byte[] Data { get; private set; }

        public LinkedResource(Stream content, string mediaType)
        {
            MediaType = string.IsNullOrEmpty(mediaType) ? "application/octet-stream" : mediaType;
            Data = Attachment.ReadAll(content);
        }

        public Stream GetContentStream()
        {
            return new MemoryStream(Data, false);
        }

        internal LinkedResource(MimePart part)
        {
            ContentId = part.ContentId;
            MediaType = part.ContentType.MimeType;
            FileName = part.FileName;
            using (var ms = new MemoryStream())
            {
                part.Content.DecodeTo(ms);
                Data = ms.ToArray();
            }
        }
    }

    public class LinkedResourceCollection : Collection<LinkedResource>
    {
    }
}
