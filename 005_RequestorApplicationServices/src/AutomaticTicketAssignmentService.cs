/*
 * Manages automatic ticket assignment rules: creating, updating, cloning, deleting, enabling,
 * ordering them, and recording each operator's availability and assignment logs. Each public
 * method loads or queries entities through the repositories, changes them in memory and then
 * commits through the shared unit of work, so changes made through several repositories are saved
 * together. New and cloned rules take the next free Index after the current maximum, while
 * SortAutomaticTicketAssignment rewrites every Index as a 0-based position. Deleting a rule keeps
 * its logs but detaches them from it.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;

namespace Requestor.Application.Services
{
    /// <summary>
    /// Application service behind IAutomaticTicketAssignmentService; holds no state beyond the
    /// injected repositories and unit of work.
    /// </summary>
    public class AutomaticTicketAssignmentService : IAutomaticTicketAssignmentService
    {
        private readonly IAutomaticTicketAssignmentRepository _automaticTicketAssignmentRepository;
        private readonly IAutomaticTicketAssignmentConditionRepository _automaticTicketAssignmentConditionRepository;
        private readonly IAutomaticTicketAssignmentLogRepository _automaticTicketAssignmentLogRepository;
        private readonly IAutomaticTicketAssignmentUserAvailabilityRepository _automaticTicketAssignmentUserAvailabilityRepository;
        private readonly IServiceRepository _serviceRepository;
        private readonly IOperatorGroupRepository _operatorGroupRepository;
        private readonly IEventService _eventService;
        /// <summary>
        /// Commits the pending changes made through every repository above; the mutating methods
        /// call SaveChanges on it after their edits.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public AutomaticTicketAssignmentService(IAutomaticTicketAssignmentRepository automaticTicketAssignmentRepository, IAutomaticTicketAssignmentConditionRepository automaticTicketAssignmentConditionRepository,
            IAutomaticTicketAssignmentLogRepository automaticTicketAssignmentLogRepository, IUnitOfWork unitOfWork, IServiceRepository serviceRepository, IOperatorGroupRepository operatorGroupRepository,
            IEventService eventService, IAutomaticTicketAssignmentUserAvailabilityRepository automaticTicketAssignmentUserAvailabilityRepository)
        {
            _unitOfWork = unitOfWork;
            _eventService = eventService;
            _automaticTicketAssignmentRepository = automaticTicketAssignmentRepository;
            _serviceRepository = serviceRepository;
            _operatorGroupRepository = operatorGroupRepository;
            _automaticTicketAssignmentConditionRepository = automaticTicketAssignmentConditionRepository;
            _automaticTicketAssignmentLogRepository = automaticTicketAssignmentLogRepository;
            _automaticTicketAssignmentUserAvailabilityRepository = automaticTicketAssignmentUserAvailabilityRepository;
        }

        /// <summary>
        /// Returns a deferred query so callers can filter, sort or page it before it runs.
        /// </summary>
        public IQueryable<AutomaticTicketAssignment> AutomaticTicketAssignmentsQueryable()
        {
            return _automaticTicketAssignmentRepository.Query();
        }

        /// <summary>
        /// Inserts a new rule, or overwrites a stored one with the incoming values, and then saves.
        /// selectedServices and selectedOperatorGroups hold entity ids that are resolved to
        /// entities; on update, a null list leaves that collection empty.
        /// </summary>
        public int SaveAutomaticTicketAssignment(AutomaticTicketAssignment automaticTicketAssignment, List<int> selectedOperatorGroups, List<int> selectedServices, bool newAutomaticTicketAssignment)
        {
            if (newAutomaticTicketAssignment)
            {
                // New rules go after all existing ones; with stored indexes 0, 1 and 2, the new
                // rule gets 3.
                automaticTicketAssignment.Index = GetMaxIndex() + 1;

                // A null list leaves the incoming Services collection as the caller set it.
                if (selectedServices != null)
                {
                    automaticTicketAssignment.Services = _serviceRepository.Query().Where(wh => selectedServices.Contains(wh.Id)).ToList();
                }
                if (selectedOperatorGroups != null)
                {
                    automaticTicketAssignment.OperatorGroups = _operatorGroupRepository.Query().Where(wh => selectedOperatorGroups.Contains(wh.Id)).ToList();
                }
                _automaticTicketAssignmentRepository.Insert(automaticTicketAssignment);
            }
            else
            {
                // remove all old conditions
                var dbAutomaticTicketAssignment = _automaticTicketAssignmentRepository.Get(automaticTicketAssignment.Id);
                // ToList takes a snapshot first, so deleting conditions does not change the
                // collection while it is being enumerated.
                foreach (var toRemoveCondition in dbAutomaticTicketAssignment.Conditions.ToList())
                {
                    _automaticTicketAssignmentConditionRepository.Delete(toRemoveCondition);
                }

                // set condition FK
                if (automaticTicketAssignment.Conditions != null)
                    foreach (var condition in automaticTicketAssignment.Conditions)
                        condition.AutomaticTicketAssignmentId = automaticTicketAssignment.Id;

                // update
                dbAutomaticTicketAssignment.Services.Clear();
                // Services were cleared just above, so a null list leaves the rule with no
                // services.
                if (selectedServices != null)
                {
                    dbAutomaticTicketAssignment.Services = _serviceRepository.Query().Where(wh => selectedServices.Contains(wh.Id)).ToList();
                }

                dbAutomaticTicketAssignment.OperatorGroups.Clear();
                if (selectedOperatorGroups != null)
                {
                    dbAutomaticTicketAssignment.OperatorGroups = _operatorGroupRepository.Query().Where(wh => selectedOperatorGroups.Contains(wh.Id)).ToList();
                }

                // The incoming conditions, with the foreign key set above, replace the ones
                // deleted at the start of this branch.
                dbAutomaticTicketAssignment.Conditions = automaticTicketAssignment.Conditions;
                dbAutomaticTicketAssignment.Name = automaticTicketAssignment.Name;
                dbAutomaticTicketAssignment.Enable = automaticTicketAssignment.Enable;

                // clear user availabilities so they will re-enable assigning
                if (dbAutomaticTicketAssignment.AllowOperatorsToChangeTheirAvailability != automaticTicketAssignment.AllowOperatorsToChangeTheirAvailability)
                {
                    dbAutomaticTicketAssignment.AutomaticTicketAssignmentUserAvailabilities.Clear();
                }
                dbAutomaticTicketAssignment.AllowOperatorsToChangeTheirAvailability = automaticTicketAssignment.AllowOperatorsToChangeTheirAvailability;

                dbAutomaticTicketAssignment.AssignToOnlineOperatorsOnly = automaticTicketAssignment.AssignToOnlineOperatorsOnly;
                dbAutomaticTicketAssignment.MaximumTickets = automaticTicketAssignment.MaximumTickets;
                dbAutomaticTicketAssignment.SolversScope = automaticTicketAssignment.SolversScope;
                dbAutomaticTicketAssignment.AssignmentMethod = automaticTicketAssignment.AssignmentMethod;

                // Skills and Users are cleared on the stored rule and then replaced by the
                // incoming collections rather than merged.
                dbAutomaticTicketAssignment.Skills.Clear();
                dbAutomaticTicketAssignment.Skills = automaticTicketAssignment.Skills;

                dbAutomaticTicketAssignment.Users.Clear();
                dbAutomaticTicketAssignment.Users = automaticTicketAssignment.Users;

            }
            _unitOfWork.SaveChanges();

            // In the update branch this is the Id the caller passed in; for a new rule it is read
            // only after SaveChanges has run.
            return automaticTicketAssignment.Id;
        }


        public AutomaticTicketAssignment GetAutomaticTicketAssignment(int id)
        {
            return _automaticTicketAssignmentRepository.Get(id);
        }

        /// <summary>
        /// Deletes the rule and detaches its logs in one commit, so the log rows stay and keep
        /// their stored rule name.
        /// </summary>
        public void DeleteAutomaticTicketAssignment(int id)
        {
            // delete automatic ticket assignment
            _automaticTicketAssignmentRepository.Delete(id);

            // remove ATA from logs
            foreach (var log in _automaticTicketAssignmentLogRepository.Query().Where(w => w.AutomaticTicketAssignmentId == id).ToList())
            {
                // Clearing the foreign key lets the log outlive the rule it points to.
                log.AutomaticTicketAssignmentId = null;
            }

            // save db
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Inserts a disabled copy of the rule, placed after all existing rules, with " (Kopie)"
        /// appended to its name. Services, skills, users and operator groups point to the same
        /// related entities as the source, while conditions are rebuilt with CloneTheCondition.
        /// </summary>
        public void CloneAutomaticTicketAssignment(int id)
        {
            var automaticTicketAssignment = _automaticTicketAssignmentRepository.Get(id);

            var copiedAutomaticTicketAssignment = new AutomaticTicketAssignment
            {
                Index = GetMaxIndex() + 1,
                Name = automaticTicketAssignment.Name + " (Kopie)",
                AssignmentMethod = automaticTicketAssignment.AssignmentMethod,
                AssignToOnlineOperatorsOnly = automaticTicketAssignment.AssignToOnlineOperatorsOnly,
                Enable = false,
                MaximumTickets = automaticTicketAssignment.MaximumTickets,
                Services = automaticTicketAssignment.Services,
                Skills = automaticTicketAssignment.Skills,
                SolversScope = automaticTicketAssignment.SolversScope,
                Users = automaticTicketAssignment.Users,
                OperatorGroups = automaticTicketAssignment.OperatorGroups,
                AllowOperatorsToChangeTheirAvailability = automaticTicketAssignment.AllowOperatorsToChangeTheirAvailability,
                Conditions = automaticTicketAssignment.Conditions.Select(sl =>
                {
                    // Each top-level condition is cloned together with its whole child tree.
                    return CloneTheCondition(sl);

                }).ToList()
            };
            _automaticTicketAssignmentRepository.Insert(copiedAutomaticTicketAssignment);

            _unitOfWork.SaveChanges();

        }

        /// <summary>
        /// Builds a new condition from the field, operator, ordering and reference values of the
        /// given one, recursing into Children depth-first. Condition values copy only their int,
        /// string and date parts, so no identifiers or parent links are taken from the source.
        /// </summary>
        private AutomaticTicketAssignmentCondition CloneTheCondition(AutomaticTicketAssignmentCondition condition)
        {
            return new AutomaticTicketAssignmentCondition
            {
                TicketConditionValues = condition.TicketConditionValues.Select(sl => new TicketConditionValue()
                {
                    ValueInt = sl.ValueInt,
                    ValueString = sl.ValueString,
                    ValueDateTime = sl.ValueDateTime,
                }).ToList(),
                ConditionField = condition.ConditionField,
                ConditionOperator = condition.ConditionOperator,
                Index = condition.Index,
                IsAND = condition.IsAND,
                CategoryId = condition.CategoryId,
                PortalId = condition.PortalId,
                CustomerFieldId = condition.CustomerFieldId,
                PriorityId = condition.PriorityId,
                CustomFormFieldId = condition.CustomFormFieldId,
                Children = condition.Children.Select(sl =>
                {
                    // Children are typed as TicketCondition, so each is cast to
                    // AutomaticTicketAssignmentCondition for the recursive call and the result is
                    // narrowed back with OfType.
                    return CloneTheCondition((AutomaticTicketAssignmentCondition)sl);

                }).OfType<TicketCondition>().ToList(),
            };

        }

        private int GetMaxIndex()
        {
            // The cast to int? makes Max return null instead of throwing when there are no rules,
            // so the first rule ever saved gets Index 0 + 1 = 1.
            return _automaticTicketAssignmentRepository.Query().Max(mx => (int?)mx.Index) ?? 0;
        }

        /// <summary>
        /// Loads the rule by id, sets its Enable flag to the given value and commits.
        /// </summary>
        public void DisableOrEnableAutomaticTicketAssignment(int id, bool enable)
        {
            var automaticTicketAssignment = _automaticTicketAssignmentRepository.Get(id);
            automaticTicketAssignment.Enable = enable;
            _automaticTicketAssignmentRepository.Update(automaticTicketAssignment);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Sets each rule's Index to its position in sortedIds; for [7, 3, 5], rule 7 gets 0, rule
        /// 3 gets 1 and rule 5 gets 2.
        /// </summary>
        public void SortAutomaticTicketAssignment(List<int> sortedIds)
        {
            if (sortedIds != null)
            {
                // Reordering runs only when the list has as many ids as there are stored rules;
                // otherwise nothing is changed or saved.
                if (_automaticTicketAssignmentRepository.Query().Count() == sortedIds.Count)
                {
                    for (var i = 0; i < sortedIds.Count; i++)
                    {
                        var dbAutomaticTicketAssignment = _automaticTicketAssignmentRepository.Get(sortedIds[i]);
                        // Ids with no stored rule are skipped, leaving their positions unused.
                        if (dbAutomaticTicketAssignment != null)
                        {
                            dbAutomaticTicketAssignment.Index = i;
                            _automaticTicketAssignmentRepository.Update(dbAutomaticTicketAssignment);
                        }
                    }
                    _unitOfWork.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns the enabled rules that can assign tickets to the given user: every rule scoped
        /// to all operators, group-scoped rules where a member of one of the rule's groups has this
        /// UserProviderKey, and rules scoped to selected operators whose Users include one with
        /// this Id.
        /// </summary>
        public IQueryable<AutomaticTicketAssignment> AutomaticTicketAssignmentsForUserQueryable(string userProviderKey)
        {
            return _automaticTicketAssignmentRepository.Query().Where(
                wh => wh.Enable && ((wh.SolversScope == AutomaticTicketAssignmentSolversScopeEnum.AllOperators)
                || (wh.SolversScope == AutomaticTicketAssignmentSolversScopeEnum.OperatorsFromGroups && wh.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey))
                || (wh.SolversScope == AutomaticTicketAssignmentSolversScopeEnum.SelectedOperators && wh.Users.Any(an => an.Id == userProviderKey))));
        }


        /// <summary>
        /// Adds or updates this user's availability record on one rule. Nothing is changed or saved
        /// when the rule is missing or does not let operators change their availability.
        /// </summary>
        public void SetUserAvailablityForAutomaticTicketAssignment(int id, bool available, string userProviderKey)
        {
            var automaticTicketAssignment = _automaticTicketAssignmentRepository.Get(id);

            if (automaticTicketAssignment != null && automaticTicketAssignment.AllowOperatorsToChangeTheirAvailability)
            {
                // A user has at most one record per rule here: an existing record is updated in
                // place, and a new one is added only when none matches.
                var userAvailability = automaticTicketAssignment.AutomaticTicketAssignmentUserAvailabilities.FirstOrDefault(fr => fr.UserId == userProviderKey);
                if (userAvailability != null)
                {
                    userAvailability.Available = available;
                }
                else
                {
                    automaticTicketAssignment.AutomaticTicketAssignmentUserAvailabilities.Add(new AutomaticTicketAssignmentUserAvailability
                    {
                        Available = available,
                        UserId = userProviderKey,
                        AutomaticTicketAssignmentId = id
                    });
                }
                _unitOfWork.SaveChanges();

            }
        }

        public IQueryable<AutomaticTicketAssignmentLog> AutomaticTicketAssignmentLogsQueryable()
        {
            return _automaticTicketAssignmentLogRepository.Query();
        }

        /// <summary>
        /// Writes one log entry for a ticket assigned by a rule. The rule name, ticket reference
        /// and user's full name are stored as plain values alongside the links, so the entry still
        /// reads correctly after DeleteAutomaticTicketAssignment nulls its rule id.
        /// </summary>
        public void InsertLog(AutomaticTicketAssignment automaticTicketAssignment, Ticket ticket, User user)
        {
            _automaticTicketAssignmentLogRepository.Insert(new AutomaticTicketAssignmentLog
            {
                CreatedUtc = DateTime.UtcNow,
                AutomaticTicketAssignment = automaticTicketAssignment,
                AutomaticTicketAssignmentId = automaticTicketAssignment.Id,
                AutomaticTicketAssignmentName = automaticTicketAssignment.Name,
                Ticket = ticket,
                TicketId = ticket.Id,
                TicketRef = ticket.TicketREF,
                User = user,
                UserProviderKey = user.Id,
                UserFullName = user.FullName
            });

            _unitOfWork.SaveChanges();

            // Runs after each insert and passes the configured number of retention days for these
            // logs.
            _automaticTicketAssignmentLogRepository.DeleteLogsAfterDays(RequestorConfig.loadedConfig.ClearLogsSettings.AutomaticTicketAssignmentDays);
        }

        /// <summary>
        /// Sets the user's availability on every enabled rule that applies to them and lets
        /// operators change it, then commits once. A single activity event is logged, and only when
        /// at least one rule's state actually changed.
        /// </summary>
        public void GlobalChangeAvailablityForAutomaticTicketAssignment(bool available, string userProviderKey)
        {
            var hasEvent = false;
            var automaticTicketAssignments = AutomaticTicketAssignmentsForUserQueryable(userProviderKey).Where(wh => wh.AllowOperatorsToChangeTheirAvailability).ToList();
            foreach (var automaticTicketAssignment in automaticTicketAssignments)
            {
                var userAvailability = automaticTicketAssignment.AutomaticTicketAssignmentUserAvailabilities.FirstOrDefault(fr => fr.UserId == userProviderKey);

                if (userAvailability != null)
                {
                    // An existing record counts as a change only if its value flips; setting true
                    // on a record that is already true raises no event.
                    hasEvent |= userAvailability.Available != available;
                    userAvailability.Available = available;
                }
                else
                {
                    // A new record counts as a change only when it marks the user available;
                    // creating one with false does not set the flag.
                    hasEvent |= available;
                    automaticTicketAssignment.AutomaticTicketAssignmentUserAvailabilities.Add(new AutomaticTicketAssignmentUserAvailability
                    {
                        Available = available,
                        UserId = userProviderKey,
                        AutomaticTicketAssignmentId = automaticTicketAssignment.Id
                    });
                }
            }

            if (hasEvent)
            {
                _eventService.InsertUserActivityLog(new Event
                {
                    Type = EventTypeEnum.ChangeAvailabilityInAutomaticTicketAssignment,
                    UserProviderKey = userProviderKey,
                    FullName = MembershipR.GetUserByUserProviderKey(userProviderKey)?.FullName,
                    IsAvailable = available,
                    DateAddUTC = DateTime.UtcNow
                });
            }

            // Saves the availability edits whether or not an event was logged, so an empty rule
            // list still ends with a SaveChanges call.
            _unitOfWork.SaveChanges();
        }


        /// <summary>
        /// Passes through the repository's per-operator query unchanged.
        /// </summary>
        public IQueryable<Domain.Model.DataTypes.AutomaticTicketAssignmentByOperators> AutomaticTicketAssignmentsByOperators()
        {
            return _automaticTicketAssignmentRepository.AutomaticTicketAssignmentsByOperators();
        }

        /// <summary>
        /// Passes through the repository's query of users with their ticket counts for the given
        /// rule.
        /// </summary>
        public IQueryable<GetUsersWithTicketsCountResult> GetUsersWithTicketsCount(int automaticTicketAssignmentId)
        {
            return _automaticTicketAssignmentRepository.GetUsersWithTicketsCount(automaticTicketAssignmentId);
        }


    }
}
