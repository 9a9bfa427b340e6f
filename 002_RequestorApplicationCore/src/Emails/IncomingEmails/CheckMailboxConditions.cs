/*
 * Decides whether an incoming message on a service mailbox is ignored, and carries out the actions
 * of each rule that matches it. IgnoreEmail walks the mailbox's rules in the order the rule
 * service returns them. For each rule it turns the stored condition tree into one LINQ expression
 * through CreatePredicateFromTree, which calls PreparePredicate for every node and joins the
 * results with LinqKit's And and Or, then tests that expression against the single message. A
 * passing rule may mark the message ignored or ignored-and-rejected, reply to the sender, forward
 * it to a list of addresses, and it writes a log row. The return value and the rejectEmail out
 * parameter carry the combined decision back to the caller, and a passing rule flagged to stop
 * processing ends the walk.
 */
using LinqKit;
using Rebex.Mail;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using System.Text;
using System.Web;

namespace Requestor.Application.Core.Emails.IncomingEmails
{
    /// <summary>
    /// Keeps no per-call state; the only static field is the rule service, which every call shares
    /// whatever mailbox it is for.
    /// </summary>
    public static class CheckMailboxConditions
    {
        /// <summary>
        /// Resolved from the IoC container once, when the class is first initialized, and reused by
        /// every later call. Any exception thrown by Resolve surfaces as a
        /// TypeInitializationException on first use of the class.
        /// </summary>
        private static IEmailRuleService _emailRuleService = IoCWorker.Resolve<IEmailRuleService>();
        private delegate Expression<Func<MailMessage, bool>> AndOrOr(Expression<Func<MailMessage, bool>> exp1, Expression<Func<MailMessage, bool>> exp2);

