/*
 * Turns a list of ticket conditions, each with nested children, into one LINQ predicate over
 * Ticket, and supplies the option lists an editor uses to build those conditions.
 * CreatePredicateFromTree walks the list and its Index-sorted children. It asks PreparePredicate
 * for one clause per condition and folds the clauses left to right with AND or OR.
 * PreparePredicate lets PrepareFunctionForRuleAndSetOperator pick a combinator and seed, then adds
 * one sub-clause per condition value. The public select-list methods feed the editor with fields,
 * values, input kinds and operators, using services resolved through IoCWorker when called.
 */
using Newtonsoft.Json;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using System.Web.Mvc;
using LinqKit;
using MailAddressTypeEnum = Requestor.Domain.Model.Enumerations.EmailAddressRecipientTypeEnum;

namespace Requestor.Application.Core.Tickets
{
    /// <summary>
    /// Keeps no fields: methods work from their arguments, RequestorConfig.loadedConfig and
    /// services resolved through IoCWorker at the moment of the call, so every result reflects the
    /// database at that time.
    /// </summary>
    public static class TicketConditionStuff
    {
        /// <summary>
        /// Folds sibling conditions strictly left to right, with no AND-before-OR precedence. For
        /// p0, p1 (IsAND false) and p2 (IsAND true) the result is ((p0 || p1) &amp;&amp; p2). The
        /// top-level list is used in the order the caller passes; only child lists are sorted here.
        /// Each condition's IsAND says how it joins what came before it, so the first condition's
        /// flag has no effect at this level.
        /// </summary>
        public static Expression<Func<Ticket, bool>> CreatePredicateFromTree(List<TicketCondition> ticketConditions)
        {
            // Seeded with true, so an empty list yields a predicate that accepts every ticket.
            // Because i == 0 always joins with And, the first clause passes through unchanged,
            // since true && p0 equals p0.
            ExpressionStarter<Ticket> predicate = PredicateBuilder.New<Ticket>(true);

            for (int i = 0; i < ticketConditions.Count; i++)
            {
                var ticketCondition = ticketConditions[i];
                // Builds the clause for this condition's own field, operator and values before any
                // children are attached, so the children wrap around it rather than replace it.
                var singlePredicate = PreparePredicate(ticketCondition);

                // A condition with children acts as a bracket. Its own clause is joined with the
                // whole folded subtree, so children bind tighter than any later sibling at this
                // level.
                if (ticketCondition.Children != null && ticketCondition.Children.Any())
                {
                    // Sorting by Index fixes the fold order no matter how the collection was
                    // loaded. The same sorted list is read by First() below, so the join uses the
                    // child with the lowest Index.
                    var children = ticketCondition.Children.OrderBy(x => x.Index).ToList();
                    // Recursion handles any depth. Inside the recursive call the first child is
                    // forced onto And by the i == 0 test, so that child's IsAND matters only here,
                    // as the join between the parent's clause and the subtree.
                    var expressionChildren = CreatePredicateFromTree(children);

                    //if the first one is joined with and, join it to the single expression, otherwise, join to or
                    if (children.First().IsAND)
                        singlePredicate = singlePredicate.And(expressionChildren.Expand());
                    else
                        singlePredicate = singlePredicate.Or(expressionChildren.Expand());
                }

                // Example: conditions [A, B (IsAND false), C (IsAND true)] give ((A || B) && C).
                // Expand inlines invocation nodes that LinqKit's combinators may create, so Entity
                // Framework can translate the combined tree.
                if (i == 0 || ticketCondition.IsAND)
                    predicate = predicate.And(singlePredicate.Expand());
                else
                    predicate = predicate.Or(singlePredicate.Expand());
            }

            // Returned through the starter's implicit conversion to an expression, ready to pass
            // to Where on an IQueryable of Ticket.
            return predicate;
        }

