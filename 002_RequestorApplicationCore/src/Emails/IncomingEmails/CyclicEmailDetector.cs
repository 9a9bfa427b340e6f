/*
 * Flags an incoming email as cyclic when the same sender sent mail with identical subject, body
 * and attachment list within the past hour under a different message ID. A shared set of stamps,
 * guarded by one lock, records each checked email, and stamps older than an hour are pruned on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

#nullable disable

namespace Requestor.Application.Core.Emails.IncomingEmails
{
    internal static class CyclicEmailDetector
    {
        internal static TimeSpan MinimalRepeatTime = TimeSpan.FromHours(1);

        private static object CyclicTestLock = new object();
        private static HashSet<Stamp> _stamps = new HashSet<Stamp>();

        private class Stamp
        {
            public string EmailAddress;
            public string HashCode;
            public DateTime WhenUtc;
            public string MessageId;
        }

        internal static bool TestIsEmailIsCyclicThreadSafe(Rebex.Mail.MailMessage email)
        {
            if (email.From.Count == 0)
                return false;
            var emailAddress = email.From[0].Address;
            var body = email.HasBodyHtml ? email.BodyHtml : email.BodyText;
            // Each attachment becomes a name(length) entry and these are joined by semicolons, so
            // a changed attachment size alters the hash.
            var attachments = email.Attachments != null ? string.Join(";", email.Attachments.Select(x => x.FileName + "(" + x.GetContentLength() + ")").ToList()) : string.Empty;
            var messageId = email.MessageId?.Id;
            var sha1 = System.Security.Cryptography.SHA512.Create();
            string hashCode = Encoding.UTF8.GetString(sha1.ComputeHash(Encoding.UTF8.GetBytes(emailAddress + email.Subject + body + attachments)));
            lock (CyclicTestLock)
            {
                _stamps.RemoveWhere(x => x.WhenUtc < DateTime.UtcNow.AddHours(-1));
                // Only the first stamp matching sender and hash is compared by message ID below.
                var stamp = _stamps.FirstOrDefault(x => x.EmailAddress == emailAddress && x.HashCode == hashCode);
                if (stamp != null && stamp.MessageId == messageId) //ซ้ำเพราะส่งมาหลาย mailbox
                    return false;
                _stamps.Add(new Stamp
                {
                    EmailAddress = emailAddress,
                    HashCode = hashCode,
                    WhenUtc = DateTime.UtcNow,
                    MessageId = messageId
                });
                // Each call that reaches here adds a fresh stamp, so repeats keep the one-hour
                // window open. The result is true when an earlier matching stamp had a different
                // message ID.
                return stamp != null;
            }
        }
    }
}