        /// <summary>
        /// Returns true when at least one passing rule asked for the message to be ignored.
        /// rejectEmail is set by the last passing rule that had an ignore action. Example: rule 1
        /// passes with ActionIgnoreEmailAndReject and rule 2 passes with ActionIgnoreEmail, so the
        /// result is true and rejectEmail is false. Rules that pass without either ignore action
        /// leave both values as earlier rules set them.
        /// </summary>
        public static bool IgnoreEmail(int mailboxId, MailMessage email, out bool rejectEmail)
        {
            // Both outputs start false, so a message that no ignore rule matches is kept and not
            // rejected; the out parameter must also be assigned before any return.
            rejectEmail = false;
            bool ignoreEmail = false;

            // Order matters here: StopProcessingOtherRules cuts off every rule after the current
            // one, and a later ignore action overwrites the rejectEmail value of an earlier one.
            foreach (var rule in _emailRuleService.EmailRulesForMailbox(mailboxId))
            {
                var isPassed = false;
                if (rule.Conditions != null && rule.Conditions.Any())
                {
                    // Only root conditions, those with no parent id, are passed in. Their
                    // descendants are reached through each node's Children inside
                    // CreatePredicateFromTree, so passing the whole list would test nested
                    // conditions a second time at the top level.
                    var parentCondition = CreatePredicateFromTree(rule.Conditions.Where(w => !w.ParentEmailRuleConditionId.HasValue).ToList());

                    // The single message is wrapped in an in-memory IQueryable so the expression
                    // tree can be applied with Queryable.Any, which compiles it and runs it
                    // against this one item.
                    var mails = new List<MailMessage>() { email }.AsQueryable();

                    // The sequence has exactly one element, so Any gives the predicate's value for
                    // this message.
                    isPassed = mails.Any(parentCondition);
                }
                else
                {
                    // A rule without conditions matches every message, so its actions run on
                    // everything that reaches it.
                    isPassed = true;
                }

                if (isPassed)
                {
                    // One log row is built per passing rule; the action flags below are set on it
                    // before it is stored at the end of this block. MessageId is null when the
                    // message has no Message-ID. Sender and Recipient hold the From and To
                    // addresses joined with a comma and a space, or an empty string when the list
                    // is null. The subject goes through Truncate with 512, and the address lists
                    // with 256.
                    var log = new EmailRuleLog()
                    {
                        CreatedUtc = DateTime.UtcNow,
                        EmailRuleId = rule.Id,
                        MessageId = email.MessageId?.Id,
                        ServiceMailboxId = mailboxId,
                        Subject = email.Subject.Truncate(512),
                        Sender = email.From == null ? "" : string.Join(", ", email.From.Select(sl => sl.Address)).Truncate(256),
                        Recipient = email.To == null ? "" : string.Join(", ", email.To.Select(sl => sl.Address)).Truncate(256)
                    };

                    // The two ignore actions exclude each other here: when a rule has both flags
                    // set, ActionIgnoreEmail wins and the message is ignored without rejection.
                    if (rule.ActionIgnoreEmail)
                    {
                        log.ActionEmailIgnored = true;
                        ignoreEmail = true;
                        // Clearing rejectEmail lets a later plain-ignore rule undo a reject that
                        // an earlier rule set.
                        rejectEmail = false;
                    }
                    else if (rule.ActionIgnoreEmailAndReject)
                    {
                        log.ActionEmailIgnoredAndRejected = true;
                        ignoreEmail = true;
                        rejectEmail = true;
                    }

                    // Receives the reason text from each SendEmail call; when a rule both replies
                    // and forwards, the forward's value overwrites the reply's.
                    string logReason = "";

                    // Replying does not depend on the ignore actions, so a rule can ignore a
                    // message and still answer it.
                    if (rule.ActionReply)
                    {
                        // The reply goes out from the EmailFromAddress and friendly name of the
                        // loaded configuration, not from the original recipient.
                        var replyEmail = new Email();
                        replyEmail.FromAddress = RequestorConfig.loadedConfig.EmailFromAddress;
                        replyEmail.FromFriendlyName = RequestorConfig.loadedConfig.EmailFromFriendlyName;
                        // Every From entry of the original becomes a reply recipient and keeps its
                        // display name.
                        replyEmail.To = email.From.Select(sl => new EmailTo() { EmailAddress = sl.Address, FriendlyName = sl.DisplayName }).ToArray();
                        // The default subject prefixes the original with "Re: ", so "Invoice"
                        // becomes "Re: Invoice". It is replaced below when the rule has its own
                        // ReplySubject.
                        replyEmail.Subject = "Re: " + email.Subject;

                        // The original attachments are copied into the reply. StreamToBytes reads
                        // each one fully into memory, so all their bytes are held at once while
                        // the reply is built.
                        replyEmail.Attachments = email.Attachments.Select(sl => new Domain.Model.DataTypes.Attachment()
                        {
                            ContentLength = sl.GetContentLength(),
                            FileName = sl.FileName,
                            ContentType = sl.MediaType,
                            Data = StreamToBytes(sl.GetContentStream())
                        }).ToArray();

                        // An empty ReplySubject counts as unset, so the "Re: " subject stays.
                        if (!string.IsNullOrEmpty(rule.ReplySubject))
                        {
                            replyEmail.Subject = rule.ReplySubject;
                        }

                        // The reply takes the format of the original: HTML when the original had
                        // an HTML body, plain text otherwise.
                        replyEmail.Html = email.HasBodyHtml;

                        if (email.HasBodyHtml)
                        {
                            var sb = new StringBuilder();
                            sb.AppendLine(rule.ReplyText);
                            // ReplyText comes first and the original HTML follows inside a
                            // blockquote with a grey left border, the usual quoted-reply layout.
                            sb.AppendLine("<blockquote style=\"margin:0 0 0 .8ex;border-left:1px #ccc solid;padding-left:1ex\">" + email.BodyHtml + " </blockquote>");

                            replyEmail.Body = sb.ToString();
                        }
                        else
                        {
                            var sb = new StringBuilder();
                            // ReplyText goes through Html2Plain, so the rule's reply text is
                            // treated as HTML even when the reply itself is plain text.
                            sb.AppendLine(rule.ReplyText.Html2Plain());
                            // Splitting on both CRLF and LF handles either line ending, and
                            // StringSplitOptions.None keeps empty lines so that blank lines of the
                            // original still appear in the quote.
                            var sp = email.BodyText.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);

                            // Each original line gets a "> " prefix, and the lines are rejoined
                            // with CRLF. Example: "Hi\n\nThanks" becomes three lines, "> Hi", "> "
                            // and "> Thanks".
                            sb.AppendLine("> " + string.Join("\r\n> ", sp));

                            replyEmail.Body = sb.ToString();
                        }

                        log.ActionEmailRepliedToSender = true;

                        EmailCore.SendEmail(out logReason, replyEmail);
                    }

                    // Forwarding is independent of replying and of the ignore actions, so one rule
                    // may do all three.
                    if (rule.ActionForward)
                    {
                        var fwdEmail = new Email();
                        // Attachments are copied the same way as for the reply, each one read into
                        // a byte array.
                        fwdEmail.Attachments = email.Attachments.Select(sl => new Domain.Model.DataTypes.Attachment()
                        {
                            ContentLength = sl.GetContentLength(),
                            FileName = sl.FileName,
                            ContentType = sl.MediaType,
                            Data = StreamToBytes(sl.GetContentStream())
                        }).ToArray();
                        // The HTML body is used when it is not null, otherwise the plain text
                        // body; no forwarding header or quote is added around it.
                        fwdEmail.Body = email.BodyHtml ?? email.BodyText;
                        // The forward keeps the first original sender as its From address and
                        // display name, unlike the reply, which uses the configured address. First
                        // needs at least one From entry; with none it throws
                        // InvalidOperationException.
                        fwdEmail.FromAddress = email.From.First().Address;
                        fwdEmail.FromFriendlyName = email.From.First().DisplayName;
                        fwdEmail.Html = email.HasBodyHtml;
                        // The subject passes through unchanged, with no forwarding prefix.
                        fwdEmail.Subject = email.Subject;
                        // Each address in ForwardEmailList becomes a separate recipient with no
                        // display name.
                        fwdEmail.To = rule.ForwardEmailList.Select(sl => new EmailTo() { EmailAddress = sl }).ToArray();
                        // The log keeps the same list joined with a comma and a space; two
                        // addresses a and b are stored as "a, b".
                        log.ForwardedToEmails = string.Join(", ", rule.ForwardEmailList);
                        log.ActionEmailForwarded = true;

                        EmailCore.SendEmail(out logReason, fwdEmail);
                    }

                    // Stored after all the actions, so the row carries every flag this rule set.
                    // It is written even when the rule matched and had no action enabled.
                    _emailRuleService.InsertEmailRuleLog(log);
                }

                // Stopping needs both the flag and a match: a rule with StopProcessingOtherRules
                // set that does not match leaves the loop running. When it does match, its log row
                // has already been stored.
                if (rule.StopProcessingOtherRules && isPassed)
                {
                    break;
                }
            }

