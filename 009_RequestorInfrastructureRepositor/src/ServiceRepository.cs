/*
 * Answers access questions about services in a ticketing system: who may submit tickets to a
 * service, who works it as a first- or second-line operator, who may only read its tickets, who
 * manages it, and how many services each user or operator group reaches in each role. Almost every
 * answer is an IQueryable expression over the inherited context, so filtering and counting run in
 * the database and only the final Count, Any, Contains or ToList executes it. The user grid and
 * the operator-group grid follow one pattern: a private query builds the filtered, ordered cross
 * product of principals and services, a Count method totals it, and a List method takes the first
 * rows and expands each pair in memory into a flat result of access flags. The summary methods run
 * one separate count query per access category and gather the numbers into a result object.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using LinqKit;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    /// <summary>
    /// Every query here goes through the context field this class gets from
    /// GenericRepository&lt;Service&gt;; it implements the service part of the repository
    /// interface.
    /// </summary>
    public class ServiceRepository : GenericRepository<Service>, IServiceRepository
    {
        public bool IsServiceOperator(int serviceId, string userProviderKey, TicketTypeEnum ticketType, int supportLine)
        {
            // Direct assignments: provider keys of operators assigned to this service, ticket type
            // and line without the read-only mark. Both enum sides are cast to int so the
            // comparison is made on the stored integer values.
            var query = context.ServiceOperators.Where( so => so.ServiceId == serviceId && (int)so.TicketType == (int)ticketType && so.SupportLine == supportLine && !so.ReadOnly).Select(so => so.UserProviderKey);
            // Only a shorter name for the operator-group membership set; no query runs here.
            var q = context.OperatorGroupUsers;

            // The inner subquery selects groups assigned non-read-only to the same service, type
            // and line; their members' keys are unioned with the direct keys and Contains turns
            // the whole expression into one existence check on the server. A user listed both
            // directly and through a group still matches once, and an empty union yields false.
            return query.Union(q.Where(ogu => context.ServiceOperatorGroups.Where(sog => sog.ServiceId == serviceId && (int)sog.TicketType == (int)ticketType && sog.SupportLine == supportLine && !sog.ReadOnly).Select(sog => sog.OperatorGroupId).Contains(ogu.OperatorGroupId)).Select(ogu => ogu.UserProviderKey)).Contains(userProviderKey);
        }
        
        /// <summary>
        /// Lists the services in which the user may open a new ticket of the given type, sorted by
        /// name. The non-nullable ticket type is converted to a nullable one on the call, so the
        /// null branch of the shared filter is never taken from here.
        /// </summary>
        public List<Service> GetServicesForSubmitter(string userProviderKey, bool isOperator, TicketTypeEnum ticketType)
        {
            // OrderBy is part of the SQL statement; ToList executes it and materializes the
            // services.
            return UserServiceCanSubmitQuery(userProviderKey, isOperator, ticketType).OrderBy(s => s.Name).ToList();
        }

        /// <summary>
        /// Checks a single service against the same submit filter as GetServicesForSubmitter, so
        /// both always agree. Passing null for ticketType skips the per-type enablement test and
        /// leaves only the state and access-list conditions.
        /// </summary>
        public bool CanUserSubmit(string userProviderKey, bool isOperator, int serviceId, TicketTypeEnum? ticketType)
        {
            // Any with the id predicate is translated to an existence query, so no service rows
            // are loaded.
            return UserServiceCanSubmitQuery(userProviderKey, isOperator, ticketType).Any(x => x.Id == serviceId);
        }

        /// <summary>
        /// Shared submit filter. A service qualifies only when it is not a department, not disabled
        /// and not deleted, the ticket type is allowed, and the user passes the access list chosen
        /// by isOperator. The type is allowed when it is null or ServiceRequest, or when the
        /// service has a parameter row enabling management of that type; a service without an
        /// enabling Incident row therefore rejects Incident submissions but still accepts service
        /// requests.
        /// </summary>
        private IQueryable<Service> UserServiceCanSubmitQuery(string userProviderKey, bool isOperator, TicketTypeEnum? ticketType)
        {
            var dbset = context.Services;
            
            // Exactly one of the two access branches can hold, selected by isOperator.
            // Non-operators pass when NewTicketLimitedAccess is off, or when they are listed
            // individually as non-operator users, or belong to a listed internal group, a listed
            // customer, or a customer of a listed customer group. Operators are checked only
            // against operator settings: NewTicketOperatorsLimitedAccess off, an individual
            // operator entry, or membership in a listed operator group, so an operator who is only
            // a customer member is rejected while operator access is limited.
            return dbset.Where(s =>
                        !s.IsDepartment && 
                        !s.Disabled &&
                        !s.Deleted &&
                        (ticketType == null || ticketType == TicketTypeEnum.ServiceRequest || s.TicketTypeParams.Any(x => x.EnableManagement && x.TicketType == ticketType)) &&
                        ((!isOperator && ( 
                            !s.NewTicketLimitedAccess || 
                            s.Users.Any(x => x.UserProviderKey == userProviderKey && !x.IsOperator) 
                            ||
                            s.InternalGroups.SelectMany(x => x.Users).Any(x => x.UserProviderKey == userProviderKey) 
                            ||
                            s.Customers.SelectMany(x => x.Users).Any(x => x.UserProviderKey == userProviderKey) 
                            ||
                            s.CustomerGroups.SelectMany(x => x.Customers).SelectMany(x => x.Users).Any(x => x.UserProviderKey == userProviderKey)
                            ))
                        ||
                        (isOperator && (
                            !s.NewTicketOperatorsLimitedAccess ||
                            s.Users.Any(x => x.UserProviderKey == userProviderKey && x.IsOperator) 
                            ||
                            s.OperatorGroups.Any(x => x.Users.Select(xx => xx.UserProviderKey).Contains(userProviderKey)) 
                            ))));
        }

        /// <summary>
        /// One user paired with one service, the element type of the query shared by
        /// UsersServicesCount and UsersServicesList.
        /// </summary>
        public class UsersServicesCommonData
        {
            public User User;
            public Service Service;
        }

        /// <summary>
        /// Builds the cross product of users and services: each user row is combined with each
        /// non-department, non-deleted service, then filtered and sorted. Without filters, 3
        /// qualifying users and 4 such services give 12 rows. With operatorsOnly false any user
        /// holding at least one role qualifies; with it true only users holding a role named
        /// "Operator" do. The user filter compares against User.Id, the same value the list reports
        /// as the provider key.
        /// </summary>
        private IQueryable<UsersServicesCommonData> UsersServicesQuery(bool operatorsOnly, int? filterServiceId = null, string filterUserProviderKey = null)
        {
            var dbset = context.Users;

            // SelectMany over a second set that does not depend on the user produces the full
            // cross join, and the anonymous pair carries both sides into Where and OrderBy. The
            // sort by last name, first name, user name and then service name decides which rows
            // Take in UsersServicesList keeps.
            return dbset.SelectMany(user => context.Services, (user, service) => new
                    {
                        user = user,
                        service = service
                    } )
                    .Where(x => !x.service.IsDepartment && 
                                !x.service.Deleted && 
                                ((!operatorsOnly && x.user.Roles.Any()) 
                                    || 
                                    x.user.Roles.Any(role => role.Role.Name == "Operator")) 
                                && 
                                (filterServiceId == null || x.service.Id == filterServiceId)
                                &&
                                (filterUserProviderKey == null || x.user.Id == filterUserProviderKey)
                                ).OrderBy(x => x.user.UserDetail.LastName).ThenBy(x => x.user.UserDetail.FirstName).ThenBy(x => x.user.UserName).ThenBy(x => x.service.Name).Select(x =>
                                    new UsersServicesCommonData
                                    {
                                        User = x.user,
                                        Service = x.service
                                    });
        }

        /// <summary>
        /// Total number of user/service rows for the same filters as the list, so a caller can tell
        /// whether the list was cut short; Count becomes one SQL COUNT over the cross join.
        /// </summary>
        public int UsersServicesCount(bool operatorsOnly, int? filterServiceId = null, string filterUserProviderKey = null)
        {
            var resultRaw = UsersServicesQuery(operatorsOnly, filterServiceId, filterUserProviderKey);

            return resultRaw.Count();
        }

        /// <summary>
        /// Returns at most take rows of the grid and expands each user/service pair into submit,
        /// support, read-only, manager and enablement flags. Filters, ordering and Take run in the
        /// database; AsEnumerable then switches to in-memory LINQ, which is why the projection
        /// below may use the null-conditional operator, something an expression tree would not
        /// accept.
        /// </summary>
        public List<UsersServicesResult> UsersServicesList(int take, bool operatorsOnly, int? filterServiceId = null, string filterUserProviderKey = null)
        {
            // A take of 0 yields an empty list; only the rows Take keeps are materialized.
            var resultRaw = UsersServicesQuery(operatorsOnly, filterServiceId, filterUserProviderKey).Take(take).AsEnumerable();

            // Each flag repeats, per pair and in memory on the entities' navigation collections, a
            // condition the count methods apply in SQL. The read-only access mode comes from the
            // first line-1 parameter row of the type, and a service without such a row reports
            // NoOthers. Submit flags for both the user path and the operator path are filled for
            // every user regardless of roles, so every route that grants access is visible.
            // Internal groups, customers, customer groups and submit operator groups are filtered
            // to those containing the user and sorted by name; the support-line group lists are
            // not sorted.
            return resultRaw.Select(r => new UsersServicesResult
            {
                UserProviderKey = r.User.Id,
                UserName = r.User.UserName,
                Domain = r.User.Domain,
                FistName = r.User.UserDetail.FirstName,
                MiddleName = r.User.UserDetail.MiddleName,
                LastName = r.User.UserDetail.LastName,
                ServiceId = r.Service.Id,
                ServiceName = r.Service.Name,
                FolderId = r.Service.ParentId,
                FolderName = r.Service.Parent == null ? null : r.Service.Parent.Name,
                Roles = r.User.Roles.Select(x => x.Role).ToList(),
                SubmitUserNoLimit = !r.Service.NewTicketLimitedAccess,
                SubmitUserIndividual = r.Service.Users.Any(x => x.UserProviderKey == r.User.Id && !x.IsOperator),
                SubmitUserInternalGroups = r.Service.InternalGroups.Where(x => x.Users.Any(y => y.UserProviderKey == r.User.Id)).OrderBy(x => x.Name).ToList(),
                SubmitUserCustomers = r.Service.Customers.Where(x => x.Users.Any(y => y.UserProviderKey == r.User.Id)).OrderBy(x => x.Name).ToList(),
                SubmitUserCustomerGroups = r.Service.CustomerGroups.Where(x => x.Customers.Any(y => y.Users.Any(z => z.UserProviderKey == r.User.Id))).OrderBy(x => x.Name).ToList(),

                SubmitOperatorNoLimit = !r.Service.NewTicketOperatorsLimitedAccess,
                SubmitOperatorIndividual = r.Service.Users.Any(x => x.UserProviderKey == r.User.Id && x.IsOperator),
                SubmitOperatorGroups = r.Service.OperatorGroups.Where(x => x.Users.Any(y => y.UserProviderKey == r.User.Id)).OrderBy(x => x.Name).ToList(),

                Incident1stLineSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && !x.LimitedAccess),
                Incident1stLineSupportIndividual = r.Service.Operators.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && !x.ReadOnly && x.UserProviderKey == r.User.Id),
                Incident1stLineSupportOperatorGroups = r.Service.ServiceOperatorGroups.Where(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == r.User.Id)).ToList(),
                Incident2ndLineSupportEnabled = r.Service.IncidentEnableEscalation,
                Incident2ndLineSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 2 && !x.LimitedAccess),
                Incident2ndLineSupportIndividual = r.Service.Operators.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 2 && !x.ReadOnly && x.UserProviderKey == r.User.Id),
                Incident2ndLineSupportOperatorGroups = r.Service.ServiceOperatorGroups.Where(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 2 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == r.User.Id)).ToList(),
                Incident1stLineSupportReadonlyAccessMode = r.Service.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1).FirstOrDefault()?.ReadOnlyAccessMode ?? TicketReadOnlyAccessModeEnum.NoOthers,
                Incident1stLineSupportReadonlyIndividual = r.Service.Operators.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && x.ReadOnly && x.UserProviderKey == r.User.Id),
                Incident1stLineSupportReadonlyOperatorGroups = r.Service.ServiceOperatorGroups.Where(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == r.User.Id)).ToList(),

                ServiceRequest1stLineSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && !x.LimitedAccess),
                ServiceRequest1stLineSupportIndividual = r.Service.Operators.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && !x.ReadOnly && x.UserProviderKey == r.User.Id),
                ServiceRequest1stLineSupportOperatorGroups = r.Service.ServiceOperatorGroups.Where(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == r.User.Id)).ToList(),
                ServiceRequest2ndLineSupportEnabled = r.Service.ServiceRequestEnableEscalation,
                ServiceRequest2ndLineSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 2 && !x.LimitedAccess),
                ServiceRequest2ndLineSupportIndividual = r.Service.Operators.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 2 && !x.ReadOnly && x.UserProviderKey == r.User.Id),
                ServiceRequest2ndLineSupportOperatorGroups = r.Service.ServiceOperatorGroups.Where(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 2 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == r.User.Id)).ToList(),
                ServiceRequest1stLineSupportReadonlyAccessMode = r.Service.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1).FirstOrDefault()?.ReadOnlyAccessMode ?? TicketReadOnlyAccessModeEnum.NoOthers,
                ServiceRequest1stLineSupportReadonlyIndividual = r.Service.Operators.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && x.ReadOnly && x.UserProviderKey == r.User.Id),
                ServiceRequest1stLineSupportReadonlyOperatorGroups = r.Service.ServiceOperatorGroups.Where(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == r.User.Id)).ToList(),

                ProblemSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Problem && x.SupportLine == 1 && !x.LimitedAccess),
                ProblemSupportIndividual = r.Service.Operators.Any(x => x.TicketType == TicketTypeEnum.Problem && x.SupportLine == 1 && !x.ReadOnly && x.UserProviderKey == r.User.Id),
                ProblemSupportOperatorGroups = r.Service.ServiceOperatorGroups.Where(x => x.TicketType == TicketTypeEnum.Problem && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == r.User.Id)).ToList(),

                ChangeSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Change && x.SupportLine == 1 && !x.LimitedAccess),
                ChangeSupportIndividual = r.Service.Operators.Any(x => x.TicketType == TicketTypeEnum.Change && x.SupportLine == 1 && !x.ReadOnly && x.UserProviderKey == r.User.Id),
                ChangeSupportOperatorGroups = r.Service.ServiceOperatorGroups.Where(x => x.TicketType == TicketTypeEnum.Change && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == r.User.Id)).ToList(),

                IncidentManager = r.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == r.User.Id),
                ServiceRequestManager = r.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == r.User.Id),
                ProblemManager = r.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == r.User.Id),
                ChangeManager = r.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == r.User.Id),

                EnableIncidentManagement = r.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.EnableManagement),
                EnableRequestFulfilment = r.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.EnableManagement),
                EnableProblemManagement = r.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Problem && x.EnableManagement),
                EnableChangeManagement = r.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Change && x.EnableManagement)

            }).ToList();
        }

        public UserServicesAccessCountsResult GetUserServicesAccessCounts(string userProviderKey, bool isOperator, bool incidentManagementEnabled, bool requestFulfillmentEnabled, bool problemManagementEnabled, bool changeManagementEnabled)
        {
            return new UserServicesAccessCountsResult
            {
                SubmittingCount = GetUserServicesSubmittingCount(userProviderKey, isOperator, incidentManagementEnabled, requestFulfillmentEnabled, problemManagementEnabled, changeManagementEnabled),
                Support1stLineCount = GetUserServicesSupport1stLineCount(userProviderKey, isOperator, incidentManagementEnabled, requestFulfillmentEnabled, problemManagementEnabled, changeManagementEnabled),
                Support2ndLineCount = GetUserServicesSupport2ndLineCount(userProviderKey, isOperator, incidentManagementEnabled, requestFulfillmentEnabled),
                Support1stLineReadOnlyCount = GetUserServicesSupport1stLineReadOnlyCount(userProviderKey, isOperator, incidentManagementEnabled, requestFulfillmentEnabled),
                ManagementsCount = GetUserServicesManagementsCount(userProviderKey, isOperator, incidentManagementEnabled, requestFulfillmentEnabled, problemManagementEnabled, changeManagementEnabled),
            };
        }

        /// <summary>
        /// Counts non-department, non-deleted services the user may submit to. Besides those two
        /// conditions it applies only the access lists and the caller's global flags; it does not
        /// look at Disabled or at the per-service ticket-type parameter rows that the submit filter
        /// checks.
        /// </summary>
        private int GetUserServicesSubmittingCount(string userProviderKey, bool isOperator, bool incidentManagementEnabled, bool requestFulfillmentEnabled,bool problemManagementEnabled, bool changeManagementEnabled)
        {
            IQueryable<Service> q;
            
            // For non-operators only the incident and request flags matter: with both off the
            // method returns 0 without querying.
            if (!isOperator)
            {
                // Same non-operator access list as the submit filter, written with nested Any
                // instead of SelectMany; both forms test whether the user appears in an internal
                // group, a customer, or a customer of a customer group.
                if (incidentManagementEnabled || requestFulfillmentEnabled)
                    q = context.Services.Where(x =>
                        !x.IsDepartment &&
                        !x.Deleted).Where(
                            s =>
                                !s.NewTicketLimitedAccess ||
                                s.Users.Any(x => x.UserProviderKey == userProviderKey && !x.IsOperator)
                                ||
                                s.InternalGroups.Any(x => x.Users.Any(y => y.UserProviderKey == userProviderKey))
                                ||
                                s.Customers.Any(x => x.Users.Any(y => y.UserProviderKey == userProviderKey))
                                ||
                                s.CustomerGroups.Any(x => x.Customers.Any(y => y.Users.Any(z => z.UserProviderKey == userProviderKey)))
                        );
                else
                    return 0;
            }
            else
            {
                // Operators are counted once any of the four ticket types is enabled; they pass
                // when operator submission is unrestricted, through an individual operator entry,
                // or through operator-group membership.
                if (incidentManagementEnabled || requestFulfillmentEnabled || problemManagementEnabled || changeManagementEnabled)
                    q = context.Services.Where(x =>
                        !x.IsDepartment &&
                        !x.Deleted).Where(
                    s =>
                        !s.NewTicketOperatorsLimitedAccess ||
                        s.Users.Any(x => x.UserProviderKey == userProviderKey && x.IsOperator)
                        ||
                        s.OperatorGroups.Any(x => x.Users.Any(y => y.UserProviderKey == userProviderKey))
                    );
                else
                    return 0;
            }
            
            // q is assigned on every path that reaches this point, since both else branches return
            // early.
            return q.Count();
        }

        private int GetUserServicesSupport1stLineCount(string userProviderKey, bool isOperator, bool incidentManagementEnabled, bool requestFulfillmentEnabled, bool problemManagementEnabled, bool changeManagementEnabled)
        {
            if (isOperator)
            {
                return 
                    context.Services
                    .Where(x => 
                        !x.IsDepartment && 
                        !x.Deleted)
                    .Where(
                        s =>
                        
                        (incidentManagementEnabled &&
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.EnableManagement) &&
                                (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && !x.LimitedAccess) 
                                    || 
                                s.Operators.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && !x.ReadOnly && x.UserProviderKey == userProviderKey)
                                    ||
                                s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == userProviderKey)))
                        )
                        ||
                        (requestFulfillmentEnabled &&
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.EnableManagement) &&
                                (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && !x.LimitedAccess)
                                    || 
                                s.Operators.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && !x.ReadOnly && x.UserProviderKey == userProviderKey)
                                     ||
                                s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == userProviderKey)))
                        )
                        ||
                        (problemManagementEnabled &&
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Problem && x.EnableManagement) &&
                                (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Problem && x.SupportLine == 1 && !x.LimitedAccess)
                                    ||
                                s.Operators.Any(x => x.TicketType == TicketTypeEnum.Problem && x.SupportLine == 1 && !x.ReadOnly && x.UserProviderKey == userProviderKey)
                                    ||
                                s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Problem && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == userProviderKey)))
                        )
                        ||
                        (changeManagementEnabled &&
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Change && x.EnableManagement) &&
                                (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Change && x.SupportLine == 1 && !x.LimitedAccess)
                                    ||
                                s.Operators.Any(x => x.TicketType == TicketTypeEnum.Change && x.SupportLine == 1 && !x.ReadOnly && x.UserProviderKey == userProviderKey)
                                    ||
                                s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Change && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == userProviderKey)))
                        )
                    ).Count();
            }

            return 0;
        }

        private int GetUserServicesSupport2ndLineCount(string userProviderKey, bool isOperator, bool incidentManagementEnabled, bool requestFulfillmentEnabled)
        {
            if (isOperator)
            {
                // Both type blocks are joined with OR in one Where, so a service giving
                // second-line access for both types is counted once.
                return context.Services.Where(x => !x.IsDepartment && !x.Deleted).Where(
                        s =>
                        (incidentManagementEnabled &&
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.EnableManagement) &&
                            s.IncidentEnableEscalation &&
                        (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 2 && !x.LimitedAccess) || 
                        s.Operators.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 2 && !x.ReadOnly && x.UserProviderKey == userProviderKey) ||
                        s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 2 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == userProviderKey))))
                        ||
                        (requestFulfillmentEnabled && 
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.EnableManagement) &&
                            s.ServiceRequestEnableEscalation &&
                        (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 2 && !x.LimitedAccess) ||
                        s.Operators.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 2 && !x.ReadOnly && x.UserProviderKey == userProviderKey) ||
                        s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 2 && !x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == userProviderKey)))))
                    .Count();
            }

            return 0;
        }

        /// <summary>
        /// Counts services whose first-line tickets the operator may read without working them, for
        /// incidents and service requests. The first line-1 parameter row of the type sets the
        /// mode: AllOperators admits every operator, Listed admits only users with a read-only
        /// line-1 assignment, direct or through a group, and any other mode admits nobody. Because
        /// this runs as a database query, a missing parameter row gives a null mode that equals
        /// neither value, so such a service is not counted, matching the NoOthers fallback the list
        /// methods use.
        /// </summary>
        private int GetUserServicesSupport1stLineReadOnlyCount(string userProviderKey, bool isOperator, bool incidentManagementEnabled, bool requestFulfillmentEnabled)
        {
            if (isOperator)
            {
                return context.Services.Where(x => !x.IsDepartment && !x.Deleted).Where(
                        s =>
                        (incidentManagementEnabled && 
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.EnableManagement) &&
                        (s.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1).FirstOrDefault().ReadOnlyAccessMode == TicketReadOnlyAccessModeEnum.AllOperators 
                        ||
                        (s.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1).FirstOrDefault().ReadOnlyAccessMode == TicketReadOnlyAccessModeEnum.Listed
                        &&
                        (
                        s.Operators.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && x.ReadOnly && x.UserProviderKey == userProviderKey)
                        ||
                        s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == userProviderKey)))
                        )))
                        ||
                        (requestFulfillmentEnabled && 
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.EnableManagement) &&
                        (s.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1).FirstOrDefault().ReadOnlyAccessMode == TicketReadOnlyAccessModeEnum.AllOperators 
                        ||
                        (s.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1).FirstOrDefault().ReadOnlyAccessMode == TicketReadOnlyAccessModeEnum.Listed
                        &&
                        (
                        s.Operators.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && x.ReadOnly && x.UserProviderKey == userProviderKey)
                        ||
                        s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && x.ReadOnly && x.OperatorGroup.Users.Any(y => y.UserProviderKey == userProviderKey)))
                        ))))
                    .Count();
            }
            return 0;
        }

        /// <summary>
        /// Counts services where the operator is a manager for a ticket type that both the caller
        /// and the service's parameter rows enable. &amp;&amp; binds tighter than ||, so each
        /// three-part condition forms one alternative without extra parentheses. A user who manages
        /// only Problem tickets on a service whose Problem row is not enabled does not count that
        /// service.
        /// </summary>
        private int GetUserServicesManagementsCount(string userProviderKey, bool isOperator, bool incidentManagementEnabled, bool requestFulfillmentEnabled, bool problemManagementEnabled, bool changeManagementEnabled)
        {
            if (isOperator)
            {

                return context.Services
                    .Where(x => !x.IsDepartment && !x.Deleted)
                    .Where(s =>
                        incidentManagementEnabled && 
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.EnableManagement) &&
                            s.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey)
                            ||
                        requestFulfillmentEnabled && 
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.EnableManagement) &&
                            s.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey)
                            ||
                        problemManagementEnabled && 
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Problem && x.EnableManagement) &&
                            s.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey)
                            ||
                        changeManagementEnabled && 
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Change && x.EnableManagement) &&
                            s.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey)
                        ).Count();
            }
            // Non-operators are never counted as managers here, even when manager rows name them.
            return 0;
        }

        /// <summary>
        /// One operator group paired with one service, the element type of the query shared by the
        /// group grid's count and list methods.
        /// </summary>
        public class OperatorGroupsServicesCommonData
        {
            public OperatorGroup OperatorGroup;
            public Service Service;
        }
        
        /// <summary>
        /// Same cross-join pattern as the user grid: each operator group is paired with each
        /// non-department, non-deleted service, optionally narrowed to one service and/or one
        /// group, and sorted by group name then service name. There is no role filter here, so
        /// every group takes part; 2 groups and 5 such services give 10 rows.
        /// </summary>
        private IQueryable<OperatorGroupsServicesCommonData> OperatorGroupsServicesQuery(int? filterServiceId = null, int? filterOperatorGroupId = null)
        {
            var dbset = context.OperatorGroups;

            return dbset.SelectMany(op => context.Services, (op, service) => new
                    {
                        op = op,
                        service = service
                    })
                    .Where(x => !x.service.IsDepartment && 
                                !x.service.Deleted && 
                                (filterServiceId == null || x.service.Id == filterServiceId) && (filterOperatorGroupId == null || x.op.Id == filterOperatorGroupId)
                                ).OrderBy(x => x.op.Name).ThenBy(x => x.service.Name).Select(x =>
                                    new OperatorGroupsServicesCommonData
                                    {
                                        OperatorGroup = x.op,
                                        Service = x.service
                                    });
        }

        /// <summary>
        /// Row total for the group grid with the same filters as the list, computed as one SQL
        /// COUNT.
        /// </summary>
        public int OperatorGroupsServicesCount(int? filterServiceId = null, int? filterOperatorGroupId = null)
        {
            var resultRaw = OperatorGroupsServicesQuery(filterServiceId, filterOperatorGroupId);

            return resultRaw.Count();
        }

        /// <summary>
        /// Returns up to take group/service rows with the group's submit, support and read-only
        /// flags per ticket type and the service's enablement flags. As in the user list,
        /// AsEnumerable moves the projection into memory, which permits the null-conditional
        /// fallback to NoOthers for a missing line-1 parameter row. These flags test the group
        /// itself by id rather than any member, and OperatorGroupUsersCount counts the group's
        /// members in memory.
        /// </summary>
        public List<OperatorGroupsServicesResult> OperatorGroupsServicesList(int take, int? filterServiceId = null, int? filterOperatorGroupId = null)
        {
            // Filters, ordering and Take run in the database; only the kept rows are materialized.
            var resultRaw = OperatorGroupsServicesQuery(filterServiceId, filterOperatorGroupId).Take(take).AsEnumerable();

            return resultRaw.Select(r => new OperatorGroupsServicesResult
            {
                OperatorGroupId = r.OperatorGroup.Id,
                OperatorGroupName = r.OperatorGroup.Name,
                OperatorGroupColor = r.OperatorGroup.Color,
                OperatorGroupUsersCount = r.OperatorGroup.Users.Count(),
                ServiceId = r.Service.Id,
                ServiceName = r.Service.Name,
                FolderId = r.Service.ParentId,
                FolderName = r.Service.Parent == null ? null : r.Service.Parent.Name,

                SubmitOperatorNoLimit = !r.Service.NewTicketOperatorsLimitedAccess,
                SubmitOperatorGroup = r.Service.OperatorGroups.Any(x => x.Id == r.OperatorGroup.Id),

                Incident1stLineSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && !x.LimitedAccess),
                Incident1stLineSupportOperatorGroup = r.Service.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Id == r.OperatorGroup.Id),
                Incident2ndLineSupportEnabled = r.Service.IncidentEnableEscalation,
                Incident2ndLineSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 2 && !x.LimitedAccess),
                Incident2ndLineSupportOperatorGroup = r.Service.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 2 && !x.ReadOnly && x.OperatorGroup.Id == r.OperatorGroup.Id),
                Incident1stLineSupportReadonlyAccessMode = r.Service.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1).FirstOrDefault()?.ReadOnlyAccessMode ?? TicketReadOnlyAccessModeEnum.NoOthers,
                
                Incident1stLineSupportReadonlyOperatorGroup = r.Service.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && x.ReadOnly && x.OperatorGroup.Id == r.OperatorGroup.Id),
                
                ServiceRequest1stLineSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && !x.LimitedAccess),
                ServiceRequest1stLineSupportOperatorGroup = r.Service.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Id == r.OperatorGroup.Id),
                ServiceRequest2ndLineSupportEnabled = r.Service.ServiceRequestEnableEscalation,
                ServiceRequest2ndLineSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 2 && !x.LimitedAccess),
                ServiceRequest2ndLineSupportOperatorGroup = r.Service.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 2 && !x.ReadOnly && x.OperatorGroup.Id == r.OperatorGroup.Id),
                ServiceRequest1stLineSupportReadonlyAccessMode = r.Service.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1).FirstOrDefault()?.ReadOnlyAccessMode ?? TicketReadOnlyAccessModeEnum.NoOthers,
                ServiceRequest1stLineSupportReadonlyOperatorGroup = r.Service.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && x.ReadOnly && x.OperatorGroup.Id == r.OperatorGroup.Id),
                
                ProblemSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Problem && x.SupportLine == 1 && !x.LimitedAccess),
                ProblemSupportOperatorGroup = r.Service.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Problem && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Id == r.OperatorGroup.Id),

                ChangeSupportNoLimit = r.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Change && x.SupportLine == 1 && !x.LimitedAccess),
                ChangeSupportOperatorGroup = r.Service.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Change && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroup.Id == r.OperatorGroup.Id),
                
                EnableIncidentManagement = r.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.EnableManagement),
                EnableRequestFulfilment = r.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.EnableManagement),
                EnableProblemManagement = r.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Problem && x.EnableManagement),
                EnableChangeManagement = r.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Change && x.EnableManagement)

            }).ToList();
        }

        /// <summary>
        /// Builds the group summary from four separate count queries; there is no management count
        /// in it. None of the group counts takes an isOperator argument, so a group is always
        /// evaluated along the operator path.
        /// </summary>
        public OperatorGroupServicesAccessCountsResult GetOperatorGroupServicesAccessCounts(int operatorGroupId, bool incidentManagementEnabled, bool requestFulfillmentEnabled, bool problemManagementEnabled, bool changeManagementEnabled)
        {
            return new OperatorGroupServicesAccessCountsResult
            {
                SubmittingCount = GetOperatorGroupServicesSubmittingCount(operatorGroupId, incidentManagementEnabled, requestFulfillmentEnabled,problemManagementEnabled, changeManagementEnabled),
                Support1stLineCount = GetOperatorGroupServicesSupport1stLineCount(operatorGroupId, incidentManagementEnabled, requestFulfillmentEnabled, problemManagementEnabled, changeManagementEnabled),
                Support2ndLineCount = GetOperatorGroupServicesSupport2ndLineCount(operatorGroupId, incidentManagementEnabled, requestFulfillmentEnabled),
                Support1stLineReadOnlyCount = GetOperatorGroupServicesSupport1stLineReadOnlyCount(operatorGroupId, incidentManagementEnabled, requestFulfillmentEnabled)
            };
        }

        /// <summary>
        /// Counts services the group may submit to once any ticket type is enabled: operator
        /// submission is unrestricted, or the group is in the service's operator-group list. With
        /// all four flags off it returns 0 without querying.
        /// </summary>
        private int GetOperatorGroupServicesSubmittingCount(int operatorGroupId, bool incidentManagementEnabled, bool requestFulfillmentEnabled, bool problemManagementEnabled, bool changeManagementEnabled)
        {
            IQueryable<Service> q;

                if (incidentManagementEnabled || requestFulfillmentEnabled || problemManagementEnabled || changeManagementEnabled)
                    q = context.Services.Where(x =>
                        !x.IsDepartment &&
                        !x.Deleted).Where(
                    s =>
                        !s.NewTicketOperatorsLimitedAccess ||
                        s.OperatorGroups.Any(x => x.Id == operatorGroupId)
                    );
                else
                    return 0;
            
            return q.Count();
        }

        private int GetOperatorGroupServicesSupport1stLineCount(int operatorGroupId, bool incidentManagementEnabled, bool requestFulfillmentEnabled, bool problemManagementEnabled, bool changeManagementEnabled)
        {
                return 
                    context.Services
                    .Where(x => 
                        !x.IsDepartment && 
                        !x.Deleted)
                    .Where(
                        s =>
                        
                        (incidentManagementEnabled &&
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.EnableManagement) &&
                                (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && !x.LimitedAccess) 
                                    || 
                                s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroupId == operatorGroupId))
                        )
                        ||
                        (requestFulfillmentEnabled &&
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.EnableManagement) &&
                                (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && !x.LimitedAccess)
                                    || 
                                s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroupId == operatorGroupId))
                        )
                        ||
                        (problemManagementEnabled &&
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Problem && x.EnableManagement) &&
                                (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Problem && x.SupportLine == 1 && !x.LimitedAccess)
                                    ||
                                s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Problem && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroupId == operatorGroupId))
                        )
                        ||
                        (changeManagementEnabled &&
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Change && x.EnableManagement) &&
                                (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Change && x.SupportLine == 1 && !x.LimitedAccess)
                                    ||
                                s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Change && x.SupportLine == 1 && !x.ReadOnly && x.OperatorGroupId == operatorGroupId))
                        )
                    ).Count();
        }

        private int GetOperatorGroupServicesSupport2ndLineCount(int operatorGroupId, bool incidentManagementEnabled, bool requestFulfillmentEnabled)
        {
                return context.Services.Where(x => !x.IsDepartment && !x.Deleted).Where(
                        s =>
                        (incidentManagementEnabled &&
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.EnableManagement) &&
                            s.IncidentEnableEscalation &&
                        (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 2 && !x.LimitedAccess) || 
                        s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 2 && !x.ReadOnly && x.OperatorGroup.Id == operatorGroupId)))
                        ||
                        (requestFulfillmentEnabled && 
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.EnableManagement) &&
                            s.ServiceRequestEnableEscalation &&
                        (s.TicketTypeSupportLineParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 2 && !x.LimitedAccess) ||
                        s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 2 && !x.ReadOnly && x.OperatorGroup.Id == operatorGroupId))))
                    .Count();
        }

        private int GetOperatorGroupServicesSupport1stLineReadOnlyCount(int operatorGroupId, bool incidentManagementEnabled, bool requestFulfillmentEnabled)
        {
                return context.Services.Where(x => !x.IsDepartment && !x.Deleted).Where(
                        s =>
                        (incidentManagementEnabled && 
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Incident && x.EnableManagement) &&
                        (s.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1).FirstOrDefault().ReadOnlyAccessMode == TicketReadOnlyAccessModeEnum.AllOperators 
                        ||
                        (s.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1).FirstOrDefault().ReadOnlyAccessMode == TicketReadOnlyAccessModeEnum.Listed
                        &&
                        s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.Incident && x.SupportLine == 1 && x.ReadOnly && x.OperatorGroup.Id == operatorGroupId)
                        )))
                        ||
                        (requestFulfillmentEnabled && 
                            s.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.EnableManagement) &&
                        (s.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1).FirstOrDefault().ReadOnlyAccessMode == TicketReadOnlyAccessModeEnum.AllOperators 
                        ||
                        (s.TicketTypeSupportLineParams.Where(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1).FirstOrDefault().ReadOnlyAccessMode == TicketReadOnlyAccessModeEnum.Listed
                        &&
                        s.ServiceOperatorGroups.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.SupportLine == 1 && x.ReadOnly && x.OperatorGroup.Id == operatorGroupId)
                        ))))
                    .Count();
        }
    }
}
