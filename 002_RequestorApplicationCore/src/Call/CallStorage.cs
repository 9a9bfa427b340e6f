/*
 * Keeps an in-memory, process-wide picture of each phone agent's live calls and queue state,
 * merges it with stored call sessions, and turns both into view models for the client. PBX events
 * enter through PbxEvent, which creates, advances or removes sessions in the agent's CallUser
 * under a lock on _callUsers. The note, category, field, ticket-relation and selected-user methods
 * write the same change to the cached session and to ICallService. RefreshQueueRelations is the
 * only code that adds agents to _callUsers, so an agent must be registered there before events or
 * summaries can find it, and RemoveNotExistingCallUsers drops agents no longer present in the
 * line-hook config. Outgoing calls and queue actions leave through MakeCall and the login, logout
 * and pause methods; MakeCall can park a ticket link that PbxEvent attaches when the matching
 * outgoing call appears.
 */
using Newtonsoft.Json;
using Requestor.Application.Core.Call.Domain;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Requestor.Application.Core.Call
{
    /// <summary>
    /// Static state shared by every caller in the process; each read-modify-write of the caches
    /// below happens inside lock (_callUsers), which also guards _sessionUsers.
    /// </summary>
    public static class CallStorage
    {
        /// <summary>
        /// Cached agent state keyed by the agent's user provider key. Entries are created only by
        /// RefreshQueueRelations and removed only by RemoveNotExistingCallUsers. This dictionary is
        /// also the lock object for all cache mutation.
        /// </summary>
        private static readonly IDictionary<string, CallUser> _callUsers = new Dictionary<string, CallUser>();

        /// <summary>
        /// Maps a call's UniqueId to the agent who answered it, so PbxEvent can route later events
        /// for that call even when no agent key is supplied. Entries are added on Answered and
        /// removed on Hangup; it has no lock of its own and relies on the lock on _callUsers.
        /// </summary>
        private static readonly IDictionary<string, CallUser> _sessionUsers = new Dictionary<string, CallUser>();

        /// <summary>
        /// Key for a ticket link parked by MakeCall: the calling agent plus the dialed number. The
        /// hash mixes both fields with the 17/23 multipliers, so both strings must be non-null or
        /// GetHashCode throws; equality falls back to the default field-by-field struct comparison.
        /// </summary>
        private struct PreparedRelationKey { public string userProviderKey; public string phoneNumber; public override int GetHashCode() { return ((17 * 23) + userProviderKey.GetHashCode()) * 23 + phoneNumber.GetHashCode(); } }
        /// <summary>
        /// Parked link payload: the ticket to relate and, optionally, the user to select on the
        /// outgoing call.
        /// </summary>
        private struct PreparedRelationValue { public string userProviderKey; public int ticketId; }
        /// <summary>
        /// Written by MakeCall and consumed once by PbxEvent through TryRemove when an outgoing
        /// call to the same number from the same agent first appears.
        /// </summary>
        private static readonly ConcurrentDictionary<PreparedRelationKey, PreparedRelationValue> _preparedRelations = new ConcurrentDictionary<PreparedRelationKey, PreparedRelationValue>();

        /// <summary>
        /// One remote-command client per agent id, created lazily on first use and reused by
        /// SendRemoteCommand for later commands from the same agent.
        /// </summary>
        private static readonly Lazy<ConcurrentDictionary<string, FENROMEX_API>> _fenromexApis = new Lazy<ConcurrentDictionary<string, FENROMEX_API>>(() => new ConcurrentDictionary<string, FENROMEX_API>());


        /// <summary>
        /// Pause list replaced wholesale by RefreshPauses and handed out unchanged with each
        /// summary; it stays null until the first refresh.
        /// </summary>
        private static IEnumerable<Pause> _pauses;


        /// <summary>
        /// Cap on the number of sessions in a summary. With 3 live sessions, GetSummary fetches at
        /// most 97 stored ones; if more than 100 are live, nothing is fetched.
        /// </summary>
        private const int CallSessionsLimit = 100;


        /// <summary>
        /// Upserts the agent: an existing CallUser only gets its queue list replaced, keeping its
        /// live sessions and pause reason, while an unknown key gets a fresh CallUser with no
        /// sessions.
        /// </summary>
        public static void RefreshQueueRelations(string userProviderKey, IEnumerable<QueueRelation> queueRelations)
        {
            lock (_callUsers)
                if (_callUsers.ContainsKey(userProviderKey))
                    _callUsers[userProviderKey].QueueRelations = queueRelations;
                else
                    _callUsers.Add(userProviderKey, new CallUser() { QueueRelations = queueRelations, UserProviderKey = userProviderKey });
        }

        /// <summary>
        /// Plain reference swap without a lock; readers see either the old or the new sequence.
        /// </summary>
        public static void RefreshPauses(IEnumerable<Pause> pauses)
        {
            _pauses = pauses;
        }

        /// <summary>
        /// Drops every cached agent whose key no longer appears in any configured line hook,
        /// together with that agent's live sessions.
        /// </summary>
        public static void RemoveNotExistingCallUsers()
        {
            // Collected into a set so that several lines mapped to one user count once and lookups
            // inside the lock stay cheap.
            ISet<string> usersProviderKeysFromConfig = new SortedSet<string>();
            foreach (string userProviderKey in FENROMEXConfig.loadedConfig.LineHooks.Values.Select(cu => cu.UserProviderKey))
                usersProviderKeysFromConfig.Add(userProviderKey);

            // Keys are gathered before taking the lock, so the config is read without holding
            // _callUsers.
            lock (_callUsers)
                for (int i = 0; i < _callUsers.Count; i++)
                {
                    // Indexed access with ElementAt instead of foreach, because removing an entry
                    // while enumerating the dictionary would throw.
                    var cu = _callUsers.ElementAt(i);
                    if (!usersProviderKeysFromConfig.Contains(cu.Key))
                    {
                        _callUsers.Remove(cu.Key);
                        // Steps back so that position i is read again on the now shorter
                        // dictionary rather than skipped.
                        i--;
                    }
                }
        }

        /// <summary>
        /// Projects groups to anonymous objects carrying only Id, Name and Color for serialization;
        /// the sequence is deferred and runs when enumerated.
        /// </summary>
        private static object ExtractCustomerGroups(IEnumerable<CustomerGroup> customerGroups)
        {
            return customerGroups.Select(g => new { g.Id, g.Name, g.Color });
        }

        /// <summary>
        /// Resolves one customer display field to a serializable value: built-in types read from
        /// the customer and tolerate a null customer, and Custom reads the stored field data. Any
        /// unmatched type or missing data ends in null.
        /// </summary>
        private static object ExtractCustomerFieldData(Customer customer, CustomerFieldData customerFieldData, CustomerField customerField)
        {
            switch (customerField.FieldType)
            {
                case CustomerFieldTypeEnum.City:
                    return customer?.City;
                case CustomerFieldTypeEnum.CountryCode:
                    return customer?.CountryCode;
                case CustomerFieldTypeEnum.Description:
                    return customer?.Description;
                case CustomerFieldTypeEnum.Domain:
                    // The negated "== true" test treats a null customer, a null collection and an
                    // empty collection alike, all giving null.
                    if (!(customer?.EmailDomains?.Any() == true))
                        return null;
                    // Domains are joined into one comma-separated string, whereas emails and
                    // phones below are returned as sequences.
                    return string.Join(", ", customer.EmailDomains.Select(ed => ed.Domain));
                case CustomerFieldTypeEnum.Email:
                    if (!(customer?.Emails?.Any() == true))
                        return null;
                    return customer.Emails.Select(e => e.Email);
                case CustomerFieldTypeEnum.Name:
                    return customer?.Name;
                case CustomerFieldTypeEnum.Phone:
                    if (!(customer?.Phones?.Any() == true))
                        return null;
                    return customer.Phones.Select(p => p.Phone);
                case CustomerFieldTypeEnum.PostalCode:
                    return customer?.PostalCode;
                case CustomerFieldTypeEnum.StreetNumber:
                    return customer?.StreetNo;
                case CustomerFieldTypeEnum.Tags:
                    if (customer == null)
                        return null;
                    // Tags are reduced to their colors and name, the same shape the user Tags
                    // field produces.
                    return customer.CustomerTags.Select(ct => ct.Tag).Select(t => new { t.BackgroundColor, t.BorderColor, t.TextColor, t.Name });
                case CustomerFieldTypeEnum.TimeZone:
                    return customer?.TimeZone.DisplayName;
                case CustomerFieldTypeEnum.Www:
                    return customer?.Web;
                case CustomerFieldTypeEnum.Custom:
                    // A custom value needs both a stored data row and a declared custom type;
                    // otherwise control reaches the break and returns null.
                    if (customerFieldData != null && customerField.CustomFieldType != null)
                    {
                        switch (customerField.CustomFieldType)
                        {
                            case CustomFieldTypeEnum.Date:
                                if (customerFieldData.DateValue == null)
                                    return null;
                                // "d" is the short date pattern of the current culture, so the
                                // text varies with the thread culture.
                                return customerFieldData.DateValue.Value.ToString("d");
                            case CustomFieldTypeEnum.DropDown:
                                return customerFieldData.CustomerFieldItem?.Title;
                            case CustomFieldTypeEnum.Decimal:
                                if (customerFieldData.DoubleValue == null)
                                    return null;
                                return customerFieldData.DoubleValue.Value.ToString();
                            case CustomFieldTypeEnum.CheckBox:
                                // Returns a boxed bool, or null when the box was never set, so the
                                // client can tell unset apart from false.
                                return customerFieldData.CheckBoxValue == null ? (bool?)null : customerFieldData.CheckBoxValue.Value;
                            case CustomFieldTypeEnum.Numeric:
                                if (customerFieldData.LongValue == null)
                                    return null;
                                return customerFieldData.LongValue.Value.ToString();
                            case CustomFieldTypeEnum.MultiLine:
                                return customerFieldData.TextBoxValue;
                            case CustomFieldTypeEnum.Textbox:
                                return customerFieldData.TextBoxValue;
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Resolves one user display field to a serializable value; built-in types read the
        /// membership user and its linked User entity, and Custom reads the stored field data
        /// exactly as the customer variant does.
        /// </summary>
        private static object ExtractUserFieldData(MembershipUserR user, UserFieldData userFieldData, UserField userField)
        {
            switch (userField.FieldType)
            {
                // ext. user
                case UserFieldTypeEnum.AdditionalInformation:
                    return user.User?.UserDetail?.AdditionalInformation;
                case UserFieldTypeEnum.DisplayName:
                    return user.User?.UserDetail?.DisplayName;
                case UserFieldTypeEnum.Email:
                    // Email yields an object with "e" for the primary address and "se" for the
                    // secondary addresses, either of which may be null.
                    return new { e = user.User?.Email, se = user.User?.SecondaryEmails?.Select(se => se.Email) };
                case UserFieldTypeEnum.FirstName:
                    return user.FirstName;
                case UserFieldTypeEnum.Language:
                    return user.Language;
                case UserFieldTypeEnum.LastName:
                    return user.LastName;
                case UserFieldTypeEnum.NoteBesideName:
                    return user.NoteBesideName;
                case UserFieldTypeEnum.Tags:
                    var userTags = user.User?.UserTags;
                    if (userTags == null)
                        return null;
                    return userTags.Select(ct => ct.Tag).Select(t => new { t.BackgroundColor, t.BorderColor, t.TextColor, t.Name });
                case UserFieldTypeEnum.Phone:
                    var phones = user.Phones;
                    if (phones == null)
                        return null;
                    // Blank or whitespace-only phone entries are filtered out; the filtering is
                    // deferred until the result is enumerated.
                    return phones.Where(p => !string.IsNullOrWhiteSpace(p));
                case UserFieldTypeEnum.Role:
                    return user.HighestRole;
                case UserFieldTypeEnum.TimeZone:
                    return user.TimeZone.DisplayName;
                case UserFieldTypeEnum.UserName:
                    return user.UserName;
                case UserFieldTypeEnum.Custom:
                    if (userFieldData != null && userField.CustomFieldType != null)
                    {
                        switch (userField.CustomFieldType.Value)
                        {
                            case CustomFieldTypeEnum.Date:
                                if (userFieldData.DateValue == null)
                                    return null;
                                return userFieldData.DateValue.Value.ToString("d");
                            case CustomFieldTypeEnum.DropDown:
                                return userFieldData.UserFieldItem?.Title;
                            case CustomFieldTypeEnum.Decimal:
                                if (userFieldData.DoubleValue == null)
                                    return null;
                                return userFieldData.DoubleValue.Value.ToString();
                            case CustomFieldTypeEnum.CheckBox:
                                return userFieldData.CheckBoxValue == null ? (bool?)null : userFieldData.CheckBoxValue.Value;
                            case CustomFieldTypeEnum.Numeric:
                                if (userFieldData.LongValue == null)
                                    return null;
                                return userFieldData.LongValue.Value.ToString();
                            case CustomFieldTypeEnum.MultiLine:
                                return userFieldData.TextBoxValue;
                            case CustomFieldTypeEnum.Textbox:
                                return userFieldData.TextBoxValue;
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Builds the client card for a user: identity, contact data, configured display fields
        /// and, when a ticket service and logged-in user are given, recent tickets of the user and
        /// of their customer. Returns null for an unknown key. Callers pass null services to skip
        /// the ticket queries or the fields.
        /// </summary>
        private static PhoneUser UserProviderKey2PhoneUser(string userProviderKey, MembershipUserR loggedUser, ITicketService ticketService, ICallService callService)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            if (user == null)
                return null;

            // The default customer is the first CustomerUser flagged IsDefault; the later lookups
            // repeat this same FirstOrDefault, so they all reach the same customer.
            var customerDefault = user.User.CustomerUsers.FirstOrDefault(cu => cu.IsDefault);
            var cfd = customerDefault?.Customer?.CustomerFieldData?.ToArray();
            var customerDefault2 = user.User.CustomerUsers.FirstOrDefault(cu => cu.IsDefault);
            var cg = customerDefault2?.Customer?.CustomerGroups?.ToArray();
            // These flags gate the later dereferences of the default customer: field data and
            // group data are read only when the default customer has any.
            bool cfdSet = cfd?.Any() == true;
            bool cgSet = cg?.Any() == true;

            // Box field definitions in Index order. A user field is kept only when UserFieldId is
            // set, and a customer field only when the role-specific type is CustomerField and
            // CustomerFieldId is set; ToArray materializes the definitions once.
            var lq =
                callService == null
                ?
                null
                :
                (from df
                in callService.GetCallUserBoxFields().OrderBy(f => f.Index)
                select new
                {
                    df.Type,
                    df.UserSimpleRoleSpecificType,
                    UserField =
                        df.UserFieldId.HasValue
                            ? df.UserField
                            : null,
                    CustomerField =
                        df.UserSimpleRoleSpecificType == UserSimpleRoleDisplayFormFieldTypeEnum.CustomerField && df.CustomerFieldId.HasValue
                            ? df.CustomerField
                            : null
                }).ToArray();

            // Attaches the stored values to each definition: the user's data row matched by field
            // id, the default customer's data row matched by field id, and the whole group
            // collection for a CustomerGroups field.
            var q =
                lq == null
                ?
                null
                :
                (from f
                in lq
                select new
                {
                    f.Type,
                    f.UserField,
                    UserFieldData =
                        f.UserField == null
                            ? null
                            : (user.User.UserFieldData.FirstOrDefault(ufd => ufd.UserFieldId == f.UserField.Id)),
                    f.CustomerField,
                    CustomerFieldData =
                        f.CustomerField == null || !cfdSet
                            ? null
                            : (user.User.CustomerUsers.FirstOrDefault(cu => cu.IsDefault).Customer.CustomerFieldData.FirstOrDefault(fd => fd.CustomerFieldId == f.CustomerField.Id)),
                    CustomerGroupData =
                        f.UserSimpleRoleSpecificType == UserSimpleRoleDisplayFormFieldTypeEnum.CustomerGroups && cgSet
                            ? user.User.CustomerUsers.FirstOrDefault(cu => cu.IsDefault).Customer.CustomerGroups
                            : null
                }).ToArray();

            // Left deferred, so the value extraction runs when Fields is enumerated, for example
            // during serialization, not inside this method.
            var poq = q == null
                ?
                null
                :
                from a
                in q
                select new PhoneUser.Field()
                {
                    // Precedence is user field, then customer field, then customer groups, else
                    // null. A definition with none of these still yields an entry with only its
                    // Type.
                    Val =
                        a.UserField != null
                        ?
                        ExtractUserFieldData(user, a.UserFieldData, a.UserField)
                        :
                        a.CustomerField != null
                        ?
                        ExtractCustomerFieldData(user.User.CustomerUsers.FirstOrDefault(cu => cu.IsDefault)?.Customer, a.CustomerFieldData, a.CustomerField)
                        :
                        a.CustomerGroupData != null
                        ?
                        ExtractCustomerGroups(a.CustomerGroupData)
                        :
                        null,
                    Type = a.Type,
                    Id = a.UserField == null && a.CustomerField == null ? (int?)null : a.UserField != null ? (int?)a.UserField.Id : (int?)a.CustomerField.Id
                };

            IEnumerable<TicketListResult> tickets = null;
            IEnumerable<TicketListResult> tickets2 = null;
            int ticketsOfUserCount = 0;
            int ticketsOfUserCount2 = 0;
            // Ticket lists are filled only when both a ticket service and a logged-in user are
            // supplied; otherwise the lists stay null and the counts stay 0.
            if (ticketService != null && loggedUser != null)
            {
                // Extra AND rule on TicketSummaryState with value 5, appended to both filters only
                // when CallUserClosedTickets is false.
                var viewRule2 = new ViewRule() { IsAND = true, Index = 2, RuleOperator = ViewRuleOperatorEnum.IsNot, RuleField = ViewRuleFieldEnum.TicketSummaryState, ViewRuleValues = new List<ViewRuleValue>() { new ViewRuleValue() { RuleValueInt = 5 } } };

                // First filter: tickets whose client is this user.
                var viewRules = new List<ViewRule>() { new ViewRule() { IsAND = true, Index = 1, RuleOperator = ViewRuleOperatorEnum.Is, RuleField = ViewRuleFieldEnum.TicketClient, ViewRuleValues = new List<ViewRuleValue>() { new ViewRuleValue() { RuleValueString = user.UserProviderKey } } } };
                if (!FENROMEXConfig.loadedConfig.CallUserClosedTickets)
                    viewRules.Add(viewRule2);
                // Newest first by creation time, capped at CallUserTicketsNum; the count below
                // runs the same filter again without the cap, so with 12 matches and a cap of 5
                // the card shows 5 tickets and a count of 12.
                tickets = ticketService.QueryTicketList(viewRules, loggedUser.UserProviderKey, loggedUser.IsOperator, loggedUser.IsSuperOperator, loggedUser.TimeZone, archived: null, baseTicketSet: BaseTicketSetEnum.SuperOperator)
                    .OrderByDescending(t => t.ticket.CreatedUTC).Take(FENROMEXConfig.loadedConfig.CallUserTicketsNum).ToArray();
                ticketsOfUserCount = ticketService.QueryTicketList(viewRules, loggedUser.UserProviderKey, loggedUser.IsOperator, loggedUser.IsSuperOperator, loggedUser.TimeZone, archived: null, baseTicketSet: BaseTicketSetEnum.SuperOperator)
                    .Count();

                // Customer tickets are queried only when the user belongs to a customer (positive
                // CustomerId); otherwise the customer list stays null and its count 0.
                if (user.CustomerId > 0)
                {
                    var viewRules2 = new List<ViewRule>() { new ViewRule() { IsAND = true, Index = 1, RuleOperator = ViewRuleOperatorEnum.Is, RuleField = ViewRuleFieldEnum.Customer, ViewRuleValues = new List<ViewRuleValue>() { new ViewRuleValue() { RuleValueInt = user.CustomerId } } } };
                    if (!FENROMEXConfig.loadedConfig.CallUserClosedTickets)
                        viewRules2.Add(viewRule2);
                    tickets2 = ticketService.QueryTicketList(viewRules2, loggedUser.UserProviderKey, loggedUser.IsOperator, loggedUser.IsSuperOperator, loggedUser.TimeZone, archived: null, baseTicketSet: BaseTicketSetEnum.SuperOperator)
                        .OrderByDescending(t => t.ticket.CreatedUTC).Take(FENROMEXConfig.loadedConfig.CallUserTicketsNum).ToArray();
                    ticketsOfUserCount2 = ticketService.QueryTicketList(viewRules2, loggedUser.UserProviderKey, loggedUser.IsOperator, loggedUser.IsSuperOperator, loggedUser.TimeZone, archived: null, baseTicketSet: BaseTicketSetEnum.SuperOperator)
                        .Count();
                }
            }


            return new PhoneUser()
            {
                FullName = user.FullName,
                Emails =
                    user.User.Email == null
                        ?
                        new string[] { }
                        :
                        new[] { user.Email }.Concat(user.User.SecondaryEmails.Select(e => e.Email)),
                PhoneNumbers = user.User.Phones.Select(p => p.Phone),
                UserProviderKey = user.UserProviderKey,
                HasPhoto = user.HasPhoto,
                PhotoUrlHash = user.PhotoUrlHash,
                Initials = user.Initials,
                Color = user.Color,
                Anonymized = user.User.Anonymized,
                CustomerId = user.CustomerId,
                CustomerName = user.CustomerName,
                IsEndUser = user.IsEndUser,
                IsSmartUser = user.IsSmartUser,
                TicketsOfUser = tickets?.Select(t => new PhoneUserTicket(t)).ToArray(),
                TicketsOfUserCount = ticketsOfUserCount,
                TicketsOfCustomer = tickets2?.Select(t => new PhoneUserTicket(t)).ToArray(),
                TicketsOfCustomerCount = ticketsOfUserCount2,
                Fields = poq
            };
        }

        /// <summary>
        /// Maps one stored call-to-ticket link to the client shape; a null link gives null, and an
        /// unknown user leaves FullName and UserProviderKey null while the ticket data is still
        /// filled.
        /// </summary>
        private static TicketRelation CallSessionInTickets2TicketRelation(CallSessionInTicket csit)
        {
            if (csit == null) return null;

            var user = MembershipR.GetUserByUserProviderKey(csit.UserProviderKey);
            
            return new TicketRelation()
            {
                FullName =  user?.FullName,
                UserProviderKey = user?.UserProviderKey,
                CreationDate = csit.CreationDateUtc,
                TicketSubject = csit.Ticket?.Subject,
                TicketId = csit.TicketId,
                TicketREF = csit.Ticket?.TicketREF
            };
        }

        /// <summary>
        /// Builds the client value of one call field from its stored data row, encoding it as a
        /// string or null.
        /// </summary>
        private static CallFieldData EntityCallField2CallFieldData(CallField callField, Requestor.Domain.Model.Entities.CallFieldData callFieldData, string customField)
        {
            var cfd = new CallFieldData
            {
                Id = callField.Id,
                Required = callField.Required,
            };
            // With no stored row, a value from the PBX event can pre-fill one specific Textbox
            // field whose title matches the fixed literal after ToLower; for any other field the
            // value stays empty.
            var cfdVal = callFieldData ?? (customField != null && callField.CustomFieldType == CustomFieldTypeEnum.Textbox && callField.CustomFieldTitle.ToLower() == "číslo balíku" ? new Requestor.Domain.Model.Entities.CallFieldData() { TextBoxValue = customField } : null);
            // Encoding: a set checkbox gives "1" for true and null for false; otherwise a chosen
            // item gives its id as text, for example item 42 gives "42"; otherwise the text value
            // is used.
            cfd.Val = cfdVal == null ? null : cfdVal.CheckBoxValue != null ? (cfdVal.CheckBoxValue.Value ? "1" : null) : (cfdVal.CallFieldItemId != null ? cfdVal.CallFieldItemId.Value.ToString() : cfdVal.TextBoxValue);
            return cfd;
        }

        private static IEnumerable<CallFieldData> GetCallFieldsDataModels(ICallService callService, string uniqueId, string customField)
        {
            // Pairs each filtered, ordered call field with its first data row for this session, so
            // one query fetches fields and values together.
            var lq =
                from cf
                in callService.GetFilteredAndOrderedCallFieldsAsQueryable()
                select new
                {
                    CallField = cf,
                    CallFieldDataFirstCallSessionUniqueId =
                    cf.CallFieldData.FirstOrDefault(cfd => cfd.CallSessionUniqueId == uniqueId)
                };

            // ToArray ends the database query; the mapping to client models runs afterwards in
            // memory and stays deferred until the caller enumerates.
            var cfdm = lq
                .ToArray()
                .Select(cf => EntityCallField2CallFieldData(cf.CallField, cf.CallFieldDataFirstCallSessionUniqueId, customField));
            return cfdm;
        }

        private static IEnumerable<CallCategoryData> GetCategoriesDataModels(ICategoryService categoryService, string uniqueId)
        {
            // Only categories marked for calls and not disabled are offered; Val is the Id of the
            // first category item already linked to this session, and Required mirrors
            // SelectionRequired.
            var lq = categoryService
                .GetAllCategoriesAsQueryable().Where(wh => wh.ForCalls && !wh.Disabled)
                .Select(c => new CallCategoryData()
                {
                    Id = c.Id,
                    Required = c.SelectionRequired,
                    Val =
                    c.CategoryItems.FirstOrDefault(ci => ci.CallSessions.Any(cs => cs.UniqueId == uniqueId))
                    .Id
                });
            return lq.ToArray();
        }

        /// <summary>
        /// Turns a stored session into the client model; every null service switches off its part.
        /// GetSummary passes only userService2, so its rows get SelectedUser without tickets or
        /// fields, while GetCallSession passes everything. State is always Hangup because stored
        /// sessions are not live.
        /// </summary>
        private static CallSession CallSession2CallSession(Requestor.Domain.Model.Entities.CallSession callSession, MembershipUserR loggedUser, ICallService callService, IUserService userService, ICategoryService categoryService, IUserService userService2, ITicketService ticketService)
        {
            // Direction is taken from the Way prefix, compared case-insensitively: "in..." is
            // incoming, "out..." is outgoing, anything else, including null, is unknown.
            bool? phoneCallIsIn = callSession.Way?.ToLower().StartsWith("in") == true ? new bool?(true) : callSession.Way?.ToLower().StartsWith("out") == true ? new bool?(false) : null;
            // The remote party's number: From for exactly "In", To for anything else.
            string phoneNumber = callSession.Way == "In" ? callSession.From : callSession.To;
            return new CallSession()
            {
                Email = callSession.Email,
                From = callSession.From,
                Line = callSession.Line,
                State = CallSessionStateEnum.Hangup,
                To = callSession.To,
                FileName = callSession.FileName,
                Way = callSession.Way,
                RingingDateUtc = callSession.RingingDateUtc,
                UniqueId = callSession.UniqueId,
                PotentialUsers =
                    userService == null || phoneCallIsIn == null
                    ? null
                    : userService.SearchForUser(phone: phoneCallIsIn.Value ? callSession.From : callSession.To)
                        .Select(u => UserProviderKey2PhoneUser(u.Id, null, null, callService)),
                SelectedUser =
                    userService2 == null
                    ? null
                    : callSession.UserProviderKey == null ? null : UserProviderKey2PhoneUser(callSession.UserProviderKey, loggedUser, ticketService, callService),
                Note = callSession.Note,
                CopyNoteToNewTicket = FENROMEXConfig.loadedConfig.CalNewTicketCopyNote,
                TicketRelations =
                    userService == null
                        ?
                        null
                        :
                        callSession.CallSessionInTickets.OrderBy(csit => csit.CreationDateUtc).Select(csit => CallSessionInTickets2TicketRelation(csit)).ToList(),
                CallFields =
                    callService == null ? null : GetCallFieldsDataModels(callService, callSession.UniqueId, null).ToList(),
                Categories =
                    categoryService == null ? null : GetCategoriesDataModels(categoryService, callSession.UniqueId).ToList(),
                NumberOfPhoneCalls = callService == null ? 0 : callService.GetCallSessions().Where(wh => wh.Way == "In" ? wh.From == phoneNumber : wh.Way == "Out" ? wh.To == phoneNumber : false).Count(),
                LastPhoneCallUtc = callService == null ? null : (DateTime?)callService.GetCallSessions()
                    .Where(wh => wh.Way == "In" ? wh.From == phoneNumber : wh.Way == "Out" ? wh.To == phoneNumber : false)
                    .Select(s => s.RingingDateUtc).OrderByDescending(o => o).FirstOrDefault(),
            };
        }

        /// <summary>
        /// Returns the agent's cached state with pauses, optionally extended by stored sessions up
        /// to CallSessionsLimit, or null when the agent is not registered. Everything runs under
        /// the lock, including the database calls.
        /// </summary>
        public static CallSummary GetSummary(string userProviderKey, bool includingNotActiveCallSessions)
        {
            CallUser resCallUser = null;
            CallUser callUser;
            lock (_callUsers)
            if (_callUsers.TryGetValue(userProviderKey, out callUser))
            {
                ICallService callService = IoCWorker.Resolve<ICallService>();
                if (includingNotActiveCallSessions)
                {
                    // Live sessions use up part of the limit; a null list counts as 0.
                    int callSessionsLimitRemains = CallSessionsLimit - (callUser.CallSessions?.Count ?? 0);
                    if (callSessionsLimitRemains >= 0)
                    {
                        // take added entities from DB
                        Requestor.Domain.Model.Entities.CallSession[] bAdded = callService.GetCallSessions(false, userProviderKey, callUser.CallSessions?.Select(cs => cs.UniqueId)).Take(callSessionsLimitRemains).ToArray();
                        // When nothing extra is found the cached CallUser itself is returned below
                        // instead of a copy.
                        if (bAdded.Any())
                        {
                            IUserService userService = IoCWorker.Resolve<IUserService>();
                            // A separate CallUser is built so the stored rows never enter the
                            // cached live list.
                            resCallUser = new CallUser()
                            {
                                SumPauseReason = callUser.SumPauseReason,
                                QueueRelations = callUser.QueueRelations,
                                CallSessions = bAdded.Select(sbs => CallSession2CallSession(sbs, null, null, null, null, userService, null)).ToList()
                            };
                            // Each live session is inserted at index 0, so they end up before the
                            // stored rows in reverse order: live [A, B] becomes [B, A, stored...].
                            if (callUser.CallSessions != null)
                                callUser.CallSessions.ToList().ForEach(cs => resCallUser.CallSessions.Insert(0, cs));
                        }
                    }
                }

                if (resCallUser == null)
                    resCallUser = callUser;

                // Total is the stored session count plus live sessions still ringing. When no copy
                // was made this value is written onto the cached CallUser itself.
                resCallUser.CallSessionsOverallSum =
                    callService.GetCallSessionsCount(false, userProviderKey, null) + (callUser.CallSessions?.Count(cs => cs.State == CallSessionStateEnum.Ringing) ?? 0);

                return new CallSummary { CallUser = resCallUser, Pauses = _pauses };
            }

            return null;
        }

        /// <summary>
        /// Removes a live session located by the line it rang on, marks it Hangup and returns it
        /// with the owning agent's key; an unknown line, agent or session gives null and a null
        /// key.
        /// </summary>
        public static CallSession HangupCallSession(string uniqueId, string line, out string userProviderKey)
        {
            FENROMEXConfig.UserHook userHook;
            // Line to agent mapping comes from the line-hook config, not from the cache.
            if (FENROMEXConfig.loadedConfig.LineHooks.TryGetValue(line, out userHook))
            {
                CallUser callUser;
                lock (_callUsers)
                if (_callUsers.TryGetValue(userHook.UserProviderKey, out callUser))
                {
                    // SingleOrDefault expects UniqueIds to be unique in the live list, which
                    // PbxEvent keeps by inserting only when no session with that id exists.
                    var callSession = callUser.CallSessions?.SingleOrDefault(cs => cs.UniqueId == uniqueId);
                    if (callSession != null)
                    {
                        // in order to knew user's column our client send "Hangup" not "Ignored"
                        callSession.State = CallSessionStateEnum.Hangup;
                        callUser.CallSessions.Remove(callSession);
                        userProviderKey = callUser.UserProviderKey;
                        return callSession;
                    }
                }
            }

            userProviderKey = null;
            return null;
        }

        public static CallSession GetCallSession(MembershipUserR loggedUser, string uniqueId)
        {
            CallUser callUser;
            // Live sessions take precedence because they hold edits not yet reflected in a freshly
            // loaded stored copy.
            if (_callUsers.TryGetValue(loggedUser.UserProviderKey, out callUser))
            {
                var csOfM = callUser.CallSessions?.SingleOrDefault(cs => cs.UniqueId == uniqueId);
                if (csOfM != null)
                    return csOfM;
            }

            // Falls back to the stored session with every service supplied, so the result carries
            // fields, categories, candidates and ticket lists.
            ICallService callService = IoCWorker.Resolve<ICallService>();
            ITicketService ticketService = IoCWorker.Resolve<ITicketService>();
            var bCs = callService.GetCallSession(uniqueId);
            if (bCs != null)
            {
                IUserService userService = IoCWorker.Resolve<IUserService>();
                ICategoryService categoryService = IoCWorker.Resolve<ICategoryService>();
                var ret = CallSession2CallSession(bCs, loggedUser, callService, userService, categoryService, userService, ticketService);
                return ret;
            }

            return null;
        }

        /// <summary>
        /// Hands a session to ICallService.ProcessCallSession only when the agent is registered and
        /// the session is no longer live; returns true only in that case.
        /// </summary>
        public static bool ProcessCallSession(string uniqueId, string userProviderKey)
        {
            CallUser callUser;
            if (_callUsers.TryGetValue(userProviderKey, out callUser))
            {
                var csOfM = callUser.CallSessions?.SingleOrDefault(cs => cs.UniqueId == uniqueId);
                if (csOfM == null)
                {
                    ICallService callService = IoCWorker.Resolve<ICallService>();
                    callService.ProcessCallSession(uniqueId);
                    return true;
                }
            }

            return false;
        }

        public static void ProcessCallSessions(string userProviderKey, IEnumerable<string> uniqueIds)
        {
            IEnumerable<string> activeCallSessionsUniqueIds;
            // The active ids are copied with ToArray inside the lock, so the filter below works on
            // a snapshot after the lock is released.
            lock (_callUsers)
                activeCallSessionsUniqueIds =
                _callUsers.TryGetValue(userProviderKey, out CallUser cu)
                ?
                cu.CallSessions?.Where(cs => cs.State != CallSessionStateEnum.Hangup).Select(cs => cs.UniqueId).ToArray()
                :
                null;
            // Sessions still live and not hung up are left out. If the agent is unknown or has
            // none active, every id is passed through.
            if (activeCallSessionsUniqueIds?.Any() == true)
                uniqueIds = uniqueIds.Where(id => !activeCallSessionsUniqueIds.Contains(id));

            ICallService callService = IoCWorker.Resolve<ICallService>();
            callService.ProcessCallSessions(userProviderKey, uniqueIds);
        }

        /// <summary>
        /// Keeps the cached session, when present, and the stored session in step; the store is
        /// written even when no live session matches.
        /// </summary>
        public static void UpdateCallSessionNote(string userProviderKey, string uniqueId, string note)
        {
            lock (_callUsers)
                if (_callUsers.TryGetValue(userProviderKey, out CallUser cu))
                {
                    var csOfM = cu.CallSessions?.SingleOrDefault(cs => cs.UniqueId == uniqueId);
                    if (csOfM != null)
                        csOfM.Note = note;
                }

            ICallService callService = IoCWorker.Resolve<ICallService>();
            callService.SetNote(uniqueId, note);
        }

        /// <summary>
        /// Same pattern for a category choice: the cached category value is updated if found, then
        /// the store is written unconditionally.
        /// </summary>
        public static void UpdateCallSessionCategory(string userProviderKey, string uniqueId, int categoryId, int? val)
        {
            lock (_callUsers)
                if (_callUsers.TryGetValue(userProviderKey, out CallUser cu))
                {
                    var category = cu.CallSessions?.SingleOrDefault(cs => cs.UniqueId == uniqueId)?.Categories.SingleOrDefault(c => c.Id == categoryId);
                    if (category != null)
                        category.Val = val;
                }

            ICallService callService = IoCWorker.Resolve<ICallService>();
            callService.SetCategory(uniqueId, categoryId, val);
        }

        /// <summary>
        /// Same pattern for a call field value, using the string encoding from
        /// EntityCallField2CallFieldData.
        /// </summary>
        public static void UpdateCallSessionField(string userProviderKey, string uniqueId, int callFieldId, string val)
        {
            lock (_callUsers)
                if (_callUsers.TryGetValue(userProviderKey, out CallUser cu))
                {
                    var callField = cu.CallSessions?.SingleOrDefault(cs => cs.UniqueId == uniqueId)?.CallFields.SingleOrDefault(c => c.Id == callFieldId);
                    if (callField != null)
                        callField.Val = val;
                }

            ICallService callService = IoCWorker.Resolve<ICallService>();
            callService.CallSessionSaveField(uniqueId, callFieldId, val);
        }

        /// <summary>
        /// Sets the flag on every live session of the agent so that every open tab sees it. An
        /// agent whose list is still null is skipped.
        /// </summary>
        public static void IgnoreCurrentCallSessionsOfUser(string userProviderKey)
        {
            // Only the cached sessions change; nothing is written to ICallService, so the flag
            // disappears with the live sessions.
            lock (_callUsers)
                if (_callUsers.TryGetValue(userProviderKey, out CallUser cu) && cu.CallSessions != null)
                    foreach (var cs in cu.CallSessions)
                        // notify all tabs
                        cs.Ignored = true;
        }

        /// <summary>
        /// Stores new ticket links, reloads all links of the session with their tickets and merges
        /// the new ones into the cached session; returns the full reloaded list.
        /// </summary>
        public static IEnumerable<TicketRelation> CreateTicketRelations(string userProviderKey, string uniqueId, IEnumerable<int> ticketIds)
        {
            ICallService callService = IoCWorker.Resolve<ICallService>();
            // The store is written first because the cached list is filled from the reloaded
            // links, not from the ids.
            callService.CreateRelationBetweenTicketAndCallSession(uniqueId, ticketIds, userProviderKey);
            TicketRelation[] tickets = callService.GetRelatedTickets(uniqueId).Include("Ticket").ToArray().Select(csit => CallSessionInTickets2TicketRelation(csit)).ToArray();

            lock (_callUsers)
                if (_callUsers.TryGetValue(userProviderKey, out CallUser cu))
                {
                    var csOfM = cu.CallSessions?.SingleOrDefault(cs => cs.UniqueId == uniqueId);
                    if (csOfM != null)
                    {
                        // Capacity matches the number of requested ids.
                        if (csOfM.TicketRelations == null)
                            csOfM.TicketRelations = new List<TicketRelation>(ticketIds.Count());
                        // duplicate tabs use the same TicketRelations
                        foreach (int ticketId in ticketIds)
                            // there can be tabs more clients quering for "same" tickets so check for existence
                            if (csOfM.TicketRelations.SingleOrDefault(tr => tr.TicketId == ticketId) == null)
                                csOfM.TicketRelations.Add(tickets.Single(tr => tr.TicketId == ticketId));
                    }
                }

            return tickets;
        }
        
        public static IEnumerable<TicketRelation> DeleteTicketRelation(string userProviderKey, string uniqueId, int ticketId)
        {
            // Removes the link from the cached session first, then from the store, and returns the
            // remaining links read back from the store.
            lock (_callUsers)
                if (_callUsers.TryGetValue(userProviderKey, out CallUser cu))
                {
                    var csOfM = cu.CallSessions?.SingleOrDefault(cs => cs.UniqueId == uniqueId);
                    if (csOfM != null)
                        if (csOfM.TicketRelations != null)
                        {
                            var tr = csOfM.TicketRelations.SingleOrDefault(t => t.TicketId == ticketId);
                            if (tr != null)
                                csOfM.TicketRelations.Remove(tr);
                        }
                }

            ICallService callService = IoCWorker.Resolve<ICallService>();
            callService.DeleteRelationBetweenTicketAndCallSession(uniqueId, ticketId);
            return callService.GetRelatedTickets(uniqueId).Include("Ticket").ToArray().Select(csit => CallSessionInTickets2TicketRelation(csit)).ToArray();
        }

        /// <summary>
        /// Stores the chosen user on the session, builds that user's full card and puts it on the
        /// logged-in agent's own live session when found; a null key clears the selection and
        /// returns null.
        /// </summary>
        public static PhoneUser SetUserOfCallSession(MembershipUserR loggedUser, string uniqueId, string userProviderKey)
        {
            ICallService callService = IoCWorker.Resolve<ICallService>();
            callService.SetUserOfCallSession(uniqueId, userProviderKey);

            ITicketService ticketService = IoCWorker.Resolve<ITicketService>();
            PhoneUser phoneUser = userProviderKey == null ? null : UserProviderKey2PhoneUser(userProviderKey, loggedUser, ticketService, callService);

            lock (_callUsers)
                if (_callUsers.TryGetValue(loggedUser.UserProviderKey, out CallUser cu))
                {
                    var csOfM = cu.CallSessions?.SingleOrDefault(cs => cs.UniqueId == uniqueId);
                    if (csOfM != null)
                        csOfM.SelectedUser = phoneUser;
                }

            return phoneUser;
        }

        /// <summary>
        /// Applies one PBX event under the lock and returns the key of the agent it was applied to,
        /// or null when no agent matched; a new or changed session is returned through callSession.
        /// Queue events flip queue flags; call events create, advance or remove live sessions.
        /// </summary>
        public static string PbxEvent(PbxEvent pbxEvent, string userProviderKey, IEnumerable<Requestor.Domain.Model.Entities.User> potentialUsers, DateTime utcNow, out CallSession callSession)
        {
            callSession = null;
            lock (_callUsers)
            {
                // The agent is found by key first; failing that, by the call's UniqueId in
                // _sessionUsers, which holds only answered calls.
                if (
                    (userProviderKey != null && _callUsers.TryGetValue(userProviderKey, out CallUser cu))
                    ||
                    (pbxEvent.UniqueId != null && _sessionUsers.TryGetValue(pbxEvent.UniqueId, out cu))
                )
                {
                    // A queue name marks an agent event; a queue not in the agent's relations is
                    // ignored, and other event names change nothing.
                    if(pbxEvent.Queue != null)
                    {
                        var queue = cu.QueueRelations.SingleOrDefault(qr => qr.Name == pbxEvent.Queue);
                        if (queue != null)
                            switch (pbxEvent.EventName)
                            {
                                case PbxEventNameType.AgentLogin:
                                    queue.IsLogged = true;
                                    break;
                                case PbxEventNameType.AgentLogout:
                                    queue.IsLogged = false;
                                    break;
                                case PbxEventNameType.AgentPaused:
                                    queue.IsPaused = true;
                                    // The pause reason is kept per agent, not per queue, so the
                                    // last pause or unpause event on any queue decides it.
                                    cu.SumPauseReason = pbxEvent.PauseName;
                                    break;
                                case PbxEventNameType.AgentUnPaused:
                                    queue.IsPaused = false;
                                    cu.SumPauseReason = null;
                                    break;
                            }
                    }
                    else if(pbxEvent.UniqueId != null)
                    {
                        // The list is created on first use so the insert below always has a
                        // target.
                        if (cu.CallSessions == null)
                            cu.CallSessions = new List<Call.CallSession>();
                        callSession = cu.CallSessions?.SingleOrDefault(cs => cs.UniqueId == pbxEvent.UniqueId);

                        // take just new calls
                        if (callSession == null)
                        {
                            callSession = new Call.CallSession();
                            ICallService callService = IoCWorker.Resolve<ICallService>();

                            // new entities from DB
                            ITicketService ticketService = null;
                            // lazy IoC
                            ICategoryService categoryService = IoCWorker.Resolve<ICategoryService>();
                            // adding
                            FillCallSessionFromPbxEvent(callSession, pbxEvent, utcNow, callService, categoryService);

                            // The agent's membership user doubles as the logged-in user for the
                            // ticket lists; with a null key it is null, and the user selection
                            // below is skipped.
                            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);
                            // Only outgoing calls can pick up a link parked by MakeCall; TryRemove
                            // consumes it, so only the first matching call receives it.
                            if (pbxEvent.Direction?.ToLower() == "outgoing")
                            {
                                if (_preparedRelations.TryRemove(new PreparedRelationKey() { phoneNumber = pbxEvent.To, userProviderKey = userProviderKey }, out PreparedRelationValue prv))
                                {
                                    // The parked user is stored and shown only when both that user
                                    // and the agent are known; the ticket link below is created
                                    // regardless.
                                    if (prv.userProviderKey != null && user != null)
                                    {
                                        callService.SetUserOfCallSession(pbxEvent.UniqueId, prv.userProviderKey);
                                        ticketService = IoCWorker.Resolve<ITicketService>();
                                        callSession.SelectedUser = UserProviderKey2PhoneUser(prv.userProviderKey, user, ticketService, callService);
                                    }
                                    callService.CreateRelationBetweenTicketAndCallSession(pbxEvent.UniqueId, new int[] { prv.ticketId }, userProviderKey);
                                    TicketRelation[] callSessionInTickets = callService.GetRelatedTickets(pbxEvent.UniqueId).Include("Ticket").ToArray().Select(csit => CallSessionInTickets2TicketRelation(csit)).ToArray();
                                    // The session was just created, so its relation list was empty
                                    // and the first reloaded relation is the parked ticket.
                                    callSession.TicketRelations.Add(callSessionInTickets[0]);
                                }
                            }

                            // Values pre-filled from the event, such as the custom field, are
                            // written to the store for the new session.
                            foreach (var cfd in callSession.CallFields.Where(cf => cf.Val != null))
                                callService.CallSessionSaveField(callSession.UniqueId, cfd.Id, cfd.Val);
                            if (user != null)
                            {
                                if(callSession.SelectedUser == null)
                                {
                                    if (ticketService == null)
                                        ticketService = IoCWorker.Resolve<ITicketService>();
                                    // Exactly one candidate is selected automatically; zero or
                                    // several leave the choice to the agent.
                                    callSession.SelectedUser = potentialUsers != null && potentialUsers.Count() == 1 ? UserProviderKey2PhoneUser(potentialUsers.First().Id, user, ticketService, callService) : null;
                                }
                                callSession.PotentialUsers = potentialUsers == null ? null : potentialUsers.Select(u => UserProviderKey2PhoneUser(u.Id, null, null, callService));
                            }
                            // A Hangup still produces the session object, but it is not kept in
                            // the live list.
                            if (pbxEvent.EventName != PbxEventNameType.Hangup)
                            {
                                cu.CallSessions.Insert(0, callSession);
                                // Answered calls are registered for routing by UniqueId;
                                // ContainsKey stops a duplicate Add from throwing.
                                if (pbxEvent.EventName == PbxEventNameType.Answered && !_sessionUsers.ContainsKey(pbxEvent.UniqueId))
                                    _sessionUsers.Add(pbxEvent.UniqueId, cu);
                            }
                        }
                        else
                        {
                            // Any event name other than Ringing, Answered or Hangup throws here,
                            // and the lock is released as the exception leaves it.
                            callSession.State = PbxEventName2CallSessionState(pbxEvent.EventName);
                            // Hangup removes the session from the live list and from UniqueId
                            // routing.
                            if (pbxEvent.EventName == PbxEventNameType.Hangup)
                            {
                                cu.CallSessions.Remove(callSession);
                                _sessionUsers.Remove(pbxEvent.UniqueId);
                            }
                            else if (pbxEvent.EventName == PbxEventNameType.Answered && !_sessionUsers.ContainsKey(pbxEvent.UniqueId))
                                _sessionUsers.Add(pbxEvent.UniqueId, cu);
                        }
                    }

                    return cu.UserProviderKey;
                }

                return null;
            }
        }

        /// <summary>
        /// Maps the three call event names to session states; every other name throws
        /// ArgumentException.
        /// </summary>
        private static CallSessionStateEnum PbxEventName2CallSessionState(PbxEventNameType eventName)
        {
            switch (eventName)
            {
                case PbxEventNameType.Ringing:
                    return CallSessionStateEnum.Ringing;
                case PbxEventNameType.Answered:
                    return CallSessionStateEnum.Answered;
                case PbxEventNameType.Hangup:
                    return CallSessionStateEnum.Hangup;
                default:
                    throw new ArgumentException("Invalid event name received: " + eventName.ToString());
            }
        }

        /// <summary>
        /// Initializes a new live session from the event and loads its fields, categories and call
        /// history from the store.
        /// </summary>
        private static void FillCallSessionFromPbxEvent(Call.CallSession callSession, PbxEvent pbxEvent, DateTime utcNow, ICallService callService, ICategoryService categoryService)
        {
            callSession.State = PbxEventName2CallSessionState(pbxEvent.EventName);
            callSession.UniqueId = pbxEvent.UniqueId;
            callSession.From = pbxEvent.From;
            callSession.To = pbxEvent.To;
            callSession.Email = pbxEvent.Email;
            callSession.Line = pbxEvent.Line;
            callSession.Login = pbxEvent.Login;
            // Only exactly "incoming" gives "In"; any other value, including null or "Incoming",
            // gives "Out".
            callSession.Way = pbxEvent.Direction == "incoming" ? "In" : "Out";
            // The ringing time is set only when the first event seen is Ringing; a session first
            // seen on Answered keeps null.
            callSession.RingingDateUtc = pbxEvent.EventName == PbxEventNameType.Ringing ? (DateTime?)utcNow : null;
            callSession.CallFields = GetCallFieldsDataModels(callService, callSession.UniqueId, pbxEvent.CustomField).ToList();
            callSession.Categories = GetCategoriesDataModels(categoryService, callSession.UniqueId).ToList();
            // Starts empty with room for one relation, the one PbxEvent may add from a parked
            // link.
            callSession.TicketRelations = new List<TicketRelation>(1);

            // History is matched on the remote party number, with the same rule as
            // CallSession2CallSession.
            string phoneNumber = callSession.Way == "In" ? callSession.From : callSession.To;
            callSession.NumberOfPhoneCalls = callService.GetCallSessions()
                .Where(wh => wh.Way == "In" ? wh.From == phoneNumber : wh.Way == "Out" ? wh.To == phoneNumber : false).Count();
            callSession.LastPhoneCallUtc = callService.GetCallSessions()
                .Where(wh => wh.Way == "In" ? wh.From == phoneNumber : wh.Way == "Out" ? wh.To == phoneNumber : false)
                .Select(s => s.RingingDateUtc).OrderByDescending(o => o).FirstOrDefault();
        }

        /// <summary>
        /// Starts an outgoing call from the agent, optionally parking a ticket and user link for
        /// the call that follows.
        /// </summary>
        public static void MakeCall(string fromUserProviderKey, string to, int? relatedTicketId, string relatedUserProviderKey)
        {
            // TryAdd keeps an existing entry, so a second call to the same number before the first
            // outgoing event keeps the first link. The dialed number must be non-null for the key
            // hash.
            if (relatedTicketId != null)
                _preparedRelations.TryAdd(new PreparedRelationKey() { userProviderKey = fromUserProviderKey, phoneNumber = to }, new PreparedRelationValue() { ticketId = relatedTicketId.Value, userProviderKey = relatedUserProviderKey });

            // A hook with a non-empty EncryptedPassword uses the remote command channel; otherwise
            // the call is placed through PBX_API on the configured line.
            if (!string.IsNullOrEmpty(GetUserHookFromConfig(fromUserProviderKey, out string line)?.EncryptedPassword))
            {
                SendRemoteCommand(fromUserProviderKey, RemoteCommand.MakeCall, to);
            }
            else
            {
                // An agent without a configured line gets no call.
                if (line != null)
                {
                    PBX_API p = new PBX_API();
                    p.MakeCall(line, to);
                }
            }
        }
        public static void AnswerCall(string fromUserProviderKey)
        {
            SendRemoteCommand(fromUserProviderKey, RemoteCommand.AnswerCall);
        }
        public static void HangupCall(string fromUserProviderKey)
        {
            SendRemoteCommand(fromUserProviderKey, RemoteCommand.HangupCall);
        }
        public static void RejectCall(string fromUserProviderKey)
        {
            SendRemoteCommand(fromUserProviderKey, RemoteCommand.RejectCall);
        }
        /// <summary>
        /// Sends a command through the agent's cached client; agents without a line hook are
        /// ignored.
        /// </summary>
        private static void SendRemoteCommand(string fromUserProviderKey, RemoteCommand remoteCommand, string number = null)
        {
            var apis = _fenromexApis.Value;

            var userHook = GetUserHookFromConfig(fromUserProviderKey, out string line);
            if (userHook != null)
            {
                // The client is keyed by AgentId, so agents sharing an AgentId share one client
                // and its credentials.
                var api = apis.GetOrAdd(userHook.AgentId, new FENROMEX_API(userHook.AgentId, userHook.Password));
                // The returned task is not awaited, so this method returns before the command
                // completes and its outcome is not observed here.
                api.SendRemoteCommandAsync(remoteCommand, number);
            }
        }
        /// <summary>
        /// Finds the one line hook of a user and returns it with its line; the default pair's null
        /// Value signals "not found". SingleOrDefault throws if several lines map to the same user.
        /// </summary>
        private static FENROMEXConfig.UserHook GetUserHookFromConfig(string userProviderKey, out string line)
        {
            var line_userHook = FENROMEXConfig.loadedConfig.LineHooks.SingleOrDefault(lh => lh.Value.UserProviderKey == userProviderKey);
            if (line_userHook.Value != null)
            {
                line = line_userHook.Key;
                return line_userHook.Value;
            }
            line = null;
            return null;
        }
        /// <summary>
        /// Same lookup as GetUserHookFromConfig, returning only the line.
        /// </summary>
        private static string GetLineFromConfig(string userProviderKey)
        {
            var line_userHook = FENROMEXConfig.loadedConfig.LineHooks.SingleOrDefault(lh => lh.Value.UserProviderKey == userProviderKey);
            if (line_userHook.Value != null)
                return line_userHook.Key;
            return null;
        }

        /// <summary>
        /// Logs the agent into a queue on its configured line; the cached queue flags change only
        /// when PbxEvent later receives the matching agent event.
        /// </summary>
        public static void LogIn(string userProviderKey, string queueName)
        {
            var userHooks = FENROMEXConfig.loadedConfig.LineHooks.SingleOrDefault(uh => uh.Value.UserProviderKey == userProviderKey);
            if (userHooks.Value != null)
            {
                PBX_API p = new PBX_API();
                p.AgentLogin(userHooks.Value.AgentId, queueName, userHooks.Key);
            }
        }

        /// <summary>
        /// Pauses the agent with a reason, passing null as the second argument; as with login, the
        /// cached flags and pause reason are updated only by PbxEvent.
        /// </summary>
        public static void SumPause(string userProviderKey, string reason)
        {
            var userHooks = FENROMEXConfig.loadedConfig.LineHooks.SingleOrDefault(uh => uh.Value.UserProviderKey == userProviderKey);
            if (userHooks.Value != null)
            {
                PBX_API p = new PBX_API();
                p.AgentPause(userHooks.Value.AgentId, null, reason);
            }
        }

        /// <summary>
        /// Logs the agent out of one queue; agents without a line hook are ignored.
        /// </summary>
        public static void LogOut(string userProviderKey, string queueName)
        {
            var userHooks = FENROMEXConfig.loadedConfig.LineHooks.SingleOrDefault(uh => uh.Value.UserProviderKey == userProviderKey);
            if (userHooks.Value != null)
            {
                PBX_API p = new PBX_API();
                p.AgentLogout(userHooks.Value.AgentId, queueName);
            }
        }

        /// <summary>
        /// Unpauses the agent, again passing null as the second argument.
        /// </summary>
        public static void SumUnpause(string userProviderKey)
        {
            var userHooks = FENROMEXConfig.loadedConfig.LineHooks.SingleOrDefault(uh => uh.Value.UserProviderKey == userProviderKey);
            if (userHooks.Value != null)
            {
                PBX_API p = new PBX_API();
                p.AgentUnpause(userHooks.Value.AgentId, null);
            }
        }
    }
}