            // True if any passing rule reached before a stop set one of the ignore actions.
            return ignoreEmail;
        }

        /// <summary>
        /// Reads from the stream's current position to its end into a new byte array. The source
        /// stream is neither rewound nor disposed here.
        /// </summary>
        private static byte[] StreamToBytes(Stream str)
        {
            byte[] bytes;
            using (var memstream = new MemoryStream())
            {
                str.CopyTo(memstream);
                bytes = memstream.ToArray();
            }
            return bytes;
        }

        /// <summary>
        /// Builds one expression for a list of sibling conditions and folds them left to right,
        /// with no operator precedence. Each condition after the first is joined to everything
        /// before it by its own IsAND; the first condition's IsAND is not consulted. Example: A,
        /// then B with IsAND, then C with IsAND false gives (A AND B) OR C. An empty list yields
        /// null.
        /// </summary>
        private static Expression<Func<MailMessage, bool>> CreatePredicateFromTree(List<EmailRuleCondition> emailRuleConditions)
        {
            // Null marks that no sibling has been seen yet; the first condition replaces it
            // instead of being joined to it.
            Expression<Func<MailMessage, bool>> parentExp = null;

            foreach (var cond in emailRuleConditions)
            {
                // The node's own test comes first. Its children are attached to it before it joins
                // its siblings, so a node and its subtree act as one bracketed term.
                var exp = PreparePredicate(cond);

                if (cond.Children != null && cond.Children.Count > 0)
                {
                    // Recursion handles any depth; inside the call the children's own IsAND flags
                    // chain them to each other.
                    var childrenExp = CreatePredicateFromTree(cond.Children.ToList());

                    // The link between a node and its group of children uses the first child's
                    // IsAND, the same flag that the recursive call skips because that child starts
                    // the chain there. Example: node P with children Q (IsAND) and R (IsAND false)
                    // gives P AND (Q OR R).
                    if (cond.Children.First().IsAND)
                    {
                        // LinqKit's Expand replaces invocations of nested expressions with their
                        // bodies before the join, so the combined tree has no Invoke nodes left
                        // for the query provider to handle.
                        exp = exp.Expand().And(childrenExp.Expand());
                    }
                    else
                    {
                        exp = exp.Expand().Or(childrenExp.Expand());
                    }
                }

                // The first condition seeds the result as it is.
                if (parentExp == null)
                {
                    parentExp = exp;
                }
                else
                {
                    // Each later sibling is joined to the whole accumulated expression, not only
                    // to the sibling before it, so with A, B and C (IsAND) the C link applies to A
                    // OR B as a unit.
                    if (cond.IsAND)
                    {
                        parentExp = parentExp.Expand().And(exp.Expand());
                    }
                    else
                    {
                        parentExp = parentExp.Expand().Or(exp.Expand());
                    }
                }
            }

            return parentExp;
        }

