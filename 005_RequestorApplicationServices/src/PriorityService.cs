/*
 * Maintains priority definitions and the TicketPriority rows that attach them to tickets. Public
 * methods reorder, insert, update and delete priorities through the repositories and persist them
 * through the unit of work. CreateDefaultTicketPriority gives a ticket a row set to the middle
 * value, or the middle urgency and impact, of a priority. GetPriorities tests each enabled
 * priority's AND and OR conditions against ticket fields. Insert, Update and
 * RefreshPrioritiesForTicket compare the tickets a priority applies to with the tickets that carry
 * a row for it, add default rows where one is missing and, in the last two, remove rows that no
 * longer match.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Requestor.Application.Services
{
    public class PriorityService: IPriorityService
    {
        /// <summary>
        /// Set once in the constructor; the saving methods below persist their changes by calling
        /// SaveChanges on _unitOfWork.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private IPriorityRepository _priorityRepository;
        private ICustomColumnRepository _customColumnRepository;
        private ITicketRepository _ticketRepository;
        private ISlaRepository _slaRepository;
        private IPriorityValueRepository _priorityValueRepository;
        private ITicketPriorityRepository _ticketPriorityRepository;

        public PriorityService(IUnitOfWork unitOfWork, IPriorityRepository priorityRepository, ICustomColumnRepository customColumnRepository, ITicketRepository ticketRepository, ISlaRepository slaRepository, IPriorityValueRepository priorityValueRepository, ITicketPriorityRepository ticketPriorityRepository)
        {         
            _unitOfWork = unitOfWork;
            _priorityRepository = priorityRepository;
            _customColumnRepository = customColumnRepository;
            _ticketRepository = ticketRepository;
            _slaRepository = slaRepository;
            _priorityValueRepository = priorityValueRepository;
            _ticketPriorityRepository = ticketPriorityRepository;
        }

        /// <summary>
        /// Ordered by Index, which SortPriorities assigns as 0-based list positions.
        /// </summary>
        public List<Priority> GetAll()
        {
            return _priorityRepository.Query().OrderBy(x => x.Index).ToList();
        }

        /// <summary>
        /// Reorders priorities by writing each id's list position into Index: for ids [7, 3, 5],
        /// priority 7 gets 0, priority 3 gets 1 and priority 5 gets 2.
        /// </summary>
        public void SortPriorities(List<int> sortedIds)
        {
            if (sortedIds != null)
            {
                // Nothing changes unless the list has exactly as many entries as there are
                // priorities, and a null list does nothing. Ids with no priority are skipped, and
                // an id listed twice keeps its later position.
                if (_priorityRepository.Query().Count() == sortedIds.Count)
                {
                    for (int i = 0; i < sortedIds.Count; i++)
                    {
                        Priority p = _priorityRepository.Get(sortedIds[i]);
                        if (p != null)
                        {
                            p.Index = i;
                            _priorityRepository.Update(p);
                        }
                    }
                    // One save after all the index updates.
                    _unitOfWork.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Builds a TicketPriority linking the ticket and the priority and appends it to the
        /// ticket. It does not save, so callers save afterwards.
        /// </summary>
        private void CreateDefaultTicketPriority(Ticket ticket, Priority priority)
        {
            TicketPriority tp = new TicketPriority {
                Priority = priority,
                Ticket = ticket
            };
            if (priority.PriorityType == PriorityTypeEnum.SimplePriority)
            {
                // Middle index by truncation: 5 values give (5 - 0.5) / 2 = 2.25, so index 2; 4
                // values give 1.75, so index 1, the lower of the two middles; 1 value gives index
                // 0. Single throws unless exactly one value has that index.
                int pvDefaultIndex = (int)((priority.PriorityValues.Count - 0.5) / 2);
                tp.PriorityValue = priority.PriorityValues.Single(x => x.Index == pvDefaultIndex);
            }
            else if (priority.PriorityType == PriorityTypeEnum.PriorityMatrix)
            {
                // Urgency and impact each get their own middle index by the same formula, so 3
                // urgencies and 4 impacts give urgency index 1 and impact index 1.
                int puDefaultIndex = (int)((priority.PriorityUrgencies.Count - 0.5) / 2);
                int piDefaultIndex = (int)((priority.PriorityImpacts.Count - 0.5) / 2);

                tp.PriorityUrgency = priority.PriorityUrgencies.Single(x => x.Index == puDefaultIndex);
                tp.PriorityImpact = priority.PriorityImpacts.Single(x => x.Index == piDefaultIndex);
            }
            // Creates the collection for a ticket that has none yet, so that Add works.
            if(ticket.TicketPriorities == null)
            {
                ticket.TicketPriorities = new Collection<TicketPriority>();
            }
            ticket.TicketPriorities.Add(tp);
        }

        /// <summary>
        /// Saves the priority first, then gives each ticket returned for its Id a default row, then
        /// saves again.
        /// </summary>
        public void Insert(Priority priority)
        {
            _priorityRepository.Insert(priority);
            _unitOfWork.SaveChanges();
            IEnumerable<Ticket> tickets = _ticketRepository.QueryTicketsForPriority(priority.Id);
            foreach(Ticket t in tickets)
            {
                CreateDefaultTicketPriority(t, priority);
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Converts each existing ticket row to the priority's current type and aligns the
        /// scheduler keys. It then saves and brings the set of open tickets that carry this
        /// priority in line with the tickets returned for it.
        /// </summary>
        public void Update(Priority priority)
        {
            foreach(TicketPriority ticketPriority in priority.TicketPriorities)
            {
                if (priority.PriorityType == PriorityTypeEnum.SimplePriority )
                {
                    // A row that has a matrix urgency and impact but no value takes the value of
                    // the matrix record with the same pair, if that record exists and has a value.
                    if(ticketPriority.PriorityValue == null && ticketPriority.PriorityUrgency != null && ticketPriority.PriorityImpact != null)
                    {
                        PriorityMatrixRecord pmr = priority.PriorityMatrixRecords.FirstOrDefault(x => x.PriorityUrgency == ticketPriority.PriorityUrgency && x.PriorityImpact == ticketPriority.PriorityImpact);
                        if(pmr != null && pmr.PriorityValue != null)
                        {
                            ticketPriority.PriorityValue = pmr.PriorityValue;
                        }
                    }

                    // Falls back to the middle value, using the same formula as
                    // CreateDefaultTicketPriority.
                    if (ticketPriority.PriorityValue == null)
                    {
                        int pvDefaultIndex = (int)((priority.PriorityValues.Count - 0.5) / 2);
                        ticketPriority.PriorityValue = priority.PriorityValues.Single(x => x.Index == pvDefaultIndex);
                    }
                    // Clearing these foreign keys drops the matrix cell from rows that now belong
                    // to a simple priority.
                    ticketPriority.PriorityUrgencyId = null;
                    ticketPriority.PriorityImpactId = null;
                }
                else if (priority.PriorityType == PriorityTypeEnum.PriorityMatrix)
                {
                    if(ticketPriority.PriorityValue != null)
                    {
                        // Maps a value back to a matrix cell and prefers cells whose impact and
                        // urgency indexes are closest. If the value sits at urgency 0 and impact 2
                        // (difference 2) and also at urgency 1 and impact 1 (difference 0), the
                        // second cell wins. OrderBy is stable, so ties keep record order. The
                        // chosen cell overwrites any urgency and impact the row already had.
                        PriorityMatrixRecord pmr = priority.PriorityMatrixRecords.OrderBy(x => Math.Abs(x.PriorityImpact.Index - x.PriorityUrgency.Index)).FirstOrDefault(x => x.PriorityValue == ticketPriority.PriorityValue);
                        if(pmr != null)
                        {
                            ticketPriority.PriorityUrgency = pmr.PriorityUrgency;
                            ticketPriority.PriorityImpact = pmr.PriorityImpact;
                        }
                    }

                    // Rows still without an urgency or impact get the middle one of each.
                    if (ticketPriority.PriorityUrgency == null)
                    {
                        int puDefaultIndex = (int)((priority.PriorityUrgencies.Count - 0.5) / 2);
                        ticketPriority.PriorityUrgency = priority.PriorityUrgencies.Single(x => x.Index == puDefaultIndex);
                    }
                    if (ticketPriority.PriorityImpact == null)
                    {
                        int piDefaultIndex = (int)((priority.PriorityImpacts.Count - 0.5) / 2);
                        ticketPriority.PriorityImpact = priority.PriorityImpacts.Single(x => x.Index == piDefaultIndex);
                    }
                    // Clears the simple value key on rows that now belong to a matrix priority.
                    ticketPriority.PriorityValueId = null;
                }
            }

            // Where a scheduler entry's navigation property is null, its matching foreign key is
            // nulled too, so the key and the navigation agree when the update is saved.
            foreach (TicketSchedulerPriority tsp in priority.TicketSchedulerPriorities)
            {
                if(tsp.PriorityValue == null)
                {
                    tsp.PriorityValueId = null;
                }
                if(tsp.PriorityImpact == null)
                {
                    tsp.PriorityImpactId = null;
                }
                if(tsp.PriorityUrgency == null)
                {
                    tsp.PriorityUrgencyId = null;
                }
            }


            _priorityRepository.Update(priority);
            // Saved before the ticket queries below, so that they run against the updated
            // priority.
            _unitOfWork.SaveChanges();

            // ticketsDefs are the tickets returned for this priority; ticketsCurrs are the open
            // tickets that already carry a row for it, so closed tickets never lose a row here.
            List<Ticket> ticketsDefs = _ticketRepository.QueryTicketsForPriority(priority.Id).ToList();
            List<Ticket> ticketsCurrs = _ticketRepository.Query().Where(x => !x.Closed && x.TicketPriorities.Any(y => y.PriorityId == priority.Id)).ToList();

            // Except uses the entities' equality and drops duplicates. Tickets returned for the
            // priority that lack a row get a default one.
            IEnumerable<Ticket> ticketsToAdd = ticketsDefs.Except(ticketsCurrs);
            foreach (Ticket t in ticketsToAdd)
            {
                CreateDefaultTicketPriority(t, priority);
            }

            IEnumerable<Ticket> ticketsToRemove = ticketsCurrs.Except(ticketsDefs);
            foreach(Ticket t in ticketsToRemove)
            {
                // Single throws if the ticket holds more than one row for this priority.
                TicketPriority tp = t.TicketPriorities.Single(x => x.PriorityId == priority.Id);
                t.TicketPriorities.Remove(tp);
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Unlike Insert, Update and Delete, these four removal methods call no SaveChanges here.
        /// </summary>
        public void RemovePriorityValue(PriorityValue pv)
        {
            _priorityRepository.RemovePriorityValue(pv);
        }
        public void RemovePriorityUrgency(PriorityUrgency pu)
        {
            _priorityRepository.RemovePriorityUrgency(pu);
        }

        public void RemovePriorityImpact(PriorityImpact pi)
        {
            _priorityRepository.RemovePriorityImpact(pi);
        }

        public void RemovePriorityMatrixRecords(Priority p)
        {
            _priorityRepository.RemovePriorityMatrixRecords(p);
        }

        public Priority Get(int id)
        {
            return _priorityRepository.Get(id);
        }
        /// <summary>
        /// The priority's dependants are deleted before the priority itself, and both are persisted
        /// by one SaveChanges.
        /// </summary>
        public void Delete(int id)
        {
            Priority priority = _priorityRepository.Get(id);
            _priorityRepository.DeleteDependences(priority);
            _priorityRepository.Delete(priority);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// A lazy iterator: nothing is queried until the result is enumerated, and each enumeration
        /// runs the query again. Only enabled priorities are tested, in Index order.
        /// </summary>
        public IEnumerable<Priority> GetPriorities(TicketTypeEnum ticketType, TicketSourceEnum ticketSource, int? ticketServiceId, string submitterKey, int? customerId)
        {
            IQueryable<Priority> allPriorities = _priorityRepository.Query().Where(x => !x.Disabled).OrderBy(x=>x.Index);
            foreach(Priority p in allPriorities)
            {
                List<bool> ANDlist = new List<bool>();
                List<bool> ORlist = new List<bool>();
                foreach(PriorityCondition pc in p.PriorityConditions)
                {
                    // Each condition goes into the AND group or the OR group according to its
                    // IsAND flag.
                    List<bool> currList = pc.IsAND ? ANDlist : ORlist;
                    switch (pc.ConditionField)
                    {
                        case PriorityConditionFieldEnum.TicketType:
                            // TicketType, Source and TicketClient conditions without a value add
                            // nothing to either group, so they do not affect matching.
                            if(pc.IntValue != null)
                            {
                                TicketTypeEnum ticketTypeDef = (TicketTypeEnum)pc.IntValue.Value;
                                // Any operator other than Is acts as "is not".
                                currList.Add(pc.ConditionOperator == PriorityConditionOperatorEnum.Is ? ticketType == ticketTypeDef : ticketType != ticketTypeDef);
                            }
                            break;
                        case PriorityConditionFieldEnum.Source:
                            if(pc.IntValue != null)
                            {
                                TicketSourceEnum ticketSourceDef = (TicketSourceEnum)pc.IntValue.Value;
                                currList.Add(pc.ConditionOperator == PriorityConditionOperatorEnum.Is ? ticketSource == ticketSourceDef : ticketSource != ticketSourceDef);
                            }
                            break;
                        case PriorityConditionFieldEnum.TicketService:
                            if (pc.IntValue != null)
                            {
                                int ticketServiceIdDef = pc.IntValue.Value;
                                // Service and customer use the Is operator for "is"; any other
                                // operator means "is not".
                                currList.Add(pc.ConditionOperator == PriorityConditionOperatorEnum.Is ? ticketServiceId == ticketServiceIdDef : ticketServiceId != ticketServiceIdDef);
                            }
                            else
                            {
                                // A condition without a service id tests whether the ticket has no
                                // service (Is) or has one (otherwise).
                                currList.Add(pc.ConditionOperator == PriorityConditionOperatorEnum.Is ? !ticketServiceId.HasValue : ticketServiceId.HasValue);
                            }
                            break;
                        case PriorityConditionFieldEnum.TicketClient:
                            if(pc.StringValue != null)
                            {
                                string submitterKeyDef = pc.StringValue;
                                currList.Add(pc.ConditionOperator == PriorityConditionOperatorEnum.Is ? submitterKey == submitterKeyDef : submitterKey != submitterKeyDef);
                            }
                            break;
                        case PriorityConditionFieldEnum.Customer:
                            if (pc.IntValue != null)
                            {
                                int customerIdDef = pc.IntValue.Value;
                                // customerId is nullable, so a null customerId never equals a set
                                // id: an Is condition fails and any other operator passes.
                                currList.Add(pc.ConditionOperator == PriorityConditionOperatorEnum.Is ? customerId == customerIdDef : customerId != customerIdDef);
                            }
                            else
                            {
                                currList.Add(pc.ConditionOperator == PriorityConditionOperatorEnum.Is ? !customerId.HasValue : customerId.HasValue);
                            }
                            break;
                    }
                }
                // A priority matches when every AND result is true and at least one OR result is
                // true. An empty group counts as passing, so an enabled priority with no
                // conditions always matches. For example, AND [type Is T] with OR [source Is A,
                // source Is B] matches a ticket of type T from source B.
                var bandResult = ANDlist.Count == 0 || !ANDlist.Any(x => !x);
                var borResult = ORlist.Count == 0 || ORlist.Any(x => x);
                if (bandResult && borResult)
                {
                    yield return p;
                }
            }
        }

        /// <summary>
        /// Passes the ticket's own type, source, service, submitter and customer to GetPriorities.
        /// </summary>
        public IEnumerable<Priority> GetPrioritiesForTicket(Ticket ticket)
        {
            return GetPriorities(ticket.TicketType, ticket.TicketSource, ticket.ServiceId, ticket.SubmitterKey, ticket.CustomerId);
        }

        /// <summary>
        /// Brings the ticket's rows in line with the priorities that match it. Matching priorities
        /// without a row get a default one, rows for priorities that no longer match are removed,
        /// and changes are saved only when a row was added or removed.
        /// </summary>
        public void RefreshPrioritiesForTicket(Ticket ticket)
        {
            List<Priority> priorities = GetPrioritiesForTicket(ticket).ToList();
            // A null collection counts as having no rows, so nothing is dropped in that case.
            List<Priority> tPriorities = ticket.TicketPriorities != null ? ticket.TicketPriorities.Select(x => x.Priority).ToList() : new List<Priority>();
            var priorites2add = priorities.Except(tPriorities).ToList();
            var priorities2drop = tPriorities.Except(priorities).ToList();
            foreach (var x in priorites2add)
            {
                CreateDefaultTicketPriority(ticket, x);
            }
            foreach (var x in priorities2drop)
            {
                // Single throws if the ticket holds more than one row for that priority.
                ticket.TicketPriorities.Remove(ticket.TicketPriorities.Single(y => y.PriorityId == x.Id));
            }
            if (priorites2add.Count > 0 || priorities2drop.Count > 0)
            {
                _unitOfWork.SaveChanges();
            }
        }

        #region Queries
        /// <summary>
        /// These return queries that have not run yet, so callers can add filters before anything
        /// executes.
        /// </summary>
        public IQueryable<Priority> GetAllAsQuery()
        {
            return this._priorityRepository.Query();
        }

        public IQueryable<PriorityValue> GetAllValuesAsQuery()
        {
            return this._priorityValueRepository.Query();
        }

        public IQueryable<TicketPriority> GetAllTicketsPrioritiesAsQuery()
        {
            return this._ticketPriorityRepository.Query();
        }
        #endregion Queries

        /// <summary>
        /// Both methods pass the priority id straight to the ticket priority repository, one for
        /// matrix values and one for simple values.
        /// </summary>
        public IQueryable<PriorityValue> TicketMatrixPriorityValues(int priorityId)
        {
            return _ticketPriorityRepository.TicketMatrixPriorityValues(priorityId);
        }

        public IQueryable<PriorityValue> TicketSimplePriorityValues (int priorityId)
        {
            return _ticketPriorityRepository.TicketSimplePriorityValues(priorityId);
        }

    }
}