        #region Determine predicate
        /// <summary>
        /// Builds one condition's clause by folding a sub-clause per entry of TicketConditionValues
        /// with the combinator chosen for its operator. Example, Customer with values 3 and 5: Is
        /// gives false || CustomerId == 3 || CustomerId == 5, and IsNot gives true &amp;&amp;
        /// CustomerId != 3 &amp;&amp; CustomerId != 5. With no values the seed comes back
        /// unchanged, so Is then matches nothing and IsNot matches everything. A field and operator
        /// pair with no branch below also adds nothing and leaves the seed.
        /// </summary>
        private static Expression<Func<Ticket, bool>> PreparePredicate(TicketCondition condition)
        {
            // These defaults apply to the operators PrepareFunctionForRuleAndSetOperator leaves
            // alone: Contains, DoesNotContain, BeginsWith, EndsWith and IsGreaterThan. Several
            // values are then ORed onto a false seed, so one matching value is enough.
            AndOrOr andOrOr = LinqKit.PredicateBuilder.Or<Ticket>;
            Expression<Func<Ticket, bool>> function = x => false;
            // Has to run before the loop. It may switch the combinator to And and the seed to
            // true, and every andOrOr call below folds onto whatever seed is set here.
            PrepareFunctionForRuleAndSetOperator(condition, ref andOrOr, ref function);

            // Each lambda below captures this iteration's value. From C# 5 on, a foreach variable
            // is fresh per iteration, so every clause keeps its own value rather than all of them
            // seeing the last one.
            foreach (var value in condition.TicketConditionValues)
            {
                // The field switch sits inside the value loop, so any field-specific work, such as
                // the repository query for DepartmentIndirectParent, repeats once per value.
                switch (condition.ConditionField)
                {
                    // Compares CreatedUTC with ValueDateTime as stored, with no time-zone
                    // conversion. Both bounds are strict, so a ticket created at exactly the
                    // chosen instant matches neither IsBefore nor IsAfter.
                    case TicketConditionFieldEnum.Created:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.IsBefore)
                        {
                            function = andOrOr(function, x => x.CreatedUTC < value.ValueDateTime.Value);
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsAfter)
                        {
                            function = andOrOr(function, x => x.CreatedUTC > value.ValueDateTime.Value);
                        }
                        break;
                    // EMPTY_VALUE stands for having no customer and becomes a null test. Otherwise
                    // ValueInt holds the customer id. A value with neither throws
                    // NotImplementedException while the predicate is built, before any query runs.
                    case TicketConditionFieldEnum.Customer:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            if (value.ValueSpecialValue == TicketConditionSpecialValueEnum.EMPTY_VALUE)
                            {
                                function = andOrOr(function, x => x.CustomerId == null);
                            }
                            else
                            {
                                if (value.ValueInt != null)
                                {
                                    function = andOrOr(function, x => x.CustomerId == value.ValueInt);
                                }
                                else
                                {
                                    throw new NotImplementedException();
                                }
                            }
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            // With IsNot's AND fold, values EMPTY_VALUE and 3 give CustomerId !=
                            // null && CustomerId != 3, that is, tickets that have some customer
                            // other than 3.
                            if (value.ValueSpecialValue == TicketConditionSpecialValueEnum.EMPTY_VALUE)
                            {
                                function = andOrOr(function, x => x.CustomerId != null);
                            }
                            else
                            {
                                if (value.ValueInt != null)
                                {
                                    function = andOrOr(function, x => x.CustomerId != value.ValueInt);
                                }
                                else
                                {
                                    throw new NotImplementedException();
                                }
                            }
                        }
                        break;
                    // Sender clauses only look at email-sourced tickets whose first user message
                    // (FirstMessage set) has a non-null DeliveredEmailFrom. These guards come
                    // first in every clause, so IsNot and DoesNotContain also fail for tickets
                    // from other sources instead of matching them.
                    case TicketConditionFieldEnum.SenderEmail:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            // Both sides are lowercased, so the comparison ignores case. An
                            // expression lambda cannot declare locals, so the first-message lookup
                            // is written out again at each use within the clause.
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom != null &&
                                x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom.ToLower() == value.ValueString.ToLower());
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            // IsNot keeps the same guards. A ticket whose first message has no
                            // sender address therefore matches neither Is nor IsNot.
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom != null &&
                                x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom.ToLower() != value.ValueString.ToLower());
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.Contains)
                        {
                            // Contains, StartsWith and EndsWith on lowercased strings become LIKE
                            // patterns under Entity Framework. Example: value 'Desk' lowercases to
                            // 'desk' and Contains matches a sender stored as 'ServiceDesk'.
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom != null &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom.ToLower().Contains(value.ValueString.ToLower())));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.DoesNotContain)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom != null &&
                                !(x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom.ToLower().Contains(value.ValueString.ToLower())));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.BeginsWith)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom != null &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom.ToLower().StartsWith(value.ValueString.ToLower())));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.EndsWith)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom != null &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFrom.ToLower().EndsWith(value.ValueString.ToLower())));
                        }
                        break;
                    // Same guards and the same six operators as the sender address, applied here
                    // to DeliveredEmailFromFriendlyName of the first user message, which must be
                    // non-null to take part.
                    case TicketConditionFieldEnum.SenderName:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName != null &&
                                x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName.ToLower() == value.ValueString.ToLower());
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName != null &&
                                x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName.ToLower() != value.ValueString.ToLower());
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.Contains)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName != null &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName.ToLower().Contains(value.ValueString.ToLower())));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.DoesNotContain)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName != null &&
                                !(x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName.ToLower().Contains(value.ValueString.ToLower())));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.BeginsWith)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName != null &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName.ToLower().StartsWith(value.ValueString.ToLower())));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.EndsWith)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) && x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName != null &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmailFromFriendlyName.ToLower().EndsWith(value.ValueString.ToLower())));
                        }
                        break;
                    // Recipients are the first user message's DeliveredEmails of type To or Cc;
                    // entries of any other type are ignored. Is, Contains, BeginsWith and EndsWith
                    // need any one such address to match. IsNot and DoesNotContain negate the
                    // whole Any, so they need every address to fail the test. Entries with a null
                    // EmailAddress are skipped by the inner guard.
                    case TicketConditionFieldEnum.RecipientEmail:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.EmailAddress != null && wh.EmailAddress.ToLower() == value.ValueString.ToLower()));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            // Example: recipients a and b, value b. Is matches because one address
                            // equals b, while IsNot fails because the negated Any still finds b
                            // among the recipients.
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                !(x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.EmailAddress != null && wh.EmailAddress.ToLower() == value.ValueString.ToLower())));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.Contains)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.EmailAddress != null && wh.EmailAddress.ToLower().Contains(value.ValueString.ToLower()))));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.DoesNotContain)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                !(x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.EmailAddress != null && wh.EmailAddress.ToLower().Contains(value.ValueString.ToLower()))));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.BeginsWith)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.EmailAddress != null && wh.EmailAddress.ToLower().StartsWith(value.ValueString.ToLower()))));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.EndsWith)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.EmailAddress != null && wh.EmailAddress.ToLower().EndsWith(value.ValueString.ToLower()))));
                        }
                        break;
                    // Mirrors the recipient address branch on FriendlyName of the To and Cc
                    // entries, skipping entries that carry no name, with the same any-versus-none
                    // split between positive and negated operators.
                    case TicketConditionFieldEnum.RecipientName:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.FriendlyName != null && wh.FriendlyName.ToLower() == value.ValueString.ToLower()));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                !(x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.FriendlyName != null && wh.FriendlyName.ToLower() == value.ValueString.ToLower())));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.Contains)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.FriendlyName != null && wh.FriendlyName.ToLower().Contains(value.ValueString.ToLower()))));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.DoesNotContain)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                !(x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.FriendlyName != null && wh.FriendlyName.ToLower().Contains(value.ValueString.ToLower()))));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.BeginsWith)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.FriendlyName != null && wh.FriendlyName.ToLower().StartsWith(value.ValueString.ToLower()))));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.EndsWith)
                        {
                            function = andOrOr(function, x => x.TicketSource == TicketSourceEnum.Email && x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                (x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).DeliveredEmails.Where(y => y.Type == MailAddressTypeEnum.To || y.Type == MailAddressTypeEnum.Cc).Any(wh => wh.FriendlyName != null && wh.FriendlyName.ToLower().EndsWith(value.ValueString.ToLower()))));
                        }
                        break;
                    case TicketConditionFieldEnum.MailboxEmail:
                        // Matches the ticket's ServiceMailboxId against the mailbox id in
                        // ValueInt, using plain equality or inequality with no lowercasing or
                        // special-value handling.
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.ServiceMailboxId == value.ValueInt);
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.ServiceMailboxId != value.ValueInt);
                        }
                        break;
                    case TicketConditionFieldEnum.PortalCategory:
                        // Portal category and portal item conditions compare the ticket's foreign
                        // key with the id in ValueInt; the portal picked in the editor only scopes
                        // which ids GetConditionValuesForSelect offers.
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.PortalCategoryId == value.ValueInt);
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.PortalCategoryId != value.ValueInt);
                        }
                        break;
                    case TicketConditionFieldEnum.PortalItem:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.PortalItemId == value.ValueInt);
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.PortalItemId != value.ValueInt);
                        }
                        break;
                    // condition.PriorityId picks which priority of the ticket's TicketPriorities
                    // is checked. For a SimplePriority the ticket's PriorityValueId is compared
                    // directly. For a PriorityMatrix the value comes from the matrix record whose
                    // urgency and impact equal the ticket's. A ticket with no entry for that
                    // priority matches neither Is nor IsNot.
                    case TicketConditionFieldEnum.Priority:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            // Example for a matrix priority: a ticket with urgency U2 and impact
                            // I1 finds the record (U2, I1); Is with value 7 matches when that
                            // record's PriorityValueId is 7.
                            function = andOrOr(function, x => x.TicketPriorities.Any(y => y.PriorityId == condition.PriorityId && ((y.Priority.PriorityType == PriorityTypeEnum.SimplePriority && y.PriorityValueId == value.ValueInt) || (y.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix && y.Priority.PriorityMatrixRecords.Any(z => z.PriorityValueId == value.ValueInt && z.PriorityUrgencyId == y.PriorityUrgencyId && z.PriorityImpactId == y.PriorityImpactId)))));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.TicketPriorities.Any(y => y.PriorityId == condition.PriorityId && ((y.Priority.PriorityType == PriorityTypeEnum.SimplePriority && y.PriorityValueId != value.ValueInt) || (y.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix && y.Priority.PriorityMatrixRecords.Any(z => z.PriorityValueId != value.ValueInt && z.PriorityUrgencyId == y.PriorityUrgencyId && z.PriorityImpactId == y.PriorityImpactId)))));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsLessThan)
                        {
                            // Order comes from the Index of priority values, not their ids, and
                            // the selected value must belong to this priority or the clause is
                            // false. Example: Low 0, Medium 1, High 2 with Medium selected; a
                            // simple-priority ticket at Low matches IsLessThan because 0 < 1. A
                            // simple priority with no value set, or a matrix with no record for
                            // the ticket's urgency and impact, never matches.
                            function = andOrOr(function, x => x.TicketPriorities.Any(y => y.PriorityId == condition.PriorityId && y.Priority.PriorityValues.Any(z => z.Id == value.ValueInt) &&
                                (((y.Priority.PriorityType == PriorityTypeEnum.SimplePriority && y.PriorityValue != null && y.PriorityValue.Index < y.Priority.PriorityValues.FirstOrDefault(z => z.Id == value.ValueInt).Index) ||
                                (y.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix && y.Priority.PriorityMatrixRecords.Any(z => z.PriorityUrgencyId == y.PriorityUrgencyId && z.PriorityImpactId == y.PriorityImpactId) && y.Priority.PriorityMatrixRecords.FirstOrDefault(z => z.PriorityUrgencyId == y.PriorityUrgencyId && z.PriorityImpactId == y.PriorityImpactId).PriorityValue.Index < y.Priority.PriorityValues.FirstOrDefault(z => z.Id == value.ValueInt).Index)))));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsGreaterThan)
                        {
                            // Mirror of IsLessThan with >, so in the example above a ticket at
                            // High matches. IsGreaterThan is not in
                            // PrepareFunctionForRuleAndSetOperator's list, so several values are
                            // ORed onto false.
                            function = andOrOr(function, x => x.TicketPriorities.Any(y => y.PriorityId == condition.PriorityId && y.Priority.PriorityValues.Any(z => z.Id == value.ValueInt) &&
                                (((y.Priority.PriorityType == PriorityTypeEnum.SimplePriority && y.PriorityValue != null && y.PriorityValue.Index > y.Priority.PriorityValues.FirstOrDefault(z => z.Id == value.ValueInt).Index) ||
                                (y.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix && y.Priority.PriorityMatrixRecords.Any(z => z.PriorityUrgencyId == y.PriorityUrgencyId && z.PriorityImpactId == y.PriorityImpactId) && y.Priority.PriorityMatrixRecords.FirstOrDefault(z => z.PriorityUrgencyId == y.PriorityUrgencyId && z.PriorityImpactId == y.PriorityImpactId).PriorityValue.Index > y.Priority.PriorityValues.FirstOrDefault(z => z.Id == value.ValueInt).Index)))));
                        }
                        break;
                    // Compares the Body of the first user message, lowercased on both sides.
                    // Unlike the sender fields it applies to any ticket source, but a ticket
                    // without a first user message fails every operator, IsNot and DoesNotContain
                    // included.
                    case TicketConditionFieldEnum.TicketFirstMessage:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).Body.ToLower() == value.ValueString.ToLower());
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).Body.ToLower() != value.ValueString.ToLower());
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.Contains)
                        {
                            function = andOrOr(function, x => x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).Body.ToLower().Contains(value.ValueString.ToLower()));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.DoesNotContain)
                        {
                            function = andOrOr(function, x => x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                !x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).Body.ToLower().Contains(value.ValueString.ToLower()));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.BeginsWith)
                        {
                            function = andOrOr(function, x => x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).Body.ToLower().StartsWith(value.ValueString.ToLower()));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.EndsWith)
                        {
                            function = andOrOr(function, x => x.TicketMessages.OfType<TicketUserMessage>().Any(fr => fr.FirstMessage) &&
                                x.TicketMessages.OfType<TicketUserMessage>().FirstOrDefault(fr => fr.FirstMessage).Body.ToLower().EndsWith(value.ValueString.ToLower()));
                        }
                        break;
                    // Subject comparisons lowercase both sides and apply to tickets of any source;
                    // each operator maps to equality, inequality or a LIKE-style string test.
                    case TicketConditionFieldEnum.TicketSubject:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.Subject.ToLower() == value.ValueString.ToLower());
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.Subject.ToLower() != value.ValueString.ToLower());
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.Contains)
                        {
                            function = andOrOr(function, x => x.Subject.ToLower().Contains(value.ValueString.ToLower()));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.DoesNotContain)
                        {
                            function = andOrOr(function, x => !x.Subject.ToLower().Contains(value.ValueString.ToLower()));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.BeginsWith)
                        {
                            function = andOrOr(function, x => x.Subject.ToLower().StartsWith(value.ValueString.ToLower()));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.EndsWith)
                        {
                            function = andOrOr(function, x => x.Subject.ToLower().EndsWith(value.ValueString.ToLower()));
                        }
                        break;
                    case TicketConditionFieldEnum.Solver:
                        // Solver and Submitter compare the stored user key with ValueString as is,
                        // without lowercasing, using only Is and IsNot.
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.SolverKey == value.ValueString);
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.SolverKey != value.ValueString);
                        }
                        break;
                    case TicketConditionFieldEnum.Submitter:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.SubmitterKey == value.ValueString);
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.SubmitterKey != value.ValueString);
                        }
                        break;
                    case TicketConditionFieldEnum.Source:
                        // The cast from the nullable ValueInt to the enum happens once per value
                        // outside the expression, so a null ValueInt throws
                        // InvalidOperationException here; the enum then enters the clause as a
                        // captured constant.
                        TicketSourceEnum ticketSource = (TicketSourceEnum)value.ValueInt;
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.TicketSource == ticketSource);
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.TicketSource != ticketSource);
                        }
                        break;
                    case TicketConditionFieldEnum.TicketType:
                        // Same pattern as Source: ValueInt holds the numeric enum value and is
                        // cast before the clause is built.
                        TicketTypeEnum ticketType = (TicketTypeEnum)value.ValueInt;
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.TicketType == ticketType);
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.TicketType != ticketType);
                        }
                        break;
                    case TicketConditionFieldEnum.TicketService:
                        // Like Customer: EMPTY_VALUE means no service and becomes a ServiceId null
                        // test, ValueInt otherwise holds a service id, and a value with neither
                        // throws while building.
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            if (value.ValueSpecialValue == TicketConditionSpecialValueEnum.EMPTY_VALUE)
                            {
                                function = andOrOr(function, x => x.ServiceId == null);
                            }
                            else
                            {
                                if (value.ValueInt != null)
                                {
                                    function = andOrOr(function, x => x.ServiceId == value.ValueInt);
                                }
                                else
                                {
                                    throw new NotImplementedException();
                                }
                            }
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            if (value.ValueSpecialValue == TicketConditionSpecialValueEnum.EMPTY_VALUE)
                            {
                                function = andOrOr(function, x => x.ServiceId != null);
                            }
                            else
                            {
                                if (value.ValueInt != null)
                                {
                                    function = andOrOr(function, x => x.ServiceId != value.ValueInt);
                                }
                                else
                                {
                                    throw new NotImplementedException();
                                }
                            }
                        }
                        break;
                    case TicketConditionFieldEnum.CustomFormField:
                        // Only drop-down custom form fields are handled; any other field type
                        // throws NotImplementedException when the predicate is built.
                        // condition.CustomFormField has to be loaded, because its Type is read
                        // here.
                        if (condition.CustomFormField.Type == CustomFieldTypeEnum.DropDown)
                        {
                            if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                            {
                                // Collects the selected item ids from the ticket's data rows for
                                // condition.CustomFormFieldId and checks them for the chosen item.
                                // IsNot negates this, so a ticket with no data for the field
                                // satisfies IsNot.
                                function = andOrOr(function, x => x.CustomFormFieldsData.Where(y => y.CustomFormFieldId == (int)condition.CustomFormFieldId).Select(y => y.SelectedCustomFormFieldItemId).Contains(value.ValueInt));
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                            {
                                function = andOrOr(function, x => !x.CustomFormFieldsData.Where(y => y.CustomFormFieldId == (int)condition.CustomFormFieldId).Select(y => y.SelectedCustomFormFieldItemId).Contains(value.ValueInt));
                            }
                        }
                        else
                        {
                            throw new NotImplementedException();
                        }

                        break;
                    case TicketConditionFieldEnum.SubmitterCustomerField:
                        // Reaches the field data of each customer linked to the submitter through
                        // CustomerUsers. A ticket with no submitter, or a submitter with no
                        // customer, fails every operator here. Field types other than DropDown and
                        // Textbox add no clause and leave the seed.
                        if (condition.CustomerField.CustomFieldType == CustomFieldTypeEnum.DropDown)
                        {
                            if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                            {
                                // Matches when any linked customer has a data row for
                                // condition.CustomerFieldId holding the chosen item id from
                                // ValueInt.
                                function = andOrOr(function, x => x.Submitter != null && x.Submitter.CustomerUsers.Any() && x.Submitter.CustomerUsers.SelectMany(cu => cu.Customer.CustomerFieldData).Any(wh => wh.CustomerFieldId == condition.CustomerFieldId && wh.CustomerFieldItemId == value.ValueInt));
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                            {
                                function = andOrOr(function, x => x.Submitter != null && x.Submitter.CustomerUsers.Any() && x.Submitter.CustomerUsers.SelectMany(cu => cu.Customer.CustomerFieldData).Any(wh => wh.CustomerFieldId == condition.CustomerFieldId && wh.CustomerFieldItemId != value.ValueInt));
                            }
                        }
                        else if (condition.CustomerField.CustomFieldType == CustomFieldTypeEnum.Textbox)
                        {
                            if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                            {
                                // Text variants compare TextBoxValue with ValueString after
                                // lowercasing both. Every operator, IsNot and DoesNotContain
                                // included, is tested per data row inside Any, so one qualifying
                                // row of one linked customer is enough.
                                function = andOrOr(function, x => x.Submitter != null && x.Submitter.CustomerUsers.Any() && x.Submitter.CustomerUsers.SelectMany(cu => cu.Customer.CustomerFieldData).Any(wh => wh.CustomerFieldId == condition.CustomerFieldId && wh.TextBoxValue.ToLower() == value.ValueString.ToLower()));
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                            {
                                function = andOrOr(function, x => x.Submitter != null && x.Submitter.CustomerUsers.Any() && x.Submitter.CustomerUsers.SelectMany(cu => cu.Customer.CustomerFieldData).Any(wh => wh.CustomerFieldId == condition.CustomerFieldId && wh.TextBoxValue.ToLower() != value.ValueString.ToLower()));
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.Contains)
                            {
                                function = andOrOr(function, x => x.Submitter != null && x.Submitter.CustomerUsers.Any() && x.Submitter.CustomerUsers.SelectMany(cu => cu.Customer.CustomerFieldData).Any(wh => wh.CustomerFieldId == condition.CustomerFieldId && wh.TextBoxValue.ToLower().Contains(value.ValueString.ToLower())));
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.DoesNotContain)
                            {
                                function = andOrOr(function, x => x.Submitter != null && x.Submitter.CustomerUsers.Any() && x.Submitter.CustomerUsers.SelectMany(cu => cu.Customer.CustomerFieldData).Any(wh => wh.CustomerFieldId == condition.CustomerFieldId && !wh.TextBoxValue.ToLower().Contains(value.ValueString.ToLower())));
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.BeginsWith)
                            {
                                function = andOrOr(function, x => x.Submitter != null && x.Submitter.CustomerUsers.Any() && x.Submitter.CustomerUsers.SelectMany(cu => cu.Customer.CustomerFieldData).Any(wh => wh.CustomerFieldId == condition.CustomerFieldId && wh.TextBoxValue.ToLower().StartsWith(value.ValueString.ToLower())));
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.EndsWith)
                            {
                                function = andOrOr(function, x => x.Submitter != null && x.Submitter.CustomerUsers.Any() && x.Submitter.CustomerUsers.SelectMany(cu => cu.Customer.CustomerFieldData).Any(wh => wh.CustomerFieldId == condition.CustomerFieldId && wh.TextBoxValue.ToLower().EndsWith(value.ValueString.ToLower())));
                            }
                        }
                        break;
                    case TicketConditionFieldEnum.Category:
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            // A category item counts when its id equals ValueInt and its category
                            // either has no services at all, which makes it valid for any ticket,
                            // or includes the ticket's ServiceId.
                            function = andOrOr(function, x => x.CategoryItems.Any(an => an.Id == value.ValueInt && (!an.Category.Services.Any() || an.Category.Services.Any(a => a.Id == x.ServiceId))));
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => !x.CategoryItems.Any(an => an.Id == value.ValueInt && (!an.Category.Services.Any() || an.Category.Services.Any(a => a.Id == x.ServiceId)))); //and I am also checking if the service to ticket matches the services assigned for the category
                        }
                        break;
                    case TicketConditionFieldEnum.TimeSpanSinceUpdate:
                        // A null ValueInt adds no clause for this field and the three time-span
                        // fields below, leaving the seed in place.
                        if (value.ValueInt != null)
                        {
                            int minutesInPast = (int)value.ValueInt;
                            // The cutoff comes from DateTime.UtcNow when the predicate is built,
                            // not when the query runs, so a stored predicate keeps its original
                            // cutoff. Example: N = 60 at 12:00 gives 11:00.
                            DateTime pastUTC = DateTime.UtcNow.AddMinutes(-minutesInPast);

                            if (condition.ConditionOperator == TicketConditionOperatorEnum.IsLessThan)
                            {
                                // Only TicketUserMessage entries count as updates. In the example,
                                // a ticket with a user message at 11:30 matches IsLessThan.
                                function = andOrOr(function, x => x.TicketMessages.OfType<TicketUserMessage>().Any(tum => tum.CreatedUTC > pastUTC));
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsGreaterOrEqual)
                            {
                                // The negation of the same test, so a ticket whose latest user
                                // message is at 10:30, or that has none at all, matches
                                // IsGreaterOrEqual.
                                function = andOrOr(function, x => !x.TicketMessages.OfType<TicketUserMessage>().Any(tum => tum.CreatedUTC > pastUTC));
                            }
                        }
                        break;
                    case TicketConditionFieldEnum.TimeSpanTillDeadLine:
                        if (value.ValueInt != null)
                        {
                            int minutesInFuture = (int)value.ValueInt;
                            // futureUTC is now plus N minutes. Example: N = 30 at 12:00 gives
                            // 12:30; a deadline at 12:10 matches IsLessThan and one at 13:00
                            // matches IsGreaterOrEqual.
                            DateTime futureUTC = DateTime.UtcNow.AddMinutes(minutesInFuture);

                            if (condition.ConditionOperator == TicketConditionOperatorEnum.IsLessThan)
                            {
                                // Deadlines already in the past are also earlier than futureUTC
                                // and match IsLessThan. Tickets without DeadlineUTC match neither
                                // operator.
                                function = andOrOr(function, x => x.DeadlineUTC != null && x.DeadlineUTC < futureUTC);
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsGreaterOrEqual)
                            {
                                function = andOrOr(function, x => x.DeadlineUTC != null && x.DeadlineUTC > futureUTC);
                            }
                        }
                        break;
                    case TicketConditionFieldEnum.TimeSpanSinceSolved:
                        // Counts only tickets with MarkedAsSolvedUTC set and a state in the listed
                        // solved, resolved, done or accepted states. IsLessThan means solved after
                        // the cutoff, that is within the last N minutes, and IsGreaterOrEqual
                        // means solved before it.
                        if (value.ValueInt != null)
                        {
                            int minutesInPast = (int)value.ValueInt;
                            DateTime pastUTC = DateTime.UtcNow.AddMinutes(-minutesInPast);

                            if (condition.ConditionOperator == TicketConditionOperatorEnum.IsLessThan)
                            {
                                // The state array is built inside the expression, so Entity
                                // Framework turns the Contains into an IN list over the eight
                                // states.
                                function = andOrOr(function, x => x.MarkedAsSolvedUTC != null && x.MarkedAsSolvedUTC > pastUTC && (new TicketStateEnum[] { TicketStateEnum.IncidentSolved, TicketStateEnum.ProblemResolved, TicketStateEnum.ChangeImplementationDone,
                                    TicketStateEnum.ServiceRequestSolved, TicketStateEnum.IncidentAccepted, TicketStateEnum.ProblemAccepted, TicketStateEnum.ChangeImplementationAccepted, TicketStateEnum.ServiceRequestAccepted, }.Contains(x.TicketState)));
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsGreaterOrEqual)
                            {
                                function = andOrOr(function, x => x.MarkedAsSolvedUTC != null && x.MarkedAsSolvedUTC < pastUTC && (new TicketStateEnum[] { TicketStateEnum.IncidentSolved, TicketStateEnum.ProblemResolved, TicketStateEnum.ChangeImplementationDone,
                                    TicketStateEnum.ServiceRequestSolved, TicketStateEnum.IncidentAccepted, TicketStateEnum.ProblemAccepted, TicketStateEnum.ChangeImplementationAccepted, TicketStateEnum.ServiceRequestAccepted, }.Contains(x.TicketState)));
                            }
                        }
                        break;
                    case TicketConditionFieldEnum.TimeSpanWithoutSolver:
                        // Measures time since creation for open tickets with no SolverKey.
                        // Example: N = 120 at 12:00 gives 10:00; an unassigned open ticket created
                        // at 11:00 matches IsLessThan, one created at 09:00 matches
                        // IsGreaterOrEqual. Assigned or closed tickets match neither.
                        if (value.ValueInt != null)
                        {
                            int minutesInPast = (int)value.ValueInt;
                            DateTime pastUTC = DateTime.UtcNow.AddMinutes(-minutesInPast);

                            if (condition.ConditionOperator == TicketConditionOperatorEnum.IsLessThan)
                            {
                                function = andOrOr(function, x => x.SolverKey == null && !x.Closed && pastUTC < x.CreatedUTC);
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsGreaterOrEqual)
                            {
                                function = andOrOr(function, x => x.SolverKey == null && !x.Closed && pastUTC > x.CreatedUTC);
                            }
                        }
                        break;
                    case TicketConditionFieldEnum.TicketSummaryState:
                        // Numeric enum value in ValueInt, cast before the clause is built; a null
                        // ValueInt throws InvalidOperationException. TicketState below follows the
                        // same pattern.
                        TicketSummaryStateEnum ticketSummaryState = (TicketSummaryStateEnum)value.ValueInt;
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.TicketSummaryState == ticketSummaryState);
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.TicketSummaryState != ticketSummaryState);
                        }
                        break;
                    case TicketConditionFieldEnum.TicketState:
                        TicketStateEnum ticketState = (TicketStateEnum)value.ValueInt;
                        if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                        {
                            function = andOrOr(function, x => x.TicketState == ticketState);
                        }
                        else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                        {
                            function = andOrOr(function, x => x.TicketState != ticketState);
                        }
                        break;
                    case TicketConditionFieldEnum.DepartmentParent:
                        // Only direct children count: the ticket's service must have ParentId
                        // equal to the chosen department. A null ValueInt adds nothing.
                        if (value.ValueInt != null)
                        {
                            int selectedDepartmentId = (int)value.ValueInt;

                            // The operator test sits inside the expression and is evaluated by the
                            // query. Any operator other than Is takes the negated branch, which
                            // also matches tickets without a service.
                            function = andOrOr(function, x => ((int)condition.ConditionOperator == (int)TicketConditionOperatorEnum.Is ? (x.ServiceId.HasValue && x.Service.ParentId == selectedDepartmentId) : (!x.ServiceId.HasValue || x.Service.ParentId != selectedDepartmentId)));
                        }
                        break;
                    case TicketConditionFieldEnum.DepartmentIndirectParent:
                        if (value.ValueInt != null)
                        {
                            int selectedDepartmentsId = (int)value.ValueInt;
                            // Runs a repository query per value at build time to see whether the
                            // department has non-deleted sub-departments; only then is the deeper
                            // service list gathered.
                            if (IoCWorker.Resolve<IServiceRepository>().Query().Any(x => x.IsDepartment && x.Deleted == false && x.ParentId == selectedDepartmentsId))
                            {
                                // Example: department 1 owns services 10 and 11 and sub-department
                                // 2, which owns service 20; the list becomes [10, 11, 20]. The
                                // loop keeps the first of any repeated id.
                                List<int> allServicesIdsInDepth = new List<int>();
                                foreach (int id in GetDepartmentServicesInDepth(selectedDepartmentsId))
                                {
                                    if (!allServicesIdsInDepth.Contains(id))
                                    {
                                        allServicesIdsInDepth.Add(id);
                                    }
                                }
                                // The list is captured as a constant, so Contains becomes an IN
                                // over those ids. Is needs a service in the list; the other branch
                                // also accepts tickets without a service.
                                function = andOrOr(function, x => ((int)condition.ConditionOperator == (int)TicketConditionOperatorEnum.Is ? (x.ServiceId.HasValue && allServicesIdsInDepth.Contains(x.ServiceId.Value)) : (!x.ServiceId.HasValue || !allServicesIdsInDepth.Contains(x.ServiceId.Value))));
                            }
                            else
                            {
                                // With no sub-departments this falls back to the same
                                // direct-parent test that DepartmentParent uses.
                                int selectedDepartmentId = (int)value.ValueInt;
                                function = andOrOr(function, x => ((int)condition.ConditionOperator == (int)TicketConditionOperatorEnum.Is ? (x.ServiceId.HasValue && x.Service.ParentId == selectedDepartmentId) : (!x.ServiceId.HasValue || x.Service.ParentId != selectedDepartmentId)));
                            }
                        }
                        break;
                    case TicketConditionFieldEnum.Product:
                        // Matches when any product item on the ticket points at the product in
                        // ValueInt. IsNot negates this, so tickets without product items satisfy
                        // it. A null ValueInt adds nothing.
                        if (value.ValueInt != null)
                        {
                            if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                            {
                                function = andOrOr(function, x => x.ProductItems.Any(a => a.ProductId == value.ValueInt));
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                            {
                                function = andOrOr(function, x => !x.ProductItems.Any(a => a.ProductId == value.ValueInt));
                            }
                        }
                        break;
                    case TicketConditionFieldEnum.ProductCategory:
                        if (value.ValueInt != null)
                        {
                            if (condition.ConditionOperator == TicketConditionOperatorEnum.Is)
                            {
                                // Goes through each product item's Product to its
                                // ProductCategoryId, with the same any-versus-none split between
                                // Is and IsNot.
                                function = andOrOr(function, x => x.ProductItems.Any(a => a.Product.ProductCategoryId == value.ValueInt));
                            }
                            else if (condition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
                            {
                                function = andOrOr(function, x => !x.ProductItems.Any(a => a.Product.ProductCategoryId == value.ValueInt));
                            }
                        }
                        break;
                }
            }

            // Returns the folded clause, or the unchanged seed when no value produced a branch.
            return function;
        }
        /// <summary>
        /// Collects the ids of the department's services, including those of its sub-departments
        /// </summary>
        /// <param name="departmentId"></param>
        /// <returns></returns>
        private static List<int> GetDepartmentServicesInDepth(int departmentId)
        {
            // Resolves the repository on each call, including every recursive one.
            IServiceRepository serviceRepository = IoCWorker.Resolve<IServiceRepository>();
            // Direct children that are services, not departments, and not deleted come first. The
            // result is depth-first, with a department's own services ahead of those of its
            // sub-departments.
            List<int> allServicesIds = serviceRepository.Query().Where(x => x.ParentId == departmentId && !x.IsDepartment && !x.Deleted).Select(x => x.Id).ToList();
            // Deleted sub-departments are not entered, so their services drop out even when the
            // services themselves are not deleted. One pair of queries runs per department
            // visited.
            foreach (var d in serviceRepository.Query().Where(x => x.ParentId == departmentId && x.IsDepartment && !x.Deleted).Select(x => x.Id))
            {
                allServicesIds.AddRange(GetDepartmentServicesInDepth(d));
            }

            return allServicesIds;
        }

        /// <summary>
        /// Matches the signature of LinqKit's PredicateBuilder.And and Or for Ticket, so either
        /// method group can be stored and swapped while a condition is prepared.
        /// </summary>
        private delegate Expression<Func<Ticket, bool>> AndOrOr(Expression<Func<Ticket, bool>> exp1, Expression<Func<Ticket, bool>> exp2);

        /// <summary>
        /// Picks how several values of one condition combine. Operators asking for a match (Is,
        /// IsLessThan, IsBefore, IsGreaterOrEqual, IsAfter) use OR over a false seed, so any one
        /// value suffices. IsNot uses AND over a true seed, so every value's inequality must hold.
        /// Other operators leave both ref arguments as the caller set them.
        /// </summary>
        private static void PrepareFunctionForRuleAndSetOperator(TicketCondition automationEventCondition, ref AndOrOr andOrOr, ref Expression<Func<Ticket, bool>> function)
        {
            if (automationEventCondition.ConditionOperator == TicketConditionOperatorEnum.Is ||
                  automationEventCondition.ConditionOperator == TicketConditionOperatorEnum.IsLessThan ||
                  automationEventCondition.ConditionOperator == TicketConditionOperatorEnum.IsBefore ||
                  automationEventCondition.ConditionOperator == TicketConditionOperatorEnum.IsGreaterOrEqual ||
                  automationEventCondition.ConditionOperator == TicketConditionOperatorEnum.IsAfter)
            {
                // false is the identity for OR and true is the identity for AND, so the seed drops
                // out as soon as one value clause is added.
                andOrOr = LinqKit.PredicateBuilder.Or<Ticket>;
                function = x => false;
            }
            else if (automationEventCondition.ConditionOperator == TicketConditionOperatorEnum.IsNot)
            {
                andOrOr = LinqKit.PredicateBuilder.And<Ticket>;
                function = x => true;
            }
        }
        #endregion

        /// <summary>
        /// Builds a new list on each access and fixes the order of the standard fields in the
        /// editor. Priority, CustomFormField, SubmitterCustomerField, Category, PortalItem and
        /// PortalCategory are not listed; they appear only through the per-item groups of
        /// GetConditionsForSelect. Solver appears in neither.
        /// </summary>
        private static List<TicketConditionFieldEnum> OrderedFieldValues
        {
            get
            {
                return
                new List<TicketConditionFieldEnum>() {
                    TicketConditionFieldEnum.SenderEmail,
                    TicketConditionFieldEnum.SenderName,
                    TicketConditionFieldEnum.RecipientEmail,
                    TicketConditionFieldEnum.RecipientName,
                    TicketConditionFieldEnum.Submitter,
                    TicketConditionFieldEnum.TicketSubject,
                    TicketConditionFieldEnum.TicketFirstMessage,
                    TicketConditionFieldEnum.TicketService,
                    TicketConditionFieldEnum.DepartmentParent,
                    TicketConditionFieldEnum.DepartmentIndirectParent,
                    TicketConditionFieldEnum.TicketType,
                    TicketConditionFieldEnum.TicketState,
                    TicketConditionFieldEnum.TicketSummaryState,
                    TicketConditionFieldEnum.Source,
                    TicketConditionFieldEnum.Customer,
                    TicketConditionFieldEnum.Created,
                    TicketConditionFieldEnum.MailboxEmail,
                    TicketConditionFieldEnum.TimeSpanSinceSolved,
                    TicketConditionFieldEnum.TimeSpanSinceUpdate,
                    TicketConditionFieldEnum.TimeSpanTillDeadLine,
                    TicketConditionFieldEnum.TimeSpanWithoutSolver,
                    TicketConditionFieldEnum.Product,
                    TicketConditionFieldEnum.ProductCategory
            };
            }
        }

        /// <summary>
        /// Builds the field picker: the standard fields first, then one entry per enabled priority,
        /// drop-down custom form field, qualifying customer field, ticket category and portal, with
        /// portals listed twice. Entries outside the standard group share their field's enum value
        /// and differ only by a data- attribute carrying the item id, so selection needs both
        /// values. Example: selectedValue = (int)Priority with priorityId = 7 marks only the entry
        /// for priority 7.
        /// </summary>
        public static List<GroupedSelectListItem> GetConditionsForSelect(int? selectedValue, int? priorityId, int? customFormFieldId, int? customerFieldId, int? categoryId, int? portalId, string userProviderKey)
        {
            List<GroupedSelectListItem> selectList = new List<GroupedSelectListItem>();

            foreach (TicketConditionFieldEnum ticketConditionField in OrderedFieldValues)
            {
                // Standard entries are selected by field value alone; a null selectedValue selects
                // none, because the lifted comparison with null is false.
                selectList.Add(new GroupedSelectListItem() { Text = ticketConditionField.GetText(), Value = ((int)ticketConditionField).ToString(), GroupName = LocalizationRes.ViewRuleGroupStandard, GroupKey = "Standard", Selected = (int)ticketConditionField == selectedValue });
            }

            // Only enabled priorities are offered, each as its own entry in the Priority group.
            var priorities = IoCWorker.Resolve<IPriorityService>().GetAll().Where(x => !x.Disabled).ToList();
            foreach (Priority priority in priorities)
            {
                selectList.Add(new GroupedSelectListItem() { Text = priority.Name, Value = ((int)TicketConditionFieldEnum.Priority).ToString(), GroupName = "Priority", GroupKey = "Priority", HtmlAttributes = new List<HtmlAttribute>() { new HtmlAttribute() { Name = "data-priorityid", Value = priority.Id.ToString() } }, Selected = priority.Id == priorityId && (int)TicketConditionFieldEnum.Priority == selectedValue.GetValueOrDefault() });
            }

            // Only enabled drop-down fields are offered, matching PreparePredicate, which throws
            // for other custom form field types.
            List<CustomFormField> customFormFields = IoCWorker.Resolve<ICustomFormService>().GetAllCustomFormFields().Where(x => !x.Disabled && x.Type == CustomFieldTypeEnum.DropDown).ToList();
            foreach (CustomFormField customFormField in customFormFields)
            {
                // Each custom form gets its own group; GroupKey joins the form name and id so two
                // forms with the same name stay apart.
                selectList.Add(new GroupedSelectListItem() { Text = customFormField.Title, Value = ((int)TicketConditionFieldEnum.CustomFormField).ToString(), GroupName = customFormField.CustomForm.Name, GroupKey = customFormField.CustomForm.Name + customFormField.CustomFormId, HtmlAttributes = new List<HtmlAttribute>() { new HtmlAttribute() { Name = "data-customformfieldid", Value = customFormField.Id.ToString() } }, Selected = customFormField.Id == customFormFieldId && (int)TicketConditionFieldEnum.CustomFormField == selectedValue.GetValueOrDefault() });
            }

            // Customer fields are limited to those whose FieldType casts to 1000 and whose type is
            // DropDown or Textbox, the two types that PreparePredicate and GetConditionType
            // handle.
            foreach (CustomerField customerField in IoCWorker.Resolve<ICustomerFieldService>().GetAllAsQueryable().Where(wh => (int)wh.FieldType == 1000 && (wh.CustomFieldType == CustomFieldTypeEnum.DropDown || wh.CustomFieldType == CustomFieldTypeEnum.Textbox)))
            {
                selectList.Add(new GroupedSelectListItem() { Text = customerField.CustomFieldTitle, Value = ((int)TicketConditionFieldEnum.SubmitterCustomerField).ToString(), GroupName = "Společnost zadavatele", GroupKey = "SubmitterCompany", HtmlAttributes = new List<HtmlAttribute>() { new HtmlAttribute() { Name = "data-customerfieldid", Value = customerField.Id.ToString() } }, Selected = customerField.Id == customerFieldId && (int)TicketConditionFieldEnum.SubmitterCustomerField == selectedValue.GetValueOrDefault() });
            }

            // Categories come from GetAllCategoriesAsQueryable for userProviderKey and are limited
            // to enabled ones marked ForTickets.
            List<Category> categoriesForTicket = IoCWorker.Resolve<ICategoryService>().GetAllCategoriesAsQueryable(userProviderKey).Where(x => !x.Disabled && x.ForTickets).ToList();

            //To select active category
            foreach (Category category in categoriesForTicket)
            {
                selectList.Add(new GroupedSelectListItem() { Text = category.Name, Value = ((int)TicketConditionFieldEnum.Category).ToString(), GroupName = "Kategorie", GroupKey = "Category", HtmlAttributes = new List<HtmlAttribute>() { new HtmlAttribute() { Name = "data-category-id", Value = category.Id.ToString() } }, Selected = category.Id == categoryId && (int)TicketConditionFieldEnum.Category == selectedValue.GetValueOrDefault() });
            }

            // The portal list is read once and used for both portal groups; all PortalItem entries
            // come before all PortalCategory entries.
            IPortalService portalService = IoCWorker.Resolve<IPortalService>();
            List<Portal> portals = portalService.PortalsQueryable().ToList();
            foreach (Portal portal in portals)
            {
                selectList.Add(new GroupedSelectListItem() { Text = portal.Name, Value = ((int)TicketConditionFieldEnum.PortalItem).ToString(), GroupName = "Portálové položky", GroupKey = "PortalItems", HtmlAttributes = new List<HtmlAttribute>() { new HtmlAttribute() { Name = "data-portal-id", Value = portal.Id.ToString() } }, Selected = portal.Id == portalId && (int)TicketConditionFieldEnum.PortalItem == selectedValue.GetValueOrDefault() });
            }

            foreach (Portal portal in portals)
            {
                selectList.Add(new GroupedSelectListItem() { Text = portal.Name, Value = ((int)TicketConditionFieldEnum.PortalCategory).ToString(), GroupName = "Portálové kategorie", GroupKey = "PortalCategories", HtmlAttributes = new List<HtmlAttribute>() { new HtmlAttribute() { Name = "data-portal-id", Value = portal.Id.ToString() } }, Selected = portal.Id == portalId && (int)TicketConditionFieldEnum.PortalCategory == selectedValue.GetValueOrDefault() });
            }

            return selectList;
        }

        /// <summary>
        /// Returns the value options for one field. Fields not handled here (text, date, time and
        /// user fields) get an empty list. Only the argument that matches ruleId is read, and
        /// values is used only by Customer, where it names the values already chosen.
        /// </summary>
        public static List<SelectListItem> GetConditionValuesForSelect(TicketConditionFieldEnum ruleId, Priority priority, CustomFormField customFormField, CustomerField customerField, Category category, Portal portal, List<string> values = null)
        {
            // Treating a null values list as empty lets callers omit it for every field except
            // Customer.
            values = values ?? new List<string>();
            List<SelectListItem> selectList = new List<SelectListItem>();
            switch (ruleId)
            {
                case TicketConditionFieldEnum.Source:
                    foreach (TicketSourceEnum ticketSource in Enum.GetValues(typeof(TicketSourceEnum)))
                    {
                        selectList.Add(new SelectListItem() { Text = ticketSource.GetText(), Value = ((int)ticketSource).ToString() });
                    }
                    break;
                case TicketConditionFieldEnum.TicketType:
                    foreach (TicketTypeEnum ticketType in Enum.GetValues(typeof(TicketTypeEnum)))
                    {
                        selectList.Add(new SelectListItem() { Text = ticketType.GetText(), Value = ((int)ticketType).ToString() });
                    }
                    break;
                case TicketConditionFieldEnum.TicketState:
                    // States are grouped by ticket type and listed only for types enabled in the
                    // loaded configuration, in the order end-user, incident, service request,
                    // problem, change; each group is named by the type's text.
                    if (RequestorConfig.loadedConfig.AllowEndUserTickets)
                    {
                        foreach (TicketStateEnum ticketState in TicketStateEnumExtensions.EndUserTicketStates)
                        {
                            selectList.Add(new SelectListItem() { Text = ticketState.GetText(), Value = ((int)ticketState).ToString(), Group = new SelectListGroup() { Name = TicketTypeEnum.EndUserTicket.GetText() } });
                        }
                    }
                    if (RequestorConfig.loadedConfig.AllowIncidents)
                    {
                        foreach (TicketStateEnum ticketState in TicketStateEnumExtensions.IncidentStates)
                        {
                            selectList.Add(new SelectListItem() { Text = ticketState.GetText(), Value = ((int)ticketState).ToString(), Group = new SelectListGroup() { Name = TicketTypeEnum.Incident.GetText() } });
                        }
                    }
                    if (RequestorConfig.loadedConfig.AllowServiceRequests)
                    {
                        foreach (TicketStateEnum ticketState in TicketStateEnumExtensions.ServiceRequestStates)
                        {
                            selectList.Add(new SelectListItem() { Text = ticketState.GetText(), Value = ((int)ticketState).ToString(), Group = new SelectListGroup() { Name = TicketTypeEnum.ServiceRequest.GetText() } });
                        }
                    }
                    if (RequestorConfig.loadedConfig.AllowProblems)
                    {
                        foreach (TicketStateEnum ticketState in TicketStateEnumExtensions.ProblemStates)
                        {
                            selectList.Add(new SelectListItem() { Text = ticketState.GetText(), Value = ((int)ticketState).ToString(), Group = new SelectListGroup() { Name = TicketTypeEnum.Problem.GetText() } });
                        }
                    }
                    if (RequestorConfig.loadedConfig.AllowChanges)
                    {
                        foreach (TicketStateEnum ticketState in TicketStateEnumExtensions.ChangeStates)
                        {
                            selectList.Add(new SelectListItem() { Text = ticketState.GetText(), Value = ((int)ticketState).ToString(), Group = new SelectListGroup() { Name = TicketTypeEnum.Change.GetText() } });
                        }
                    }
                    break;
                case TicketConditionFieldEnum.TicketSummaryState:
                    foreach (TicketSummaryStateEnum ticketState in Enum.GetValues(typeof(TicketSummaryStateEnum)))
                    {
                        selectList.Add(new SelectListItem() { Text = ticketState.GetText(), Value = ((int)ticketState).ToString() });
                    }
                    break;
                case TicketConditionFieldEnum.TicketService:
                    IServiceService serviceService = IoCWorker.Resolve<IServiceService>();
                    // The leading entry for tickets without a service uses EMPTY_VALUE.ToString()
                    // as its Value, which is the enum member's name rather than its number.
                    selectList.Add(new SelectListItem() { Text = LocalizationRes.withoutService, Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString() });
                    var servicesForTicket = serviceService.GetAllServicesNotDeleted();
                    foreach (var service in servicesForTicket)
                    {
                        selectList.Add(new SelectListItem() { Text = service.Name, Value = service.Id.ToString() });
                    }

                    break;
                // Loads only the customers named in values instead of every customer;
                // GetConditionType marks this field as Spinner. Entries for tickets without a
                // customer come before the loaded customers.
                case TicketConditionFieldEnum.Customer:
                    ICustomerService customerService = IoCWorker.Resolve<ICustomerService>();
                    List<int> ids = new List<int>();
                    foreach (string value in values)
                    {
                        // An entry equal to the EMPTY_VALUE name adds the entry for no customer;
                        // any other entry must parse as an int, or int.Parse throws
                        // FormatException.
                        if (value == TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString())
                            selectList.Add(new SelectListItem() { Text = LocalizationRes.withoutCustomer, Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString() });
                        else
                            ids.Add(int.Parse(value));
                    }

                    // ids.Contains becomes an IN filter; with no ids the query returns no
                    // customers and only any special entry remains.
                    selectList.AddRange(customerService.GetAllAsQueryable().Where(wh => ids.Contains(wh.Id)).Select(sl => new SelectListItem() { Text = sl.Name, Value = sl.Id.ToString() }));
                    break;
                case TicketConditionFieldEnum.MailboxEmail:
                    IServiceService serviceServiceMailboxes = IoCWorker.Resolve<IServiceService>();
                    // Mailboxes are listed by EmailAddressFrom, after a leading entry whose Value
                    // is the EMPTY_VALUE name.
                    selectList.Add(new SelectListItem() { Text = "-- bez schránky --", Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString() });
                    var serviceMailboxes = serviceServiceMailboxes.GetServiceMailboxes();
                    foreach (var serviceMailbox in serviceMailboxes)
                    {
                        selectList.Add(new SelectListItem() { Text = serviceMailbox.EmailAddressFrom, Value = serviceMailbox.Id.ToString() });
                    }
                    break;
                case TicketConditionFieldEnum.Priority:
                    if (priority != null)
                    {
                        // Values are sorted by Index, the same order that the IsLessThan and
                        // IsGreaterThan clauses compare; a null priority gives an empty list.
                        foreach (var value in priority.PriorityValues.OrderBy(x => x.Index))
                        {
                            selectList.Add(new SelectListItem() { Text = value.Name, Value = value.Id.ToString() });
                        }
                    }
                    break;
                case TicketConditionFieldEnum.PortalItem:
                    // portal is read without a null check here and for PortalCategory, so callers
                    // must pass the chosen portal for these two fields.
                    var portalItems = portal.PortalItems.ToList();
                    foreach (var portalItem in portalItems)
                    {
                        selectList.Add(new SelectListItem() { Text = portalItem.Name, Value = portalItem.Id.ToString() });
                    }
                    break;
                case TicketConditionFieldEnum.PortalCategory:
                    var portalCategories = portal.PortalCategories.ToList();
                    foreach (var portalCategory in portalCategories)
                    {
                        selectList.Add(new SelectListItem() { Text = portalCategory.Name, Value = portalCategory.Id.ToString() });
                    }
                    break;
                case TicketConditionFieldEnum.CustomFormField:
                    // Mirrors the drop-down-only rule of PreparePredicate; other field types or a
                    // null field give no options.
                    if (customFormField != null && customFormField.Type == CustomFieldTypeEnum.DropDown)
                    {
                        foreach (var customFormFieldItem in customFormField.CustomFormFieldItems)
                        {
                            selectList.Add(new SelectListItem() { Text = customFormFieldItem.Title, Value = customFormFieldItem.Id.ToString() });
                        }
                    }
                    break;
                case TicketConditionFieldEnum.SubmitterCustomerField:
                    // Only drop-down customer fields have items here; a textbox field returns an
                    // empty list and is entered as free text.
                    if (customerField != null && customerField.CustomFieldType == CustomFieldTypeEnum.DropDown)
                    {
                        foreach (var customerFieldItem in customerField.CustomerFieldItems)
                        {
                            selectList.Add(new SelectListItem() { Text = customerFieldItem.Title, Value = customerFieldItem.Id.ToString() });
                        }
                    }
                    break;
                case TicketConditionFieldEnum.Category:
                    if (category != null)
                    {
                        // Starts from root items (ParentId null) and lets CreateOptionForCategory
                        // walk their children.
                        CreateOptionForCategory(category.CategoryItems.Where(wh => wh.ParentId == null).ToList(), 0, ref selectList);
                    }
                    break;
                case TicketConditionFieldEnum.DepartmentParent:
                // Both department fields offer the same departments from GetAllDepartments; they
                // differ only in how PreparePredicate matches them.
                case TicketConditionFieldEnum.DepartmentIndirectParent:
                    IServiceService serviceServiceDepartments = IoCWorker.Resolve<IServiceService>();
                    foreach (Service service in serviceServiceDepartments.GetAllDepartments())
                    {
                        selectList.Add(new SelectListItem() { Text = service.Name, Value = service.Id.ToString() });
                    }
                    break;
                case TicketConditionFieldEnum.Product:
                    IProductService productService = IoCWorker.Resolve<IProductService>();
                    // All products are listed without filtering; product categories below follow
                    // the same pattern.
                    var products = productService.ProductsQueryable().ToList();
                    foreach (var product in products)
                    {
                        selectList.Add(new SelectListItem() { Text = product.Name, Value = product.Id.ToString() });
                    }
                    break;
                case TicketConditionFieldEnum.ProductCategory:
                    IProductService productCategoryService = IoCWorker.Resolve<IProductService>();
                    var productCategories = productCategoryService.ProductCategoriesQueryable().ToList();
                    foreach (var productCategory in productCategories)
                    {
                        selectList.Add(new SelectListItem() { Text = productCategory.Name, Value = productCategory.Id.ToString() });
                    }
                    break;
            }

            return selectList;
        }

        /// <summary>
        /// Appends items depth-first, each parent before its children, into the shared list. Names
        /// are indented by three &amp;nbsp; per level, so depth 2 adds six before the name.
        /// </summary>
        private static void CreateOptionForCategory(List<CategoryItem> categoryItems, int depth, ref List<SelectListItem> items)
        {
            foreach (var categoryItem in categoryItems)
            {
                // Folders are added disabled, so only non-folder items can be chosen, while
                // folders still show the tree's structure.
                items.Add(new SelectListItem() { Disabled = categoryItem.IsFolder, Text = String.Join("", Enumerable.Repeat("&nbsp;&nbsp;&nbsp;", depth)) + categoryItem.Name, Value = categoryItem.Id.ToString() });
                // Recurses only when Children is present and non-empty, raising depth by one for
                // each level.
                if (categoryItem.Children != null && categoryItem.Children.Any())
                {
                    CreateOptionForCategory(categoryItem.Children.ToList(), depth + 1, ref items);
                }
            }
        }

        /// <summary>
        /// Maps a field number to the kind of input the editor shows. Any int is cast to the enum,
        /// so an unknown number falls to default and gets Textbox. SubmitterCustomerField reads
        /// customerField, which must then be non-null.
        /// </summary>
        public static TicketConditionValueTypeEnum GetConditionType(int RuleId, CustomerField customerField)
        {
            TicketConditionFieldEnum ruleId = (TicketConditionFieldEnum)RuleId;
            switch (ruleId)
            {
                case TicketConditionFieldEnum.Created:
                    return TicketConditionValueTypeEnum.Date;
                case TicketConditionFieldEnum.Submitter:
                    return TicketConditionValueTypeEnum.DropDownListUser;
                case TicketConditionFieldEnum.Customer:
                    // Customer uses Spinner rather than DropDownList, in line with
                    // GetConditionValuesForSelect loading only the customers already chosen.
                    return TicketConditionValueTypeEnum.Spinner;
                case TicketConditionFieldEnum.TicketService:
                case TicketConditionFieldEnum.Source:
                case TicketConditionFieldEnum.TicketType:
                case TicketConditionFieldEnum.TicketState:
                case TicketConditionFieldEnum.TicketSummaryState:
                case TicketConditionFieldEnum.MailboxEmail:
                case TicketConditionFieldEnum.Priority:
                case TicketConditionFieldEnum.PortalItem:
                case TicketConditionFieldEnum.PortalCategory:
                case TicketConditionFieldEnum.CustomFormField:
                case TicketConditionFieldEnum.Category:
                case TicketConditionFieldEnum.DepartmentParent:
                case TicketConditionFieldEnum.DepartmentIndirectParent:
                case TicketConditionFieldEnum.Product:
                case TicketConditionFieldEnum.ProductCategory:
                    return TicketConditionValueTypeEnum.DropDownList;
                case TicketConditionFieldEnum.SubmitterCustomerField:
                    // Throws for customer field types other than DropDown and Textbox, the only
                    // two PreparePredicate handles.
                    if (customerField.CustomFieldType == CustomFieldTypeEnum.DropDown)
                    {
                        return TicketConditionValueTypeEnum.DropDownList;
                    }
                    else if (customerField.CustomFieldType == CustomFieldTypeEnum.Textbox)
                    {
                        return TicketConditionValueTypeEnum.Textbox;
                    }
                    else
                    {
                        throw new Exception("Not implemented");
                    }
                // The four time-span fields take a minute count, which PreparePredicate reads from
                // ValueInt.
                case TicketConditionFieldEnum.TimeSpanSinceUpdate:
                case TicketConditionFieldEnum.TimeSpanTillDeadLine:
                case TicketConditionFieldEnum.TimeSpanSinceSolved:
                case TicketConditionFieldEnum.TimeSpanWithoutSolver:
                    return TicketConditionValueTypeEnum.Time;
                // SenderName shares the default branch with the other text fields and any unlisted
                // field, such as Solver, so all of them get Textbox.
                case TicketConditionFieldEnum.SenderName:
                default:
                    return TicketConditionValueTypeEnum.Textbox;
            }
        }

        /// <summary>
        /// Lists the operators the editor offers for a field and marks the one equal to
        /// selectedOperator. The sets follow the branches PreparePredicate implements: Created gets
        /// IsAfter and IsBefore, text fields six string operators, time spans IsGreaterOrEqual and
        /// IsLessThan, Priority four comparisons, and the rest Is and IsNot.
        /// </summary>
        public static List<SelectListItem> GetConditionOperators(TicketConditionFieldEnum rule, CustomerField customerField, int? selectedOperator)
        {
            List<SelectListItem> operators = new List<SelectListItem>();
            switch (rule)
            {
                case TicketConditionFieldEnum.Created:
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.IsAfter.GetText(), Value = ((int)TicketConditionOperatorEnum.IsAfter).ToString(), Selected = (int)TicketConditionOperatorEnum.IsAfter == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.IsBefore.GetText(), Value = ((int)TicketConditionOperatorEnum.IsBefore).ToString(), Selected = (int)TicketConditionOperatorEnum.IsBefore == selectedOperator });
                    break;
                // customerField must be non-null for this field; textbox fields gain the four
                // string operators that PreparePredicate implements only for the Textbox type.
                case TicketConditionFieldEnum.SubmitterCustomerField:
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.Is.GetText(), Value = ((int)TicketConditionOperatorEnum.Is).ToString(), Selected = (int)TicketConditionOperatorEnum.Is == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.IsNot.GetText(), Value = ((int)TicketConditionOperatorEnum.IsNot).ToString(), Selected = (int)TicketConditionOperatorEnum.IsNot == selectedOperator });
                    if (customerField.CustomFieldType == CustomFieldTypeEnum.Textbox)
                    {
                        operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.Contains.GetText(), Value = ((int)TicketConditionOperatorEnum.Contains).ToString(), Selected = (int)TicketConditionOperatorEnum.Contains == selectedOperator });
                        operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.DoesNotContain.GetText(), Value = ((int)TicketConditionOperatorEnum.DoesNotContain).ToString(), Selected = (int)TicketConditionOperatorEnum.DoesNotContain == selectedOperator });
                        operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.BeginsWith.GetText(), Value = ((int)TicketConditionOperatorEnum.BeginsWith).ToString(), Selected = (int)TicketConditionOperatorEnum.BeginsWith == selectedOperator });
                        operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.EndsWith.GetText(), Value = ((int)TicketConditionOperatorEnum.EndsWith).ToString(), Selected = (int)TicketConditionOperatorEnum.EndsWith == selectedOperator });
                    }
                    break;
                case TicketConditionFieldEnum.SenderEmail:
                case TicketConditionFieldEnum.SenderName:
                case TicketConditionFieldEnum.RecipientEmail:
                case TicketConditionFieldEnum.RecipientName:
                case TicketConditionFieldEnum.TicketSubject:
                case TicketConditionFieldEnum.TicketFirstMessage:
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.Is.GetText(), Value = ((int)TicketConditionOperatorEnum.Is).ToString(), Selected = (int)TicketConditionOperatorEnum.Is == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.IsNot.GetText(), Value = ((int)TicketConditionOperatorEnum.IsNot).ToString(), Selected = (int)TicketConditionOperatorEnum.IsNot == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.Contains.GetText(), Value = ((int)TicketConditionOperatorEnum.Contains).ToString(), Selected = (int)TicketConditionOperatorEnum.Contains == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.DoesNotContain.GetText(), Value = ((int)TicketConditionOperatorEnum.DoesNotContain).ToString(), Selected = (int)TicketConditionOperatorEnum.DoesNotContain == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.BeginsWith.GetText(), Value = ((int)TicketConditionOperatorEnum.BeginsWith).ToString(), Selected = (int)TicketConditionOperatorEnum.BeginsWith == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.EndsWith.GetText(), Value = ((int)TicketConditionOperatorEnum.EndsWith).ToString(), Selected = (int)TicketConditionOperatorEnum.EndsWith == selectedOperator });
                    break;
                // Only these two operators have time-span branches in PreparePredicate; both are
                // among the operators folded with OR.
                case TicketConditionFieldEnum.TimeSpanSinceUpdate:
                case TicketConditionFieldEnum.TimeSpanTillDeadLine:
                case TicketConditionFieldEnum.TimeSpanSinceSolved:
                case TicketConditionFieldEnum.TimeSpanWithoutSolver:
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.IsGreaterOrEqual.GetText(), Value = ((int)TicketConditionOperatorEnum.IsGreaterOrEqual).ToString(), Selected = (int)TicketConditionOperatorEnum.IsGreaterOrEqual == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.IsLessThan.GetText(), Value = ((int)TicketConditionOperatorEnum.IsLessThan).ToString(), Selected = (int)TicketConditionOperatorEnum.IsLessThan == selectedOperator });
                    break;
                // IsGreaterThan and IsLessThan compare priority value indexes, not ids, as in
                // PreparePredicate.
                case TicketConditionFieldEnum.Priority:
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.Is.GetText(), Value = ((int)TicketConditionOperatorEnum.Is).ToString(), Selected = (int)TicketConditionOperatorEnum.Is == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.IsNot.GetText(), Value = ((int)TicketConditionOperatorEnum.IsNot).ToString(), Selected = (int)TicketConditionOperatorEnum.IsNot == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.IsGreaterThan.GetText(), Value = ((int)TicketConditionOperatorEnum.IsGreaterThan).ToString(), Selected = (int)TicketConditionOperatorEnum.IsGreaterThan == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.IsLessThan.GetText(), Value = ((int)TicketConditionOperatorEnum.IsLessThan).ToString(), Selected = (int)TicketConditionOperatorEnum.IsLessThan == selectedOperator });
                    break;

                // The listed fields and any others, including DepartmentParent and PortalItem,
                // fall through to Is and IsNot.
                case TicketConditionFieldEnum.TicketService:
                case TicketConditionFieldEnum.Solver:
                case TicketConditionFieldEnum.Source:
                case TicketConditionFieldEnum.TicketType:
                case TicketConditionFieldEnum.Customer:
                case TicketConditionFieldEnum.MailboxEmail:
                case TicketConditionFieldEnum.PortalCategory:
                case TicketConditionFieldEnum.CustomFormField:
                case TicketConditionFieldEnum.Category:
                case TicketConditionFieldEnum.TicketSummaryState:
                case TicketConditionFieldEnum.DepartmentIndirectParent:
                case TicketConditionFieldEnum.Product:
                case TicketConditionFieldEnum.ProductCategory:
                case TicketConditionFieldEnum.TicketState:
                default:
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.Is.GetText(), Value = ((int)TicketConditionOperatorEnum.Is).ToString(), Selected = (int)TicketConditionOperatorEnum.Is == selectedOperator });
                    operators.Add(new SelectListItem() { Text = TicketConditionOperatorEnum.IsNot.GetText(), Value = ((int)TicketConditionOperatorEnum.IsNot).ToString(), Selected = (int)TicketConditionOperatorEnum.IsNot == selectedOperator });
                    break;
            }
            // Returns a new list on each call; a null selectedOperator leaves nothing selected.
            return operators;
        }
    }
}
