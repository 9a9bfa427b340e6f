/*
 * Reads, creates, updates and deletes customers together with their user memberships, tags, e-mail
 * domains, descriptions, attachments, photos and per-user grid columns. Reads that take
 * restrictOperatorsAccessToCustomers and a user key go through CustomerQueryRight, so a restricted
 * operator sees only customers reachable through their operator groups. Writes go through the
 * repositories and are committed by the unit of work's SaveChanges. After a save, the Lucene
 * customer index and the users held by MembershipR are updated to match. Changes stamp
 * LastUpdatedUtc and LastUpdatedByUserProviderKey and run automation events, and Update also logs
 * one activity event per changed property, found by reflection through GetEventForProperty.
 */
namespace Requestor.Application.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Web;

    using Interfaces;

    using Core.AutomationEvent;
    using Core.Customers;
    using Core.LuceneStuff;
    using Core.Users;
    using Core.Log;
    using Core.Utils;
    using Domain.Enumerations;
    using Domain.Model.Entities;
    using Domain.Model.Enumerations;
    using Domain.Model.OperationMessages;
    using Domain.Repository;

    using LinqKit;

    /// <summary>
    /// Every dependency is injected through the constructor. Changes made through the repositories
    /// are committed by calls to _unitOfWork.SaveChanges, and several methods make that call more
    /// than once.
    /// </summary>
    public class CustomerService : ICustomerService
    {
        private ICustomerRepository _customerRepository;

        private ICustomerUserRepository _customerUserRepository;

        private ISlaRepository _slaRepository;

        private IServiceMailboxRepository _serviceMailboxRepository;

        private ICustomerEmailDomainRepository _customerEmailDomainRepository;

        private ICustomerAttachmentRepository _customerAttachmentRepository;

        private ICustomerDescriptionRepository _customerDescriptionRepository;

        private ICustomerGridColumnRepository _customerGridColumnRepository;

        private ICustomerFieldRepository _customerFieldRepository;

        private ICustomerFieldItemRepository _customerFieldItemRepository;

        private ICustomerFieldInCustomerRepository _customerFieldInCustomerRepository;

        private ICustomerGroupRepository _customerGroupRepository;

        private ITicketRepository _ticketRepository;

        private IProductItemRepository _productItemRepository;

        private IEventService _eventService;

        private ITagService _tagService;

        private IUnitOfWork _unitOfWork;

        /// <summary>
        /// For collection properties compared in GetEventForProperty, this gives the path that
        /// GetPropValue reads from each item to get its string value. For example, each CustomerTag
        /// yields its Tag.Name. A collection property that is missing here is not compared and is
        /// only logged.
        /// </summary>
        Dictionary<string, string> propertyNamesForListSelector = new Dictionary<string, string>()
        {
            { "Emails", "Email" },
            { "Phones", "Phone" },
            { "EmailDomains", "Domain" },
            { "CustomerTags", "Tag.Name" },
        };

        Dictionary<string, string> propertyNamesForEvent = new Dictionary<string, string>()
        {
            { "Web", "WWW" },
            { "Emails", "Email" },
            { "Phones", "Phone" },
            { "EmailDomains", "Domain" },
            { "CustomerTags", "Tags" },
        };

        /// <summary>
        /// The constructor only stores the injected services and checks none of them for null.
        /// </summary>
        public CustomerService(ICustomerRepository customerRepository, ICustomerUserRepository customerUserRepository,
            ISlaRepository slaRepository, IServiceMailboxRepository serviceMailboxRepository,
            ICustomerEmailDomainRepository customerEmailDomainRepository, ICustomerAttachmentRepository customerAttachmentRepository,
            IUnitOfWork unitOfWork, ICustomerDescriptionRepository customerDescriptionRepository, ICustomerGridColumnRepository customerGridColumnRepository, 
            ICustomerFieldRepository customerFieldRepository, IEventService eventService, ITagService tagService, 
            ICustomerGroupRepository customerGroupRepository, ITicketRepository ticketRepository, 
            ICustomerFieldItemRepository customerFieldItemRepository, ICustomerFieldInCustomerRepository customerFieldInCustomerRepository, 
            IProductItemRepository productItemRepository)
        {
            _customerRepository = customerRepository;
            _customerDescriptionRepository = customerDescriptionRepository;
            _unitOfWork = unitOfWork;
            _customerAttachmentRepository = customerAttachmentRepository;
            _customerUserRepository = customerUserRepository;
            _slaRepository = slaRepository;
            _serviceMailboxRepository = serviceMailboxRepository;
            _customerEmailDomainRepository = customerEmailDomainRepository;
            _customerGridColumnRepository = customerGridColumnRepository;
            _customerFieldRepository = customerFieldRepository;
            _eventService = eventService;
            _tagService = tagService;
            _customerFieldItemRepository = customerFieldItemRepository;
            _customerFieldInCustomerRepository = customerFieldInCustomerRepository;
            _customerGroupRepository = customerGroupRepository;
            _ticketRepository = ticketRepository;
            _productItemRepository = productItemRepository;
        }

        /// <summary>
        /// Loads every customer sorted by name, with no rights filter.
        /// </summary>
        public List<Customer> GetAll()
        {
            return _customerRepository.Query().OrderBy(c => c.Name).ToList();
        }

        /// <summary>
        /// Unlike CustomerQueryRight, this applies no rights filter.
        /// </summary>
        public IQueryable<Customer> Query()
        {
            return _customerRepository.Query();
        }

        /// <summary>
        /// Returns the rights-filtered customers with their user and ticket counts. A null or empty
        /// firstLetter turns the letter filter off. Otherwise the first character of the name is
        /// compared in upper case, so an a matches both Acme and alpha. The result is a query and
        /// only runs when enumerated.
        /// </summary>
        public IQueryable<CustomerAndUsersCount> GetAllWithUsersCount(bool restrictOperatorsAccessToCustomers, string userProviderKey, string firstLetter)
        {
            return CustomerQueryRight(restrictOperatorsAccessToCustomers, userProviderKey)
                 .Where(x => string.IsNullOrEmpty(firstLetter) || x.Name.Substring(0, 1).ToUpper() == firstLetter.ToUpper())

                 .Select(c => new CustomerAndUsersCount
                 {
                     Customer = c,
                     UsersCount = c.Users.Count,
                     TicketsCount = c.Tickets.Count,
                     NumberOfOpenedTickets = c.Tickets.Count(cn => !cn.Closed),
                     NumberOfClosedTickets = c.Tickets.Count(cn => cn.Closed),
                 });
        }

        /// <summary>
        /// Stores a new customer, then adds it to the Lucene customer index, logs a NewCustomer
        /// activity event and runs the CustomerCreated automations, in that order.
        /// </summary>
        public void Insert(Customer customer, string userProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            // The customer is stamped before the save, so the stamp is stored with the new row.
            _customerRepository.Insert(customer);
            customer.LastUpdatedUtc = DateTime.UtcNow;
            customer.LastUpdatedByUserProviderKey = userProviderKey;

            // Indexing, the activity event and the automations run only after SaveChanges returns,
            // so a failed save throws before any of them happen.
            _unitOfWork.SaveChanges();

            LuceneCustomers.AddCustomer(customer);

            // The user's FullName is copied into the event, so the key has to resolve to an
            // existing user.
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            _eventService.InsertUserActivityLog(new Event()
            {
                DateAddUTC = DateTime.UtcNow,
                Type = Domain.Enumerations.EventTypeEnum.NewCustomer,
                FullName = user.FullName,
                UserProviderKey = userProviderKey,
                CustomerId = customer.Id,
                CustomerName = customer.Name,
            });

            AutomationEventActionCore.CheckAndRunAutomationEvents(customer, AutomationEventSourceEnum.CustomerCreated, actionInterfaceSource);
        }

        /// <summary>
        /// Copies the editable fields of the given customer onto the stored one with the same Id
        /// and logs a ChangeCustomerProperty event for each changed value. The input's
        /// CustomerFieldData must not be null because it is iterated. Null EmailDomains and
        /// CustomerTags are treated as empty.
        /// </summary>
        public void Update(Customer customer, string userProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            Customer dbCustomer = _customerRepository.Get(customer.Id);

            // Replacing null with empty lists keeps the comparisons below from failing. It also
            // means a missing list counts as no domains or no tags, so the stored ones are
            // removed.
            if (customer.EmailDomains == null)
            {
                customer.EmailDomains = new List<CustomerEmailDomain>();
            }

            if (customer.CustomerTags == null)
            {
                customer.CustomerTags = new List<CustomerTag>();
            }


            // These properties are compared by reflection, and each name must be a public property
            // of Customer. Collection properties are compared only if they are also keys of
            // propertyNamesForListSelector.
            List<string> properties = new List<string>()
            {
                "Name",
                "Description",
                "StreetNo",
                "City",
                "PostalCode",
                "CountryCode",
                "TimeZone",
                "Web",
                "Emails",
                "Phones",
                "EmailDomains",
                "CustomerTags",
            };

            // Events are computed before any value is copied. After the copy, dbCustomer would
            // equal the input and no change would be found.
            List<Event> eventsForCreate = GetEventsForCustomerProperties(customer, dbCustomer, properties, user);

            dbCustomer.Name = customer.Name;
            dbCustomer.Description = customer.Description;
            dbCustomer.StreetNo = customer.StreetNo;
            dbCustomer.City = customer.City;
            dbCustomer.PostalCode = customer.PostalCode;
            dbCustomer.CountryCode = customer.CountryCode;
            // Emails and phones are replaced wholesale: the stored collection is cleared and the
            // incoming one is assigned in its place.
            dbCustomer.Emails.Clear();
            dbCustomer.Emails = customer.Emails;
            dbCustomer.Phones.Clear();
            dbCustomer.Phones = customer.Phones;
            dbCustomer.TimeZone = customer.TimeZone;
            dbCustomer.Web = customer.Web;
            // E-mail domains are merged by their Domain text. Stored domains missing from the
            // input are deleted through their repository, and input domains not yet stored are
            // added. Example: stored a.com and b.com with input b.com and c.com deletes a.com,
            // keeps b.com and adds c.com. The text comparison is exact, so case matters.
            foreach (var cedDb in dbCustomer.EmailDomains.ToList())
            {
                if (!customer.EmailDomains.Any(fr => fr.Domain == cedDb.Domain))
                {
                    _customerEmailDomainRepository.Delete(cedDb);
                }
            }

            foreach (var ced in customer.EmailDomains)
            {
                if (!dbCustomer.EmailDomains.Any(fr => fr.Domain == ced.Domain))
                {
                    dbCustomer.EmailDomains.Add(ced);
                }
            }

            // Tags are compared as comma-joined name lists, so a change in order alone also counts
            // as a change. Only when the lists differ does the tag service set the customer's tags
            // to the input names.
            if (String.Join(", ", customer.CustomerTags.Select(sl => sl.Tag.Name)) != String.Join(", ", dbCustomer.CustomerTags.Select(sl => sl.Tag.Name)))
            {
                _tagService.SetTagsTo(customer.Id, null, customer.CustomerTags.Select(sl => sl.Tag.Name).ToList(), userProviderKey, TagTypeEnum.UserAndCompany);
            }

            // Custom field values are matched by CustomerFieldId. A value with no stored
            // counterpart is added as it is and logs no event. A matched value first logs events
            // for its six value fields and then has those fields copied.
            foreach (var cfd in customer.CustomerFieldData)
            {
                var cFD = dbCustomer.CustomerFieldData.FirstOrDefault(fr => fr.CustomerFieldId == cfd.CustomerFieldId);

                if (cFD == null)
                {
                    dbCustomer.CustomerFieldData.Add(cfd);
                }
                else
                {
                    eventsForCreate.AddRange(GetEventsForCustomerFieldDataProperties(customer.Name, customer.Id, cfd, cFD, new List<string>()
                    {
                        "CheckBoxValue",
                        "DateValue",
                        "DoubleValue",
                        "TextBoxValue",
                        "LongValue",
                        "CustomerFieldItemId",
                    }, user));

                    cFD.CheckBoxValue = cfd.CheckBoxValue;
                    cFD.DateValue = cfd.DateValue;
                    cFD.DoubleValue = cfd.DoubleValue;
                    cFD.TextBoxValue = cfd.TextBoxValue;
                    cFD.LongValue = cfd.LongValue;
                    cFD.CustomerFieldItemId = cfd.CustomerFieldItemId;
                }
            }
            
            // Stamps the customer and runs the CustomerUpdated automations before the save, so the
            // stamp is saved with the other changes.
            LastUpdatedRefresh(dbCustomer, userProviderKey, actionInterfaceSource);

            _customerRepository.Update(dbCustomer);
            _unitOfWork.SaveChanges();

            // Activity events are written only after the save has succeeded.
            foreach (var ev in eventsForCreate)
            {
                _eventService.InsertUserActivityLog(ev);
            }

            LuceneCustomers.UpdateCustomer(dbCustomer);

            // The member keys are collected first, and each member user is then refreshed in
            // MembershipR once the changes are saved.
            foreach (var u in dbCustomer.Users.Select(x => x.UserProviderKey).ToList())
            {
                MembershipR.RefreshUserByUserProviderKey(u);
            }
        }

        public Customer Get(int id)
        {
            return _customerRepository.Get(id);
        }

        /// <summary>
        /// Returns null both when the customer does not exist and when the rights filter hides it
        /// from this user, so callers cannot tell the two apart.
        /// </summary>
        public Customer Get(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey)
        {
            return CustomerQueryRight(restrictOperatorsAccessToCustomers, userProviderKey).FirstOrDefault(f => f.Id == id);
        }

        /// <summary>
        /// Deletes a customer the caller is allowed to see. Rows that hold history are detached
        /// from it, and rows that belong to it are removed. CheckAndSetIsDefault runs first. If it
        /// fails, including for a missing or hidden customer, nothing is changed and its message is
        /// returned.
        /// </summary>
        public OperationMessage Delete(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            var dbCustomer = Get(id, restrictOperatorsAccessToCustomers, userProviderKey);

            // On success, this call has already moved the default flag of the affected users to
            // their remaining customer. That change is saved together with the delete below.
            var operationMessage = CheckAndSetIsDefault(dbCustomer);

            if (operationMessage.Success)
            {
                MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
                // The event records the customer's name but no CustomerId.
                _eventService.InsertUserActivityLog(new Event()
                {
                    DateAddUTC = DateTime.UtcNow,
                    Type = Domain.Enumerations.EventTypeEnum.DeleteCustomer,
                    FullName = user.FullName,
                    UserProviderKey = userProviderKey,
                    CustomerName = dbCustomer.Name
                });

                // Tickets, service mailboxes, activity events, automation logs and time records
                // are kept but lose their link to the customer.
                foreach (var ticket in dbCustomer.Tickets)
                {
                    ticket.CustomerId = null;
                }

                foreach (var sm in _serviceMailboxRepository.Query().Where(x => x.CustomerId == id).ToList())
                {
                    sm.CustomerId = null;
                }

                foreach (var ev in _eventService.GetAllAsQueryable().Where(wh => wh.CustomerId == id).ToList())
                {
                    ev.CustomerId = null;
                }

                foreach (var automationEventLog in dbCustomer.AutomationEventLogs)
                {
                    automationEventLog.CustomerId = null;
                }

                foreach (var tr in dbCustomer.TrackTimeRecords)
                {
                    tr.CustomerId = null;
                }

                // Product items are removed together with their dependencies, iterating over a
                // copy of the collection.
                foreach (var pi in dbCustomer.ProductItems.ToList())
                {
                    _productItemRepository.DeleteDependencies(pi);
                    _productItemRepository.Delete(pi);
                }

                // E-mails and phones belong to the customer and go with it.
                dbCustomer.Emails.Clear();
                dbCustomer.Phones.Clear();

                // User keys are captured while the Users collection can still be read before the
                // delete. Those users are refreshed only after the save.
                List<string> usersToRefresh = dbCustomer.Users.Select(x => x.UserProviderKey).ToList();

                _customerRepository.Delete(id);
                _unitOfWork.SaveChanges();

                foreach (var u in usersToRefresh)
                {
                    MembershipR.RefreshUserByUserProviderKey(u);
                }

                // The automations receive the deleted in-memory customer object, with a fresh
                // LastUpdatedUtc and the CustomerDeleted source.
                LuceneCustomers.DeleteCustomer(id);

                dbCustomer.LastUpdatedUtc = DateTime.UtcNow;

                AutomationEventActionCore.CheckAndRunAutomationEvents(dbCustomer, AutomationEventSourceEnum.CustomerDeleted, actionInterfaceSource);
            }

            return operationMessage;
        }

        /// <summary>
        /// Prepares a deletion for the users whose default customer this is. For each such user it
        /// counts their memberships in other customers, and if any user has more than one, the
        /// delete is refused with an error listing their user names. Otherwise, each user's one
        /// other membership, if any, becomes their default. Example: a user whose default is
        /// customer 1 and who also belongs to 2 and 3 blocks the delete, while membership in 2
        /// alone makes 2 their default. A null customer gives CustomerDoesNotExist. Nothing is
        /// saved here.
        /// </summary>
        private OperationMessage CheckAndSetIsDefault(Customer customer)
        {
            if (customer != null)
            {
                List<string> moreThanTwoCustomers = new List<string>();

                List<string> users = customer.Users.Where(cu => cu.IsDefault).Select(cu => cu.UserProviderKey).ToList();
                
                foreach (var userProviderKey in users)
                {
                    int numberOfCustomersForUser = _customerUserRepository.Query().Count(cu => ((cu.UserProviderKey == userProviderKey) && (cu.CustomerId != customer.Id)));
                    if (numberOfCustomersForUser > 1)
                    {
                        moreThanTwoCustomers.Add(MembershipR.GetUserByUserProviderKey(userProviderKey).UserName);
                    }
                }

                if (moreThanTwoCustomers.Any())
                {
                    return new OperationMessage(Localization.UserHasMoreThanTwoCustomers + " " + String.Join(", ", moreThanTwoCustomers), MessageType.Error);
                }

                foreach (var userProviderKey in users)
                {
                    var dbCustomerUser = _customerUserRepository.Query().Where(cu => cu.UserProviderKey == userProviderKey && cu.CustomerId != customer.Id).FirstOrDefault();
                    if (dbCustomerUser != null)
                    {
                        dbCustomerUser.IsDefault = true;
                        _customerUserRepository.Update(dbCustomerUser);
                    }
                }

                return new OperationMessage("OK", MessageType.Success);
            }

            return new OperationMessage(Localization.CustomerDoesNotExist, MessageType.Error);
        }
        /// <summary>
        /// Returns the keys of the users who belong to the given customer.
        /// </summary>
        public List<string> GetAllUsers(int customerId)
        {
            return _customerUserRepository.Query().Where(x => x.CustomerId == customerId).Select(x => x.UserProviderKey).ToList();
        }
        /// <summary>
        /// Returns one key per membership and removes no duplicates, so a user in two customers
        /// appears twice.
        /// </summary>
        public List<string> GetAnyCustomerUsers()
        {
            return _customerUserRepository.Query().Select(x => x.UserProviderKey).ToList();
        }

        /// <summary>
        /// Makes this customer the user's only customer and their default, removing their
        /// memberships in every other customer.
        /// </summary>
        public void SetUserToCustomer(string userProviderKey, int customerId, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            SetUserToCustomers(userProviderKey, new List<int>() { customerId }, customerId, whoDidItUserProviderKey, actionInterfaceSource);
        }

        public void SetUserToCustomer(string userProviderKey, int customerId, bool canAccessOthersTickets, bool canManageOthersTickets, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            // SetUserToCustomers replaces all of the user's memberships with this single customer.
            // The rights are then applied when they are true, or when the user was a member already
            // (a kept membership keeps its rights); a fresh membership starts without them.
            bool wasMember = _customerUserRepository.Query().Any(cu => cu.UserProviderKey == userProviderKey && cu.CustomerId == customerId);
            SetUserToCustomers(userProviderKey, new List<int>() { customerId }, customerId, whoDidItUserProviderKey, actionInterfaceSource);
            if (canAccessOthersTickets || wasMember)
            {
                ChangeAccessOthersTickets(userProviderKey, customerId, canAccessOthersTickets, actionInterfaceSource);
            }
            // Access is applied before manage because ChangeManageOthersTickets grants manage only
            // when access is already set. Example: a new member with access false and manage true
            // skips the access call, and the manage call is then refused, so neither right is
            // granted.
            if (canManageOthersTickets || wasMember)
            {
                ChangeManageOthersTickets(userProviderKey, customerId, canManageOthersTickets, actionInterfaceSource);    
            }
        }

        /// <summary>
        /// Brings the user's memberships to exactly customerIds and sets the default membership.
        /// The list is normalised first. A null list counts as empty, and a default missing from
        /// the list is added to the list that was passed in. Duplicates are then dropped, and when
        /// no default is given the first id becomes the default. Example: ids 3, 5, 3 with no
        /// default become 3, 5 with default 3. An empty list removes every membership and sets no
        /// default. The user key must resolve to an existing user.
        /// </summary>
        public void SetUserToCustomers(string userProviderKey, List<int> customerIds, int? defaultCustomer, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            if (customerIds == null)
            {
                customerIds = new List<int>();
            }
            if (defaultCustomer.HasValue && !customerIds.Contains(defaultCustomer.Value))
            {
                customerIds.Add(defaultCustomer.Value);
            }
            customerIds = customerIds.Distinct().ToList();
            if (!defaultCustomer.HasValue && customerIds.Any())
            {
                defaultCustomer = customerIds.FirstOrDefault();
            }

            // The current default is read before anything changes, so the default flags below are
            // touched only when the default actually moves.
            int? dbDefaultCustomerId = _customerUserRepository.Query()
                                    .Where(cu => cu.UserProviderKey == userProviderKey && cu.IsDefault)
                                    .FirstOrDefault()
                                    ?.CustomerId;

            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            DateTime now = DateTime.UtcNow;
            // Each membership outside the list is deleted, and its customer is stamped and runs
            // its CustomerUpdated automations.
            foreach (CustomerUser cu in _customerUserRepository.Query().Where(cu => cu.UserProviderKey == userProviderKey && !customerIds.Contains(cu.CustomerId)))
            {
                LogChangeForCustomer(cu.CustomerId, now, whoDidItUserProviderKey, actionInterfaceSource);
                _customerUserRepository.Delete(cu);
            }

            // Missing memberships are inserted without setting the default flag or the ticket
            // rights. Each one stamps its customer in the same way.
            foreach (int customerId in customerIds.Where(c => !_customerUserRepository.Query()
                                                                .Where(cu => cu.UserProviderKey == userProviderKey)
                                                                .Select(cu => cu.CustomerId)
                                                                .Contains(c)))
            {
                CustomerUser customerUser = new CustomerUser();
                customerUser.UserProviderKey = userProviderKey;
                customerUser.CustomerId = customerId;
                _customerUserRepository.Insert(customerUser);
                LogChangeForCustomer(customerUser.CustomerId, now, whoDidItUserProviderKey, actionInterfaceSource);
            }

            // This save lets the queries below see the inserted and deleted rows when they look up
            // the membership to flag by customer id.
            _unitOfWork.SaveChanges();

            // When the default moves, the old flag is cleared if that membership still exists, and
            // the new default customer's membership is flagged. The second save commits both,
            // together with the user's stamp.
            if (defaultCustomer.HasValue && dbDefaultCustomerId != defaultCustomer)
            {
                var defaultCu = _customerUserRepository.Query()
                    .Where(cu => cu.UserProviderKey == userProviderKey && cu.IsDefault)
                    .FirstOrDefault();

                if (defaultCu != null)
                {
                    defaultCu.IsDefault = false;
                    _customerUserRepository.Update(defaultCu);
                }

                var newDefaultCu = _customerUserRepository.Query()
                    .Where(cu => cu.UserProviderKey == userProviderKey && cu.CustomerId == defaultCustomer.Value)
                    .FirstOrDefault();

                if (newDefaultCu != null)
                {
                    newDefaultCu.IsDefault = true;
                    _customerUserRepository.Update(newDefaultCu);
                }
            }

            user.User.LastUpdatedUtc = now;
            user.User.LastUpdatedByUserProviderKey = whoDidItUserProviderKey;

            _unitOfWork.SaveChanges();

            // The user is refreshed in MembershipR, and their UserUpdated automations run once
            // after all the changes.
            MembershipR.RefreshUserByUserProviderKey(userProviderKey);

            AutomationEventActionCore.CheckAndRunAutomationEvents(user.User, AutomationEventSourceEnum.UserUpdated, actionInterfaceSource);
        }

        /// <summary>
        /// Adds one membership with the given ticket rights and leaves the existing memberships
        /// alone. If the user already belongs to the customer, nothing happens, including no change
        /// to rights. The new membership becomes the default only when the user has no default yet.
        /// Rights are stored exactly as passed, without the coupling of access and manage that
        /// ChangeManageOthersTickets applies.
        /// </summary>
        public void AddUserToCustomer(string userProviderKey, int customerId, bool canAccessOthersTickets, bool canManageOthersTickets, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            var exist = _customerUserRepository.Query().Any(cu => cu.UserProviderKey == userProviderKey && cu.CustomerId == customerId);

            if (!exist)
            {
                bool defaultCustomerExist = _customerUserRepository.Query().Any(x => x.UserProviderKey == userProviderKey && x.IsDefault);
                MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);

                DateTime now = DateTime.UtcNow;
                CustomerUser cu = new CustomerUser();
                cu.UserProviderKey = userProviderKey;
                cu.CustomerId = customerId;
                cu.IsDefault = !defaultCustomerExist;
                cu.CanAccessOthersTickets = canAccessOthersTickets;
                cu.CanManageOthersTickets = canManageOthersTickets;
                _customerUserRepository.Insert(cu);

                LogChangeForCustomer(customerId, now, whoDidItUserProviderKey, actionInterfaceSource);

                user.User.LastUpdatedUtc = now;
                user.User.LastUpdatedByUserProviderKey = whoDidItUserProviderKey;

                _unitOfWork.SaveChanges();

                MembershipR.RefreshUserByUserProviderKey(userProviderKey);

                AutomationEventActionCore.CheckAndRunAutomationEvents(user.User, AutomationEventSourceEnum.UserUpdated, actionInterfaceSource);
            }
        }

        /// <summary>
        /// Adds the membership with both ticket rights turned off.
        /// </summary>
        public void AddUserToCustomer(string userProviderKey, int customerId, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            AddUserToCustomer(userProviderKey, customerId, false, false, whoDidItUserProviderKey, actionInterfaceSource);
        }

        /// <summary>
        /// Stamps the customer and runs its CustomerUpdated automations. It saves nothing, so the
        /// stamp is persisted by the caller's SaveChanges. The customer id must exist.
        /// </summary>
        private void LogChangeForCustomer(int customerId, DateTime changeTime, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            Customer customer = _customerRepository.Get(customerId);
            customer.LastUpdatedUtc = changeTime;
            customer.LastUpdatedByUserProviderKey = whoDidItUserProviderKey;

            AutomationEventActionCore.CheckAndRunAutomationEvents(customer, AutomationEventSourceEnum.CustomerUpdated, actionInterfaceSource);
        }



        /// <summary>
        /// Removes all of the user's memberships and returns true, or returns false and changes
        /// nothing when there are none. Each affected customer is stamped and runs its
        /// CustomerUpdated automations. Unlike SetUserToCustomers, no UserUpdated automation runs
        /// here. If the user cannot be found, only the user stamp is skipped.
        /// </summary>
        public bool RemoveUserFromAnyCustomer(string userProviderKey, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            List<CustomerUser> customerUsers = _customerUserRepository.Query().Where(x => x.UserProviderKey == userProviderKey).ToList();
            if (customerUsers.Any())
            {
                foreach (var c in customerUsers)
                {
                    // The customer is read through the navigation property before the membership
                    // that leads to it is deleted.
                    var customer = c.Customer;
                    _customerUserRepository.Delete(c);
                    LastUpdatedRefresh(customer, whoDidItUserProviderKey, actionInterfaceSource);
                }
                MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
                if (user != null)
                {
                    user.User.LastUpdatedUtc = DateTime.UtcNow;
                    user.User.LastUpdatedByUserProviderKey = whoDidItUserProviderKey;
                }
                _unitOfWork.SaveChanges();

                MembershipR.RefreshUserByUserProviderKey(userProviderKey);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the customer of the user's default membership. The result is null when the user
        /// has no default, even if they belong to other customers.
        /// </summary>
        public Customer GetCustomerForUser(string userProviderKey)
        {
            CustomerUser cu = _customerUserRepository.Query().FirstOrDefault(x => x.UserProviderKey == userProviderKey && x.IsDefault);

            if (cu == null)
            {
                return null;
            }

            return _customerRepository.Get(cu.CustomerId);
        }

        public List<Customer> GetCustomersForUser(string userProviderKey)
        {
            List<int> customersIds = _customerUserRepository.Query().Where(x => x.UserProviderKey == userProviderKey).Select(cu => cu.CustomerId).ToList();
            return _customerRepository.Query().Where(c => customersIds.Contains(c.Id)).ToList();
        }

        /// <summary>
        /// Performs the same default lookup but returns only the name. With no default membership,
        /// it returns an empty name instead of null.
        /// </summary>
        public string GetCustomerNameForUser(string userProviderKey)
        {
            CustomerUser customerUser = _customerUserRepository.Query().FirstOrDefault(x => x.UserProviderKey == userProviderKey && x.IsDefault);
            if (customerUser != null)
            {
                return _customerRepository.Query().Where(x => x.Id == customerUser.CustomerId).Select(x => x.Name).FirstOrDefault();
            }
            return "";
        }

        /// <summary>
        /// Only the input is lowercased, so a stored domain matches only if it is lowercase too,
        /// and a null argument throws on ToLower. Disabled customers are skipped, and the first
        /// match is returned when several customers share the domain.
        /// </summary>
        public Customer GetActiveCustomerByEmailDomain(string emailDomain)
        {
            emailDomain = emailDomain.ToLower();
            return _customerRepository.Query().Where(x => !x.Disabled && x.EmailDomains.Where(xx => xx.Domain == emailDomain).Any()).FirstOrDefault();
        }

        /// <summary>
        /// Returns the distinct upper-case first letters of the visible customers' names, for use
        /// with the firstLetter filter of GetAllWithUsersCount. Empty or null names are skipped.
        /// Example: acme, Alpha and beta give A and B.
        /// </summary>
        public List<string> GetFirstLetters(bool restrictOperatorsAccessToCustomers, string userProviderKey)
        {
            return CustomerQueryRight(restrictOperatorsAccessToCustomers, userProviderKey)
                .Where(x => !string.IsNullOrEmpty(x.Name))
                .Select(x => x.Name.Substring(0, 1).ToUpper())
                .Distinct()
                .OrderBy(x => x).ToList();
        }

        /// <summary>
        /// This is the base query for every rights-checked read. The query is narrowed only when
        /// the flag is on and the user is an operator who is neither administrator nor super
        /// operator. It then keeps customers in a customer group that grants access to an operator
        /// group containing the user. Everyone else sees all customers. Because of &amp;&amp;, the
        /// user is dereferenced only when the flag is on, and in that case must exist.
        /// </summary>
        public IQueryable<Customer> CustomerQueryRight(bool restrictOperatorsAccessToCustomers, string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            IQueryable<Customer> result = _customerRepository.Query();
            if (restrictOperatorsAccessToCustomers && (user.IsOperator && (!user.IsAdministrator && !user.IsSuperOperator)))
            {
                result = result.Where(wh => wh.CustomerGroups.Any(cg => cg.OperatorAccessToCustomerGroups.Any(oatcg => oatcg.OperatorGroup.Users.Any(u => u.UserProviderKey == userProviderKey))));
            }
            return result;
        }

        /// <summary>
        /// Returns null when the attachment is missing or when the rights filter hides its customer
        /// from the user.
        /// </summary>
        public CustomerAttachment GetAttachment(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey)
        {
            CustomerAttachment ca = _customerAttachmentRepository.Get(id);
            if (ca == null || Get(ca.CustomerId, restrictOperatorsAccessToCustomers, userProviderKey) == null)
            {
                return null;
            }

            return ca;
        }

        /// <summary>
        /// Attachments that are missing or not visible are ignored without error. The stored file
        /// is deleted before the row, and the row deletion and stamp are then committed by
        /// SaveChanges.
        /// </summary>
        public void DeleteAttachment(int id, bool restrictOperatorsAccessToCustomers, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            CustomerAttachment customerAttachment = GetAttachment(id, restrictOperatorsAccessToCustomers, whoDidItUserProviderKey);

            if (customerAttachment == null)
                return;

            Customer customer = customerAttachment.Customer;

            CustomerAttachments.DeleteFile(customerAttachment.FileName);
            _customerAttachmentRepository.Delete(id);

            LastUpdatedRefresh(customer, whoDidItUserProviderKey, actionInterfaceSource);

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Inserts the description only if its customer is visible to the user, then stamps the
        /// customer. This method makes no SaveChanges call of its own, and UpdateDescription and
        /// DeleteDescription follow the same pattern.
        /// </summary>
        public void AddDescription(CustomerDescription description, bool restrictOperatorsAccessToCustomers, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            Customer customer = Get(description.CustomerId, restrictOperatorsAccessToCustomers, whoDidItUserProviderKey);
            if (customer == null)
                return;

            _customerDescriptionRepository.Insert(description);

            LastUpdatedRefresh(customer, whoDidItUserProviderKey, actionInterfaceSource);
        }

        public void UpdateDescription(CustomerDescription description, bool restrictOperatorsAccessToCustomers, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            Customer customer = Get(description.CustomerId, restrictOperatorsAccessToCustomers, whoDidItUserProviderKey);
            if (customer == null)
                return;

            _customerDescriptionRepository.Update(description);

            LastUpdatedRefresh(customer, whoDidItUserProviderKey, actionInterfaceSource);
        }

        /// <summary>
        /// The description is loaded first to find its customer for the rights check, so the id
        /// must exist.
        /// </summary>
        public void DeleteDescription(int id, bool restrictOperatorsAccessToCustomers, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            var description = _customerDescriptionRepository.Get(id);

            Customer customer = Get(description.CustomerId, restrictOperatorsAccessToCustomers, whoDidItUserProviderKey);
            if (customer == null)
                return;

            _customerDescriptionRepository.Delete(id);
            LastUpdatedRefresh(customer, whoDidItUserProviderKey, actionInterfaceSource);
        }

        public CustomerDescription GetDescription(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey)
        {
            CustomerDescription cd = _customerDescriptionRepository.Get(id);
            if (cd == null || Get(cd.CustomerId, restrictOperatorsAccessToCustomers, userProviderKey) == null)
            {
                return null;
            }
            return cd;
        }

        /// <summary>
        /// Returns the customer's descriptions if the customer is visible, otherwise an empty
        /// sequence. AttachmentsForCustomer works the same way for attachments.
        /// </summary>
        public IQueryable<CustomerDescription> AllDescriptions(int customerId, bool restrictOperatorsAccessToCustomers, string userProviderKey)
        {
            return CustomerQueryRight(restrictOperatorsAccessToCustomers, userProviderKey)
                .Where(w => w.Id == customerId)
                .SelectMany(c => c.CustomerDescriptions);
        }

        /// <summary>
        /// Both overloads return a query, and only the second one applies the rights filter.
        /// </summary>
        public IQueryable<Customer> GetAllAsQueryable()
        {
            return _customerRepository.Query();
        }
        public IQueryable<Customer> GetAllAsQueryable(bool restrictOperatorsAccessToCustomers, string userProviderKey)
        {
            return CustomerQueryRight(restrictOperatorsAccessToCustomers, userProviderKey);
        }

        /// <summary>
        /// Returns every description of every customer, without the rights filter.
        /// </summary>
        public IQueryable<CustomerDescription> AllDescriptions()
        {
            return _customerDescriptionRepository.Query();
        }

        /// <summary>
        /// Uses the same visibility check and stamp as AddDescription, so an invisible customer
        /// makes this a no-op.
        /// </summary>
        public void AddAttachment(CustomerAttachment customerAttachment, bool restrictOperatorsAccessToCustomers, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            Customer customer = Get(customerAttachment.CustomerId, restrictOperatorsAccessToCustomers, whoDidItUserProviderKey);
            if (customer == null)
                return;


            _customerAttachmentRepository.Insert(customerAttachment);

            LastUpdatedRefresh(customer, whoDidItUserProviderKey, actionInterfaceSource);
        }

        public IQueryable<CustomerUser> UsersQueryable()
        {
            return _customerUserRepository.Query();
        }

        /// <summary>
        /// Returns the memberships of one customer, with no rights filter.
        /// </summary>
        public IQueryable<CustomerUser> UsersQueryable(int customerId)
        {
            return _customerUserRepository.Query().Where(cu => cu.CustomerId == customerId);
        }

        /// <summary>
        /// The image is converted to bytes in the given format before being stored, and the change
        /// is saved at once.
        /// </summary>
        public void UpdatePhoto(int id, System.Drawing.Image thumbnail, System.Drawing.Imaging.ImageFormat imageFormat)
        {
            _customerRepository.UpdatePhoto(id, ImageUtils.ConvertImageToByteArray(thumbnail, imageFormat));
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Clears the stored image and saves. An unknown id does nothing.
        /// </summary>
        public void DeletePhoto(int id)
        {
            Customer dbCustomer = _customerRepository.Get(id);
            if (dbCustomer != null)
            {
                dbCustomer.Image = null;
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Whenever image bytes exist, JPEG is reported as their format. With no image, both the
        /// result and imageFormat are null.
        /// </summary>
        public byte[] GetPhoto(int id, out System.Drawing.Imaging.ImageFormat imageFormat)
        {
            byte[] image = _customerRepository.GetPhoto(id);
            if (image != null)
            {
                imageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                return image;
            }

            imageFormat = null;
            return null;
        }

        public IQueryable<CustomerAttachment> AttachmentsForCustomer(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey)
        {

            return CustomerQueryRight(restrictOperatorsAccessToCustomers, userProviderKey)
                .Where(w => w.Id == id)
                .SelectMany(c => c.CustomerAttachments);
        }

        /// <summary>
        /// Returns customers whose name contains the term, with no rights filter and in no set
        /// order.
        /// </summary>
        public IQueryable<Customer> Search(string searchTerm)
        {
            return _customerRepository.Query().Where(wh => wh.Name.Contains(searchTerm));
        }

        /// <summary>
        /// Builds the full list of grid columns for a user: their saved columns in Index order,
        /// followed by hidden columns for each field type and custom field that has none yet.
        /// Appended columns are only added to the returned list and are neither inserted nor saved
        /// here.
        /// </summary>
        public List<CustomerGridColumn> ColumnsForUserAndSettings(string userProviderKey)
        {
            List<CustomerGridColumn> result = _customerGridColumnRepository.Query().Where(wh => wh.UserProviderKey == userProviderKey).OrderBy(or => or.Index).ToList();

            // The ids of the custom fields this user already has a column for.
            var customColumnTypes = result.Where(wh => wh.CustomerFieldId != null && wh.FieldType == CustomerGridFieldTypeEnum.Custom).Select(sl => sl.CustomerFieldId.Value).ToList();
            
            // Each non-Custom enum value gets at most one column, and a missing one is appended
            // after the current highest Index. Example: saved indexes 1, 2 and 5 make the next
            // appended column 6 and the one after it 7. With no saved columns, the first appended
            // column gets 1.
            foreach (CustomerGridFieldTypeEnum fte in Enum.GetValues(typeof(CustomerGridFieldTypeEnum)).Cast<CustomerGridFieldTypeEnum>())
            {
                if (fte != CustomerGridFieldTypeEnum.Custom)
                {
                    if (!result.Any(an => an.FieldType == fte))
                    {
                        result.Add(new CustomerGridColumn()
                        {
                            FieldType = fte,
                            Index = (result.Any() ? result.Max(mx => mx.Index) : 0) + 1,
                            Show = false,
                        });
                    }
                }
            }

            // Custom fields the user has no column for are appended as hidden in the same way.
            foreach (var tf in _customerFieldRepository.Query().Where(wh => wh.FieldType == CustomerFieldTypeEnum.Custom && customColumnTypes.Contains(wh.Id) == false).ToList())
            {
                // Custom fields of type Custom are appended with their CustomerField set and
                // continue the same numbering.
                result.Add(new CustomerGridColumn()
                {
                    FieldType = CustomerGridFieldTypeEnum.Custom,
                    CustomerField = tf,
                    Index = (result.Any() ? result.Max(mx => mx.Index) : 0) + 1,
                    Show = false,
                });
            }

            return result;
        }

        public void SetColumnsOrder(List<int> fieldtypes, List<int?> customerfieldid, List<bool> typesShow, string userProviderKey)
        {
            // The three lists are parallel and must have the same length. Position i becomes Index
            // i.
            for (int i = 0; i < fieldtypes.Count; i++)
            {
                CustomerGridFieldTypeEnum ft = (CustomerGridFieldTypeEnum)fieldtypes[i];
                int? cf = customerfieldid[i];
                // Columns are looked up by field type, custom field id and user key.
                var column = _customerGridColumnRepository.Query().FirstOrDefault(fr => fr.FieldType == ft && fr.CustomerFieldId == cf && fr.UserProviderKey == userProviderKey);

                // An unknown column is inserted and saved immediately, while updates to existing
                // columns wait for the final SaveChanges.
                if (column == null)
                {
                    _customerGridColumnRepository.Insert(new CustomerGridColumn()
                    {
                        CustomerFieldId = customerfieldid[i],
                        Index = i,
                        Show = typesShow[i],
                        UserProviderKey = userProviderKey,
                        FieldType = (CustomerGridFieldTypeEnum)fieldtypes[i],
                    });
                    _unitOfWork.SaveChanges();
                }
                else
                {
                    column.Index = i;
                    column.Show = typesShow[i];
                    _customerGridColumnRepository.Update(column);
                }
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns the user's shown grid columns, first creating a default set for a user who has
        /// none. The defaults are Name and TicketsCount, plus Www, Email and Phone when a customer
        /// field of that type exists with DoNotShow off. Every default gets Index 1, so the OrderBy
        /// does not fix their order relative to one another.
        /// </summary>
        public List<CustomerGridColumn> ColumnsForUser(string userProviderKey)
        {

            if (!_customerGridColumnRepository.Query().Where(wh => wh.UserProviderKey == userProviderKey).Any())
            {

                _customerGridColumnRepository.Insert(new CustomerGridColumn()
                {
                    FieldType = CustomerGridFieldTypeEnum.Name,
                    Index = 1,
                    Show = true,
                    UserProviderKey = userProviderKey,
                });

                _customerGridColumnRepository.Insert(new CustomerGridColumn()
                {
                    FieldType = CustomerGridFieldTypeEnum.TicketsCount,
                    Index = 1,
                    Show = true,
                    UserProviderKey = userProviderKey,
                });

                if (_customerFieldRepository.Query().Any(an => an.FieldType == CustomerFieldTypeEnum.Www && an.DoNotShow == false))
                {
                    _customerGridColumnRepository.Insert(new CustomerGridColumn()
                    {
                        FieldType = CustomerGridFieldTypeEnum.Www,
                        Index = 1,
                        Show = true,
                        UserProviderKey = userProviderKey,
                    });
                }

                if (_customerFieldRepository.Query().Any(an => an.FieldType == CustomerFieldTypeEnum.Email && an.DoNotShow == false))
                {
                    _customerGridColumnRepository.Insert(new CustomerGridColumn()
                    {
                        FieldType = CustomerGridFieldTypeEnum.Email,
                        Index = 1,
                        Show = true,
                        UserProviderKey = userProviderKey,
                    });
                }

                if (_customerFieldRepository.Query().Any(an => an.FieldType == CustomerFieldTypeEnum.Phone && an.DoNotShow == false))
                {
                    _customerGridColumnRepository.Insert(new CustomerGridColumn()
                    {
                        FieldType = CustomerGridFieldTypeEnum.Phone,
                        Index = 1,
                        Show = true,
                        UserProviderKey = userProviderKey,
                    });
                }


                _unitOfWork.SaveChanges();
            }

            // Hidden columns are left out, and a user's own saved set is returned as it is.
            return _customerGridColumnRepository.Query().Where(wh => wh.UserProviderKey == userProviderKey && wh.Show == true).OrderBy(or => or.Index).ToList();
        }

        /// <summary>
        /// Reports whether any customer other than customerId already has this text value for the
        /// field. With a null customerId, every customer counts. Example: if only customer 1 holds
        /// X in field 7, then customerId 1 gives false and customerId 2 gives true.
        /// </summary>
        public bool AnyAnotherValue(int? customerId, string value, int fieldId)
        {
            IQueryable<CustomerFieldData> query = _customerFieldInCustomerRepository.Query().Where(wh => wh.CustomerFieldId == fieldId);
            if (customerId.HasValue)
            {
                query = query.Where(wh => wh.CustomerId != customerId.Value);
            }
            return query.Any(an => an.TextBoxValue == value);
        }

        /// <summary>
        /// Sets the access right on the user's membership in the customer. Turning access off also
        /// clears manage, so manage never stays on without access. A missing membership makes this
        /// a no-op. Otherwise it saves and runs the user's UserUpdated automations.
        /// </summary>
        public void ChangeAccessOthersTickets(string userProviderKey, int customerId, bool canAccessOthersTickets, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            var customerUser = _customerUserRepository.Query().FirstOrDefault(fr => fr.UserProviderKey == userProviderKey && fr.CustomerId == customerId);
            if (customerUser != null)
            {
                customerUser.CanAccessOthersTickets = canAccessOthersTickets;
                if ((customerUser.CanAccessOthersTickets == false) && customerUser.CanManageOthersTickets)
                {
                    customerUser.CanManageOthersTickets = false;
                }

                _unitOfWork.SaveChanges();
                AutomationEventActionCore.CheckAndRunAutomationEvents(customerUser.User, AutomationEventSourceEnum.UserUpdated, actionInterfaceSource);
            }
        }

        /// <summary>
        /// Turning manage off always applies. Turning it on applies only when the membership
        /// already has access; otherwise nothing is saved and no automation runs. Example: access
        /// true with a request of true sets manage, and access false with a request of true leaves
        /// it unchanged.
        /// </summary>
        public void ChangeManageOthersTickets(string userProviderKey, int customerId, bool manageOthersTickets, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            var customerUser = _customerUserRepository.Query().FirstOrDefault(fr => fr.UserProviderKey == userProviderKey && fr.CustomerId == customerId);
            if (customerUser != null)
            {
                bool save = false;
                if (customerUser.CanAccessOthersTickets && manageOthersTickets)
                {
                    save = true;
                }
                else if (manageOthersTickets == false)
                {
                    save = true;
                }

                if (save == true)
                {
                    customerUser.CanManageOthersTickets = manageOthersTickets;
                    _unitOfWork.SaveChanges();
                    AutomationEventActionCore.CheckAndRunAutomationEvents(customerUser.User, AutomationEventSourceEnum.UserUpdated, actionInterfaceSource);
                }
            }
        }

        public bool CanManageOthersTickets(string whoUserProviderKey, string forWhomUserProviderKey, int? customerId)
        {
            return _customerUserRepository.CanManageOthersTickets(whoUserProviderKey, forWhomUserProviderKey, customerId);
        }

        /// <summary>
        /// Counts the customer's tickets. A null closed counts all tickets, true counts only closed
        /// ones and false only open ones.
        /// </summary>
        public int GetTicketsCountForCustomer(int customerId, bool? closed)
        {
            IQueryable<Ticket> query = _ticketRepository.Query().Where(w => w.CustomerId == customerId);
            if (closed.HasValue)
            {
                query = query.Where(w => w.Closed == closed.Value);
            }

            return query.Count();
        }

        /// <summary>
        /// Builds one event per changed customer property, using propertyNamesForEvent for the
        /// display name. An exception for one property is logged and that property skipped, so the
        /// rest of the comparison and the update itself continue.
        /// </summary>
        private List<Event> GetEventsForCustomerProperties(Customer newCustomer, Customer dbCustomer, List<string> properties, MembershipUserR user)
        {
            List<Event> result = new List<Event>();

            foreach (var property in properties)
            {
                try
                {
                    Event e = GetEventForProperty(property, propertyNamesForEvent.ContainsKey(property) ? propertyNamesForEvent[property] : property, newCustomer.Name, newCustomer.Id, newCustomer, dbCustomer, user);

                    if (e != null)
                    {
                        result.Add(e);
                    }
                }
                catch (Exception ex)
                {
                    Logs.AddErrorLog(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Does the same for a custom field value, naming every event after the field's
        /// CustomFieldTitle read through dbCustomerFieldData.CustomerField. If that read fails, the
        /// exception is logged and the property skipped.
        /// </summary>
        private List<Event> GetEventsForCustomerFieldDataProperties(string customerName, int customerId, 
            CustomerFieldData newCustomerFieldData, CustomerFieldData dbCustomerFieldData, List<string> properties, MembershipUserR user)
        {
            List<Event> result = new List<Event>();

            foreach (var property in properties)
            {
                try
                {
                    Event e = GetEventForProperty(property, dbCustomerFieldData.CustomerField.CustomFieldTitle, customerName, 
                        customerId, newCustomerFieldData, dbCustomerFieldData, user);

                    if (e != null)
                    {
                        result.Add(e);
                    }
                }
                catch (Exception ex)
                {
                    Logs.AddErrorLog(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Follows a dot-separated property path by reflection. For example, Tag.Name reads the Tag
        /// of a CustomerTag and then that tag's Name. Instead of throwing, it returns null as soon
        /// as a step is null or names no public property.
        /// </summary>
        private object GetPropValue(string name, object obj)
        {
            foreach (string part in name.Split('.'))
            {
                if (obj == null)
                {
                    return null;
                }

                Type type = obj.GetType();
                System.Reflection.PropertyInfo info = type.GetProperty(part);
                if (info == null)
                {
                    return null;
                }

                obj = info.GetValue(obj, null);
            }
            return obj;
        }

        /// <summary>
        /// This event template is shared by all property changes. Its timestamp is taken when the
        /// event is built, which is before the customer is saved.
        /// </summary>
        private Event CreateDefaultEvent(string propertyNameForEvent, string customerName, int customerId, MembershipUserR user)
        {
            return new Event()
            {
                PropertyName = propertyNameForEvent,
                CustomerName = customerName,
                CustomerId = customerId,
                FullName = user.FullName,
                UserProviderKey = user.UserProviderKey,
                DateAddUTC = DateTime.UtcNow,
                Type = Domain.Enumerations.EventTypeEnum.ChangeCustomerProperty
            };
        }

        /// <summary>
        /// Compares one property of newObject and dbObject, which must be of the same type, and
        /// returns a filled event, or null when nothing changed. If the property does not exist on
        /// the new object's type, the lines below throw, and the callers catch and log the
        /// exception.
        /// </summary>
        private Event GetEventForProperty(string propertyName, string propertyNameForEvent, string customerName, int customerId, object newObject, object dbObject, MembershipUserR user)
        {
            Event result = CreateDefaultEvent(propertyNameForEvent, customerName, customerId, user);
            
            var property = newObject.GetType().GetProperty(propertyName);

            var pType = property.PropertyType;

            object newValue = property.GetValue(newObject);
            object dbValue = property.GetValue(dbObject);

            // Only properties declared exactly as ICollection<T> take this branch. Their items are
            // turned into strings through the path given in propertyNamesForListSelector.
            if (pType.IsGenericType && pType.GetGenericTypeDefinition() == typeof(ICollection<>))
            {
                System.Collections.IEnumerable newList = newValue as System.Collections.IEnumerable;
                System.Collections.IEnumerable dbList = dbValue as System.Collections.IEnumerable;

                if (propertyNamesForListSelector.ContainsKey(propertyName))
                {
                    var datas = newList != null ? newList.Cast<object>().Select(x => GetPropValue(propertyNamesForListSelector[propertyName], x).ToString()) : new List<string>();
                    var dataFromDb = dbList != null ? dbList.Cast<object>().Select(x => GetPropValue(propertyNamesForListSelector[propertyName], x).ToString()) : new List<string>();

                    // The lists are compared as sets of strings, so order and repeats are ignored.
                    // Example: old a, b and new b, c differ, giving NewValue b, c and OldValue a,
                    // b. Old a, a, b and new b, a give no event.
                    if (datas.Except(dataFromDb).Any() || dataFromDb.Except(datas).Any())
                    {
                        result.NewValue = string.Join(", ", datas);
                        result.OldValue = string.Join(", ", dataFromDb);
                        return result;
                    }
                }
                else
                {
                    // A collection without a selector entry produces no event, only an error log
                    // that names it.
                    Logs.AddErrorLog("Klíč neexistuje v propertyNamesForListSelector:" + propertyName);
                }
            }
            else
            {
                // For a list field the values are item ids, so the event shows item titles and
                // uses the field title as its name. The new title is looked up by id and is null
                // when no item has that id.
                if (propertyName == "CustomerFieldItemId" && newValue != dbValue)
                {
                    if (newValue == null || !newValue.Equals(dbValue))
                    {
                        result.PropertyName = GetPropValue("CustomerField.CustomFieldTitle", dbObject).ToString();
                        result.NewValue = _customerFieldItemRepository.Get(GetPropValue("CustomerFieldItemId", newObject))?.Title;
                        result.OldValue = GetPropValue("CustomerFieldItem.Title", dbObject).ToString();
                        return result;
                    }
                }

                // Values arrive boxed, so != compares references and Equals makes the decision.
                // Example: DoubleValue 1.5 on both sides boxes into two objects, so != is true but
                // Equals is also true, and no event is made. When both sides are null, != is false
                // and there is no event. When only one side is null, an event is made with that
                // side null.
                if (newValue != dbValue)
                {
                    if (newValue == null || !newValue.Equals(dbValue))
                    {
                        result.NewValue = newValue != null ? newValue.ToString() : null;
                        result.OldValue = dbValue != null ? dbValue.ToString() : null;
                        return result;
                    }
                }
            }

            return null;
        }

        private void LastUpdatedRefresh(Customer customer, string whoDidItUserProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            // Nothing is saved here, so the stamp is persisted only by a later SaveChanges.
            customer.LastUpdatedUtc = DateTime.UtcNow;
            customer.LastUpdatedByUserProviderKey = whoDidItUserProviderKey;

            // All of these updates fire automation events with the customer-updated source.
            AutomationEventActionCore.CheckAndRunAutomationEvents(customer, AutomationEventSourceEnum.CustomerUpdated, actionInterfaceSource);
        }

        /// <summary>
        /// Replaces the customer's groups with the groups whose ids are listed. Ids with no group
        /// are ignored, and a null list leaves the customer in no group. An unknown customer id
        /// does nothing. No stamp or automation runs.
        /// </summary>
        public void SetCustomerToGroups(int id, List<int> groupIds)
        {
            var customerInDb = _customerRepository.Get(id);
            if (customerInDb != null)
            {
                customerInDb.CustomerGroups.Clear();
                if (groupIds != null)
                {
                    customerInDb.CustomerGroups = _customerGroupRepository.Query().Where(wh => groupIds.Contains(wh.Id)).ToList();
                }
                _customerRepository.Update(customerInDb);
                _unitOfWork.SaveChanges();
            }
        }

        public bool CustomerExist(int id, bool restrictOperatorsAccessToCustomers, string userProviderKey)
        {
            return Get(id, restrictOperatorsAccessToCustomers, userProviderKey) != null;
        }

        /// <summary>
        /// Adds the tag only if it exists, has type UserAndCompany and is not on the customer yet;
        /// otherwise nothing happens. The current time and the tagger's key are stored with the
        /// link.
        /// </summary>
        public void AddTagToCustomer(int tagId, int customerId, string whoDidItUserProviderKey)
        {
            var tag = _tagService.GetTag(tagId);
            var customer = _customerRepository.Get(customerId);

            if (tag != null && tag.Type == TagTypeEnum.UserAndCompany && customer != null)
            {
                if (!customer.CustomerTags.Any(ct => ct.TagId == tagId))
                {
                    customer.CustomerTags.Add(new CustomerTag() { CustomerId = customerId, TagId = tagId, CreationDateUtc = DateTime.UtcNow, OwnerUserProviderKey = whoDidItUserProviderKey });
                    _unitOfWork.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Removes the link under the same type check. After saving, it has the tag service delete
        /// tags that are left empty. Neither this method nor AddTagToCustomer stamps the customer.
        /// </summary>
        public void RemoveTagFromCustomer(int tagId, int customerId)
        {
            var tag = _tagService.GetTag(tagId);
            var customer = _customerRepository.Get(customerId);

            if (tag != null && tag.Type == TagTypeEnum.UserAndCompany && customer != null)
            {
                var toRemove = customer.CustomerTags.FirstOrDefault(ct => ct.TagId == tagId);
                if (toRemove != null)
                {
                    customer.CustomerTags.Remove(toRemove);
                    _unitOfWork.SaveChanges();
                    _tagService.DeleteEmptyTags();
                }
            }
        }
    }
}