        /// <summary>
        /// Builds the test for one condition. It ORs in one clause per value, so the condition
        /// passes if any value satisfies the operator; the negated operators (IsNot,
        /// DoesNotContain) AND their clauses, so they pass only if no value matches. With no values,
        /// or with an operator the field does not handle, the condition is false.
        /// </summary>
        private static Expression<Func<MailMessage, bool>> PreparePredicate(EmailRuleCondition condition)
        {
            // The first clause starts the chain, whether ORed or ANDed; with no clause the
            // default false applies. A true start would make every OR chain pass whatever the
            // values.
            var exp = PredicateBuilder.New<MailMessage>(false);

            // Each case reads one part of the message. A ConditionField with no case here leaves
            // exp at its false start.
            switch (condition.ConditionField)
            {
                case EmailRuleConditionFieldEnum.Subject:
                    // Each lambda captures the foreach variable of its own iteration, so every
                    // clause compares against its own value and not the last one in the list.
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            // Comparisons ignore case using the invariant culture, so a rule value
                            // "invoice" matches the subject "INVOICE".
                            exp = exp.Or(x => x.Subject.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            // The negated operators are ANDed per value. With values "A" and
                            // "B", "not equal" is true only if the subject equals neither.
                            exp = exp.And(x => !x.Subject.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Contains)
                        {
                            exp = exp.Or(x => x.Subject.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.DoesNotContain)
                        {
                            // Example: with values "spam" and "promo", the subject "Weekly Promo"
                            // fails because of the second value, while "Weekly news" passes.
                            exp = exp.And(x => !x.Subject.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.BeginsWith)
                        {
                            // BeginsWith and EndsWith are ORed like Is and Contains: the subject
                            // needs to start or end with only one of the listed values.
                            exp = exp.Or(x => x.Subject.StartsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.EndsWith)
                        {
                            exp = exp.Or(x => x.Subject.EndsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                    }
                    break;

                // PlainTextBody reads BodyText only, whatever HTML body the message also carries.
                case EmailRuleConditionFieldEnum.PlainTextBody:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            exp = exp.Or(x => x.BodyText.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => !x.BodyText.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Contains)
                        {
                            exp = exp.Or(x => x.BodyText.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.DoesNotContain)
                        {
                            exp = exp.And(x => !x.BodyText.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.BeginsWith)
                        {
                            exp = exp.Or(x => x.BodyText.StartsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.EndsWith)
                        {
                            exp = exp.Or(x => x.BodyText.EndsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                    }
                    break;

                // HtmlBody compares against the whole BodyHtml, markup included, so Is and
                // BeginsWith see the tags. A body starting with "<html>" does not begin with its
                // visible text.
                case EmailRuleConditionFieldEnum.HtmlBody:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            // HTML entities are decoded before comparing, so "&amp;" in the body
                            // matches "&" in a rule. Tags stay in the text being compared.
                            exp = exp.Or(x => HttpUtility.HtmlDecode(x.BodyHtml).Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase));

                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => !HttpUtility.HtmlDecode(x.BodyHtml).Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Contains)
                        {
                            exp = exp.Or(x => HttpUtility.HtmlDecode(x.BodyHtml).Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.DoesNotContain)
                        {
                            exp = exp.And(x => !HttpUtility.HtmlDecode(x.BodyHtml).Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.BeginsWith)
                        {
                            exp = exp.Or(x => HttpUtility.HtmlDecode(x.BodyHtml).StartsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.EndsWith)
                        {
                            exp = exp.Or(x => HttpUtility.HtmlDecode(x.BodyHtml).EndsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                    }

                    break;

                // Body picks one text per message: the decoded HTML when HasBodyHtml is true,
                // BodyText otherwise. A rule on this field therefore applies to either format
                // without listing both fields.
                case EmailRuleConditionFieldEnum.Body:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            exp = exp.Or(x => (x.HasBodyHtml ? HttpUtility.HtmlDecode(x.BodyHtml) : x.BodyText).Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase));

                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => !(x.HasBodyHtml ? HttpUtility.HtmlDecode(x.BodyHtml) : x.BodyText).Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Contains)
                        {
                            exp = exp.Or(x => (x.HasBodyHtml ? HttpUtility.HtmlDecode(x.BodyHtml) : x.BodyText).Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.DoesNotContain)
                        {
                            exp = exp.And(x => !(x.HasBodyHtml ? HttpUtility.HtmlDecode(x.BodyHtml) : x.BodyText).Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.BeginsWith)
                        {
                            exp = exp.Or(x => (x.HasBodyHtml ? HttpUtility.HtmlDecode(x.BodyHtml) : x.BodyText).StartsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.EndsWith)
                        {
                            exp = exp.Or(x => (x.HasBodyHtml ? HttpUtility.HtmlDecode(x.BodyHtml) : x.BodyText).EndsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase));
                        }
                    }
                    break;

                // Sender fields test every From entry. A positive operator passes if any sender
                // matches any value; a negated one passes only when no sender matches any value.
                // With an empty From list Any is false, so Is fails and IsNot passes.
                case EmailRuleConditionFieldEnum.SenderName:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            exp = exp.Or(x => x.From.Any(an => an.DisplayName.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => !x.From.Any(an => an.DisplayName.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Contains)
                        {
                            exp = exp.Or(x => x.From.Any(an => an.DisplayName.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.DoesNotContain)
                        {
                            exp = exp.And(x => !x.From.Any(an => an.DisplayName.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.BeginsWith)
                        {
                            exp = exp.Or(x => x.From.Any(an => an.DisplayName.StartsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.EndsWith)
                        {
                            exp = exp.Or(x => x.From.Any(an => an.DisplayName.EndsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                    }
                    break;

                // Same any-entry logic as SenderName, applied to each sender's address instead of
                // its display name.
                case EmailRuleConditionFieldEnum.SenderEmailAddress:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            exp = exp.Or(x => x.From.Any(an => an.Address.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => !x.From.Any(an => an.Address.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Contains)
                        {
                            exp = exp.Or(x => x.From.Any(an => an.Address.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.DoesNotContain)
                        {
                            exp = exp.And(x => !x.From.Any(an => an.Address.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.BeginsWith)
                        {
                            exp = exp.Or(x => x.From.Any(an => an.Address.StartsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.EndsWith)
                        {
                            exp = exp.Or(x => x.From.Any(an => an.Address.EndsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                    }
                    break;

                // The Bcc and CC cases inspect only addresses, never display names. A message with
                // no Bcc entries fails every positive operator here and passes every negated one.
                case EmailRuleConditionFieldEnum.BccRecipientEmail:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            exp = exp.Or(x => x.Bcc.Any(an => an.Address.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => !x.Bcc.Any(an => an.Address.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Contains)
                        {
                            exp = exp.Or(x => x.Bcc.Any(an => an.Address.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.DoesNotContain)
                        {
                            exp = exp.And(x => !x.Bcc.Any(an => an.Address.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.BeginsWith)
                        {
                            exp = exp.Or(x => x.Bcc.Any(an => an.Address.StartsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.EndsWith)
                        {
                            exp = exp.Or(x => x.Bcc.Any(an => an.Address.EndsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                    }
                    break;

                // Same rules as the Bcc case, applied to the CC list.
                case EmailRuleConditionFieldEnum.CcRecipientEmail:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            exp = exp.Or(x => x.CC.Any(an => an.Address.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => !x.CC.Any(an => an.Address.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Contains)
                        {
                            exp = exp.Or(x => x.CC.Any(an => an.Address.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.DoesNotContain)
                        {
                            exp = exp.And(x => !x.CC.Any(an => an.Address.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.BeginsWith)
                        {
                            exp = exp.Or(x => x.CC.Any(an => an.Address.StartsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.EndsWith)
                        {
                            exp = exp.Or(x => x.CC.Any(an => an.Address.EndsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                    }
                    break;

                // The recipient fields look only at the To list; addresses in CC or Bcc are
                // matched only through their own fields above.
                case EmailRuleConditionFieldEnum.RecipientName:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            exp = exp.Or(x => x.To.Any(an => an.DisplayName.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => !x.To.Any(an => an.DisplayName.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Contains)
                        {
                            exp = exp.Or(x => x.To.Any(an => an.DisplayName.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.DoesNotContain)
                        {
                            exp = exp.And(x => !x.To.Any(an => an.DisplayName.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.BeginsWith)
                        {
                            exp = exp.Or(x => x.To.Any(an => an.DisplayName.StartsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.EndsWith)
                        {
                            exp = exp.Or(x => x.To.Any(an => an.DisplayName.EndsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                    }
                    break;

                // Addresses in To are compared whole or in part; for example, EndsWith with a
                // domain value matches any To address in that domain.
                case EmailRuleConditionFieldEnum.RecipientEmailAddress:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            exp = exp.Or(x => x.To.Any(an => an.Address.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => !x.To.Any(an => an.Address.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Contains)
                        {
                            exp = exp.Or(x => x.To.Any(an => an.Address.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.DoesNotContain)
                        {
                            exp = exp.And(x => !x.To.Any(an => an.Address.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.BeginsWith)
                        {
                            exp = exp.Or(x => x.To.Any(an => an.Address.StartsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.EndsWith)
                        {
                            exp = exp.Or(x => x.To.Any(an => an.Address.EndsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                    }
                    break;

                // Attachment names use the same any-or-none logic, by FileName. A message without
                // attachments fails Is, Contains, BeginsWith and EndsWith and passes the negated
                // operators.
                case EmailRuleConditionFieldEnum.AttachmentNames:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            exp = exp.Or(x => x.Attachments.Any(an => an.FileName.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => !x.Attachments.Any(an => an.FileName.Equals(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Contains)
                        {
                            exp = exp.Or(x => x.Attachments.Any(an => an.FileName.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.DoesNotContain)
                        {
                            exp = exp.And(x => !x.Attachments.Any(an => an.FileName.Contains(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.BeginsWith)
                        {
                            exp = exp.Or(x => x.Attachments.Any(an => an.FileName.StartsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.EndsWith)
                        {
                            exp = exp.Or(x => x.Attachments.Any(an => an.FileName.EndsWith(value.ValueString, StringComparison.InvariantCultureIgnoreCase)));
                        }
                    }
                    break;

                // TotalAttachmentsSize adds up the length of each attachment's
                // ContentMessage.ToByteArray(). Example: lengths 300 and 700 sum to 1000, so
                // IsGreaterThan 800 passes and Is 1000 passes. With no attachments the sum is 0.
                case EmailRuleConditionFieldEnum.TotalAttachmentsSize:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            // The int sum is widened to long for the comparison with ValueLong.
                            // Each attachment is serialized again every time the clause runs, once
                            // per value in the list.
                            exp = exp.Or(x => x.Attachments.Sum(sm => sm.ContentMessage.ToByteArray().Length) == value.ValueLong);
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => x.Attachments.Sum(sm => sm.ContentMessage.ToByteArray().Length) != value.ValueLong);
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsGreaterThan)
                        {
                            exp = exp.Or(x => x.Attachments.Sum(sm => sm.ContentMessage.ToByteArray().Length) > value.ValueLong);
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsLessThan)
                        {
                            exp = exp.Or(x => x.Attachments.Sum(sm => sm.ContentMessage.ToByteArray().Length) < value.ValueLong);
                        }
                    }
                    break;

                // AttachmentSize uses All, so every attachment must meet the operator for a value
                // to match. Example: lengths 100 and 5000 with IsLessThan 1000 fail, because 5000
                // is not below it. With no attachments All is true, so every operator passes for
                // any value.
                case EmailRuleConditionFieldEnum.AttachmentSize:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            exp = exp.Or(x => x.Attachments.All(cn => cn.ContentMessage.ToByteArray().Length == value.ValueLong));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            // Each value adds its own All clause joined by And, so IsNot passes
                            // only when no attachment has any of the listed sizes.
                            exp = exp.And(x => x.Attachments.All(sm => sm.ContentMessage.ToByteArray().Length != value.ValueLong));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsGreaterThan)
                        {
                            // With several values the All clauses are ORed: lengths 200 and 300
                            // pass IsGreaterThan with values 250 and 100, because both lengths
                            // exceed 100.
                            exp = exp.Or(x => x.Attachments.All(sm => sm.ContentMessage.ToByteArray().Length > value.ValueLong));
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsLessThan)
                        {
                            exp = exp.Or(x => x.Attachments.All(sm => sm.ContentMessage.ToByteArray().Length < value.ValueLong));
                        }
                    }
                    break;

                // NumberOfAttachments compares the attachment count. Example: a message with three
                // attachments passes IsGreaterThan with values 1 and 5, since the clauses are ORed
                // and 3 is greater than 1.
                case EmailRuleConditionFieldEnum.NumberOfAttachments:
                    foreach (var value in condition.EmailRuleConditionValues)
                    {
                        if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.Is)
                        {
                            exp = exp.Or(x => x.Attachments.Count == value.ValueLong);
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsNot)
                        {
                            exp = exp.And(x => x.Attachments.Count != value.ValueLong);
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsGreaterThan)
                        {
                            exp = exp.Or(x => x.Attachments.Count > value.ValueLong);
                        }
                        else if (condition.ConditionOperator == EmailRuleConditionOperatorEnum.IsLessThan)
                        {
                            exp = exp.Or(x => x.Attachments.Count < value.ValueLong);
                        }
                    }
                    break;
            }

            // When no clause was added, the false start is returned. Inside
            // CreatePredicateFromTree that makes an AND link fail and leaves an OR link without
            // effect.
            return exp;
        }
    }
}
