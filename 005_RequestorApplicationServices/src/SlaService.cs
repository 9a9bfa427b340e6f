/*
 * Maintains SLA definitions and the per-ticket TicketSla records derived from them, and measures
 * how much working time each record has left. Insert and Update save the SLA and then start a
 * background pass over every open ticket, which calls RefreshActiveTicketSlas. That method is also
 * public and runs under one static lock: it deletes a ticket's matching active records and builds
 * at most one new record per enabled SLA from the first goal that applies. FinishActiveTicketSlas
 * turns active records into inactive copies with an end time. ComputeTimeLeft walks the interval
 * one minute at a time and caches where it stopped on the record, so GetTimeLeft can resume from
 * there.
 */
using LinqKit;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace Requestor.Application.Services
{
    public class SlaService : ISlaService
    {
        /// <summary>
        /// Repositories and services handed in by the constructor. The write paths below stage
        /// changes through the repositories and then call SaveChanges on this unit of work, except
        /// RemoveSlaEscalation, which leaves saving to its caller.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private ISlaRepository _slaRepository;
        private ITicketRepository _ticketRepository;
        private ITicketMessageRepository _ticketMessageRepository;
        private ITicketSlaRepository _ticketSlaRepository;
        private ITicketStateLogRepository _ticketStateLogRepository;
        private ICustomColumnRepository _customColumnRepository;
        private IReportColumnRepository _reportColumnRepository;
        private IReportConditionRepository _reportConditionRepository;
        private IViewRuleRepository _viewRuleRepository;
        private ICalendarService _calendarService;

        /// <summary>
        /// Stores each dependency as given; none is checked for null.
        /// </summary>
        public SlaService(IUnitOfWork unitOfWork, 
                          ISlaRepository slaRepository,
                          ITicketRepository ticketRepository,
                          ITicketMessageRepository ticketMessageRepository,
                          ITicketSlaRepository ticketSlaRepository,
                          ITicketStateLogRepository ticketStateLogRepository,
                          ICustomColumnRepository customColumnRepository,
                          IReportColumnRepository reportColumnRepository,
                          IReportConditionRepository reportConditionRepository,
                          IViewRuleRepository viewRuleRepository,
                          ICalendarService calendarService)
        {
            _unitOfWork = unitOfWork;
            _slaRepository = slaRepository;
            _ticketRepository = ticketRepository;
            _ticketMessageRepository = ticketMessageRepository;
            _ticketSlaRepository = ticketSlaRepository;
            _ticketStateLogRepository = ticketStateLogRepository;
            _customColumnRepository = customColumnRepository;
            _reportColumnRepository = reportColumnRepository;
            _reportConditionRepository = reportConditionRepository;
            _viewRuleRepository = viewRuleRepository;
            _calendarService = calendarService;
        }

        /// <summary>
        /// Returns every SLA, sorted by Name and materialized into a list.
        /// </summary>
        public List<Sla> GetAll()
        {
            return _slaRepository.Query().OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Before inserting, each condition is stamped with the Index of the goal that holds it. A
        /// null goal list or a null condition list is skipped rather than failing.
        /// </summary>
        public void Insert(Sla sla)
        {
            if (sla.SlaGoals != null)
            {
                foreach (var slaGoal in sla.SlaGoals)
                {
                    if (slaGoal.SlaGoalConditions != null)
                    {
                        foreach (var slaGoalCondition in slaGoal.SlaGoalConditions)
                        {
                            // Example: a goal with Index 2 gives each of its conditions
                            // SlaGoalIndex 2.
                            slaGoalCondition.SlaGoalIndex = slaGoal.Index;
                        }
                    }
                }
            }

            _slaRepository.Insert(sla);
            _unitOfWork.SaveChanges();

            // Started only after SaveChanges, so the background pass sees the stored SLA. The call
            // returns without waiting, so Insert returns before tickets are refreshed. The id is
            // handed on, but RefreshActiveTicketsSlas does not pass it to RefreshActiveTicketSlas,
            // so each open ticket is rebuilt against every enabled SLA.
            RefreshActiveTicketsSlasAsync(sla.Id);
        }

        public void Update(Sla sla)
        {
            // The SLA's active records are removed through the repository before the changed
            // definition is saved. The refresh below then rebuilds records from the saved goals.
            _ticketSlaRepository.BulkDeleteActive(sla.Id);
            _slaRepository.Update(sla);
            _unitOfWork.SaveChanges();

            RefreshActiveTicketsSlasAsync(sla.Id);
        }

        public Sla Get(int id)
        {
            return _slaRepository.Get(id);
        }

        /// <summary>
        /// Removes every custom column, report column, report condition and view rule whose SlaId
        /// points at this SLA, then the SLA itself.
        /// </summary>
        public void Delete(int id)
        {
            // Smazaní z CustomColumns
            List<CustomColumn> customColumns = _customColumnRepository.Query().Where(x => x.SlaId == id).ToList();
            if (customColumns.Count > 0)
            {
                foreach (var cc in customColumns)
                {
                    _customColumnRepository.Delete(cc);
                }
            }

            // Smazaní z ReportColumns
            List<ReportColumn> reportColumns = _reportColumnRepository.Query().Where(x => x.SlaId == id).ToList();
            if (reportColumns.Count > 0)
            {
                foreach (var rc in reportColumns)
                {
                    _reportColumnRepository.Delete(rc);
                }
            }

            // Smazaní z ReportConditions
            List<ReportCondition> reportConditions = _reportConditionRepository.Query().Where(x => x.SlaId == id).ToList();
            if (reportConditions.Count > 0)
            {
                foreach (var rc in reportConditions)
                {
                    _reportConditionRepository.Delete(rc);
                }
            }

            // ViewRules
            List<ViewRule> viewRules = _viewRuleRepository.Query().Where(x => x.SlaId == id).ToList();
            if (viewRules.Count > 0)
            {
                foreach (var vr in viewRules)
                {
                    _viewRuleRepository.Delete(vr);
                }
            }

            // The dependents are staged first and the SLA last. Nothing is committed until the
            // single SaveChanges below.
            _slaRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Static, so the source and the running task are shared by every SlaService instance, and
        /// only one background refresh is tracked at a time.
        /// </summary>
        private static CancellationTokenSource _cancellationToken = new CancellationTokenSource();
        private static Task _task = null;
        private 
        void RefreshActiveTicketsSlasAsync(int? slaId = null)
        {
            // Only a task whose status is Running is cancelled. Wait blocks the caller (Insert or
            // Update) until that pass has seen the cancellation and left its loop; only then are
            // the source and task replaced.
            if (_task != null && _task.Status == TaskStatus.Running)
            {
                _cancellationToken.Cancel();
                _task.Wait();
            }

            _cancellationToken = new CancellationTokenSource();
            // The pass reads the static _cancellationToken field at each ticket, so it is the
            // source created here that a later call cancels.
            _task = Task.Run(() => RefreshActiveTicketsSlas(slaId), _cancellationToken.Token);
        }

        void RefreshActiveTicketsSlas(int? slaId = null)
        {
            // All open tickets, newest first, loaded in one query before any processing starts.
            var tickets = _ticketRepository.Query().OrderByDescending(x => x.CreatedUTC).Where(x => !x.Closed).ToList();
            foreach (var ticket in tickets)
            {
                // Checked before each ticket. On cancellation the parameterless BulkDeleteActive
                // is called, not the per-SLA overload used by Update, and the loop stops; tickets
                // not yet reached wait for the next pass.
                if (_cancellationToken.IsCancellationRequested)
                {
                    _ticketSlaRepository.BulkDeleteActive();
                    break;
                }
                else
                {
                    RefreshActiveTicketSlas(ticket);
                }
            }
        }

        /// <summary>
        /// Static lock object, so calls to RefreshActiveTicketSlas from any instance or from the
        /// background pass run one at a time.
        /// </summary>
        private static object lockRefreshActiveTicketSlas = new object();
        /// <summary>
        /// Rebuilds a ticket's SLA records in two steps. First, the active records matching slaType
        /// and slaId are deleted and saved. Then each enabled SLA matching the same filters gets at
        /// most one new record. A null slaType or slaId means no filter on that field. Closed
        /// tickets return at once without taking the lock.
        /// </summary>
        public void RefreshActiveTicketSlas(Ticket ticket, SlaTypeEnum? slaType = null, int? slaId = null)
        {
            if (ticket.Closed) return;

            lock (lockRefreshActiveTicketSlas)
            {

                // The four filters are delegates, not expression trees, so the Where calls they
                // feed bind to the in-memory IEnumerable overloads. The SLA query below therefore
                // loads SLAs and filters them in memory, and filterTypeCondition needs each
                // record's Sla loaded.
                Func<TicketSla, bool> filterTypeCondition = x =>
                {
                    if (!slaType.HasValue) return true;
                    return x.Sla.SlaType == slaType;
                };
                Func<TicketSla, bool> filterIdCondition = x =>
                {
                    if (!slaId.HasValue) return true;
                    return x.SlaId == slaId;
                };
                Func<Sla, bool> filterTypeCondition2 = x =>
                {
                    if (!slaType.HasValue) return true;
                    return x.SlaType == slaType;
                };
                Func<Sla, bool> filterIdCondition2 = x =>
                {
                    if (!slaId.HasValue) return true;
                    return x.Id == slaId;
                };

                // Smaz všechny odpovídající TicketSlas
                if (ticket.TicketSlas != null)
                {
                    // Only active records are removed; inactive records stay and feed the
                    // HistoryIndex and duplicate checks below. ToList copies the matches first, so
                    // the deletions do not run while the collection is being enumerated.
                    foreach (var ts in ticket.TicketSlas.Where(filterTypeCondition).Where(filterIdCondition).Where(x => x.Active).ToList())
                    {
                        _ticketSlaRepository.Delete(ts);
                    }
                    // Saved here, before new records are built, so the duplicate check against the
                    // repository further down no longer finds the deleted active records.
                    _unitOfWork.SaveChanges();
                }

                // Přidej požadovaný TicketSla
                var slas = _slaRepository.Query().Where(filterTypeCondition2).Where(filterIdCondition2).Where(x => !x.Disabled).ToList();
                foreach (var sla in slas)
                {
                    // Created so the Any, Where and Max calls below work on an empty collection
                    // instead of null.
                    if (ticket.TicketSlas == null) ticket.TicketSlas = new System.Collections.ObjectModel.Collection<TicketSla>();

                    // Goals with AllRemainingIssues false come first (false sorts before true),
                    // and each group is ordered by Index. Example: goals A (Index 2), B (Index 1)
                    // and catch-all C (Index 0) are tried as B, A, C. The first goal that is a
                    // catch-all, or that DoesTicketMeetSlaGoal accepts, is used. Every path
                    // through its body ends the loop, so later goals are not considered.
                    foreach (var slaGoal in sla.SlaGoals.OrderBy(x => x.AllRemainingIssues).ThenBy(x => x.Index).ToList())
                    {
                        if (slaGoal.AllRemainingIssues || _ticketRepository.DoesTicketMeetSlaGoal(ticket.Id, slaGoal))
                        {
                            // A chosen goal without a TimeOut ends the search, so the SLA gets no
                            // record for this ticket. The initializer below also reads
                            // slaGoal.Calendar.Name, so a used goal needs its Calendar loaded.
                            if (!slaGoal.TimeOut.HasValue) break;

                            // TicketSla
                            var tSla = new TicketSla()
                            {
                                Ticket = ticket,
                                TicketId = ticket.Id,
                                Sla = sla,
                                SlaId = sla.Id,
                                SlaGoal = slaGoal,
                                SlaGoalSlaId = slaGoal.SlaId,
                                SlaGoalTimeOutInSeconds = slaGoal.TimeOutInSeconds,
                                CalendarName = slaGoal.Calendar.Name,
                                Active = true
                            };

                            // Set by the type-specific cases when this SLA should get no record.
                            // It is checked after the switch because a break inside the switch
                            // only leaves the switch.
                            bool skipSlaGoal = false;

                            // StartUtc, HistoryIndex
                            switch (sla.SlaType)
                            {
                                // First response is skipped when there is no submitter key or when
                                // the submitter is the solver. Otherwise a record is created only
                                // while the ticket's collection holds no record of this type, and
                                // always with HistoryIndex 0.
                                case SlaTypeEnum.FirstResponseTime:
                                    {
                                        if (ticket.SubmitterKey == ticket.SolverKey || ticket.SubmitterKey == null)
                                        {
                                            // Neřeším první odezvu, protože tato se vztahuje k subjektům, které se nepřihlašují
                                            skipSlaGoal = true;
                                            break;
                                        }

                                        // Reads x.Sla, so each record in the collection must have
                                        // its Sla loaded.
                                        if (!ticket.TicketSlas.Any(x => x.Sla.SlaType == SlaTypeEnum.FirstResponseTime))
                                        {
                                            tSla.StartUtc = ticket.CreatedUTC;
                                            tSla.HistoryIndex = 0;

                                            // With FocusedOnOperator the start moves to
                                            // GetStartDateTimeUtc's result when that is not null;
                                            // otherwise the creation time stays.
                                            if (sla.FocusedOnOperator)
                                            {
                                                var utc = GetStartDateTimeUtc(ticket, sla);
                                                if (utc != null) tSla.StartUtc = utc.Value;
                                            }

                                            // Which reply ends the clock depends on the submitter.
                                            // When the submitter is an operator, only the solver's
                                            // first public, non-deleted message after the first
                                            // message counts. Otherwise the first such message
                                            // from anyone but the submitter counts.
                                            var currentPerson = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);
                                            if (currentPerson != null && currentPerson.IsOperator) // Není tu kontrata je možné tak začínat práte druhý solver
                                            {
                                                var ticketMessage = ticket.TicketMessages.OfType<TicketUserMessage>().Where(x => x.UserProviderKey == ticket.SolverKey && !x.FirstMessage && !x.Private && !x.Deleted).OrderBy(x => x.CreatedUTC).FirstOrDefault();
                                                if (ticketMessage != null)
                                                {
                                                    //SOLVER:
                                                    tSla.EndUtc = ticketMessage.CreatedUTC;
                                                    // ComputeTimeLeft reads SlaGoal's TimeOut and
                                                    // Calendar, so it must run before SlaGoal is
                                                    // cleared. The record is then stored already
                                                    // finished and inactive.
                                                    tSla.EndTimeLeft = ComputeTimeLeft(tSla);
                                                    tSla.Active = false;
                                                    tSla.SlaGoal = null;
                                                }
                                            }
                                            else
                                            {
                                                var ticketMessage = ticket.TicketMessages.OfType<TicketUserMessage>().Where(x => x.UserProviderKey != ticket.SubmitterKey && !x.FirstMessage && !x.Private && !x.Deleted).OrderBy(x => x.CreatedUTC).FirstOrDefault();
                                                if (ticketMessage != null)
                                                {
                                                    //OPERÁTOR:
                                                    tSla.EndUtc = ticketMessage.CreatedUTC;
                                                    // Same closing steps as the branch above, with the
                                                    // reply taken from anyone other than the submitter.
                                                    tSla.EndTimeLeft = ComputeTimeLeft(tSla);
                                                    tSla.Active = false;
                                                    tSla.SlaGoal = null;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Neřeším první odezvu, protože tato se vztahuje výlučně k první odezvě.
                                            // Jedná se o zpracování workflow scénáře, kdy nový řešitel převezme požadavek od původního řešitele a na ten je
                                            // aplikováno 2 x SLA první odezvy.
                                            skipSlaGoal = true;
                                        }
                                    }
                                    break;
                                // HistoryIndex is one past the highest index this SLA already has
                                // on the ticket, or 0 when it has none; for example, existing 0
                                // and 1 give 2. A ticket already marked as solved gets its end and
                                // time left at once, but the record stays active.
                                case SlaTypeEnum.ResolutionTime:
                                    {
                                        tSla.StartUtc = ticket.CreatedUTC;
                                        var historyIndex = ticket.TicketSlas.Where(x => x.SlaId == sla.Id).Select(x => (int?)x.HistoryIndex).Max();
                                        tSla.HistoryIndex = (historyIndex ?? -1) + 1;

                                        if (sla.FocusedOnOperator)
                                        {
                                            var utc = GetStartDateTimeUtc(ticket, sla);
                                            if (utc != null) tSla.StartUtc = utc.Value;
                                        }

                                        if (ticket.MarkedAsSolvedUTC != null) // Ukončení po vyřešení
                                        {
                                            tSla.EndUtc = ticket.MarkedAsSolvedUTC;
                                            tSla.EndTimeLeft = ComputeTimeLeft(tSla);
                                        }
                                    }
                                    break;
                                // One record per entry of the ticket into a queue or registered
                                // state. Example: two such state-log entries give a count of 2, so
                                // indices 0 and 1 are allowed and index 2 is skipped. With no
                                // entries, even index 0 exceeds -1 and is skipped.
                                case SlaTypeEnum.StartSolvingTime:
                                    {
                                        tSla.StartUtc = ticket.CreatedUTC;
                                        var historyIndex = ticket.TicketSlas.Where(x => x.SlaId == sla.Id).Select(x => (int?)x.HistoryIndex).Max();
                                        tSla.HistoryIndex = (historyIndex ?? -1) + 1;

                                        if (tSla.HistoryIndex > _ticketStateLogRepository.Query().Count(x => x.TicketId == ticket.Id && new TicketStateEnum[] { TicketStateEnum.ServiceRequestInQueue, TicketStateEnum.ProblemRegistered, TicketStateEnum.ChangeRegistered, TicketStateEnum.IncidentInQueue }.Contains(x.TicketState)) - 1)
                                        {
                                            skipSlaGoal = true;
                                            break;
                                        }

                                        if (sla.FocusedOnOperator)
                                        {
                                            var utc = GetStartDateTimeUtc(ticket, sla);
                                            if (utc != null) tSla.StartUtc = utc.Value;
                                        }

                                        // tSla has no EndUtc yet, so this test is true exactly
                                        // when the ticket has MarkedAsSolvedUTC.
                                        if (GetTicketSlaState(tSla) == TicketSlaStateEnum.Finished) // Ukončení po vyřešení
                                        {
                                            // StartSolvingUTC is used as the end only when it is
                                            // set and the SLA is not focused on the operator.
                                            // Every other case looks for a solved state in the
                                            // state log.
                                            if (ticket.StartSolvingUTC.HasValue && !sla.FocusedOnOperator)
                                            {
                                                //Původní chování, kde se vyřešení ukončuje až při změně stavy vyřešení na přechozí stav
                                                //Slouží k možnosti vrácení požadavku.

                                                tSla.EndUtc = ticket.StartSolvingUTC;
                                                tSla.EndTimeLeft = ComputeTimeLeft(tSla);
                                            }
                                            else
                                            {
                                                //Nově od verze 14.4.3 se vyřešení ukončuje už při PŘÍPRAVA ŘEŠENÍ nebo pokud není dostupný
                                                //tento stav
                                                bool isChangePreparationStateActionDisabled = ticket.Service?.WfDisableChangeStartPreparationAction ?? false;

                                                // The end is the latest entry into the solved state
                                                // for the ticket type. For changes, the state depends
                                                // on whether the preparation action is disabled.
                                                IQueryable<TicketStateLog> stateQuery = _ticketStateLogRepository.Query().Where(x => x.TicketId == ticket.Id
                                                               && ((ticket.TicketType == TicketTypeEnum.Incident && x.TicketState == TicketStateEnum.IncidentSolved) //Vyřešeno
                                                                   || (ticket.TicketType == TicketTypeEnum.Problem && x.TicketState == TicketStateEnum.ProblemResolved) //Vyřešeno
                                                                   || (ticket.TicketType == TicketTypeEnum.ServiceRequest && x.TicketState == TicketStateEnum.ServiceRequestSolved) //Vyřešeno
                                                                   || (ticket.TicketType == TicketTypeEnum.Change && ((x.TicketState == TicketStateEnum.ChangePreparationDone && !isChangePreparationStateActionDisabled) || (x.TicketState == TicketStateEnum.ChangeImplementationDone && isChangePreparationStateActionDisabled)))
                                                                   )
                                                              );

                                                // For operator-focused SLAs, only entries at or
                                                // after this record's start count, so an earlier
                                                // solved state does not end it.
                                                if (sla.FocusedOnOperator)
                                                {
                                                    stateQuery = stateQuery.Where(x => x.EnteredUtc >= tSla.StartUtc);
                                                }

                                                TicketStateLog stateLog = stateQuery.OrderByDescending(x => x.EnteredUtc).FirstOrDefault();
                                                // With no matching entry, the record gets no end
                                                // time here and stays open.
                                                if (stateLog != null)
                                                {
                                                    tSla.EndUtc = stateLog.EnteredUtc;
                                                    tSla.EndTimeLeft = ComputeTimeLeft(tSla);
                                                }
                                            }
                                        }
                                    }
                                    break;
                                // Skipped for tickets with no submitter key or whose submitter is
                                // the solver. Example of the start search below: the submitter's
                                // first message at 09:00, a reply from someone else at 10:00 and
                                // the submitter writing again at 11:00 give StartUtc 11:00.
                                case SlaTypeEnum.ResponseTime:
                                    {
                                        if (ticket.SubmitterKey == ticket.SolverKey || ticket.SubmitterKey == null)
                                        {
                                            // Neřeším Termín vyřešení, protože tato se vztahuje k subjektům, které se nepřihlašují
                                            skipSlaGoal = true;
                                            break;
                                        }

                                        // The search point is the newest public, non-deleted
                                        // message not written by the submitter. Only when there is
                                        // none does the submitter's first message serve instead.
                                        var submitterMessageCreatedUTC = ticket.TicketMessages.OfType<TicketUserMessage>().Where(x => !x.Private && !x.Deleted && x.UserProviderKey != ticket.SubmitterKey).OrderByDescending(x => x.CreatedUTC).Select(x => (DateTime?)x.CreatedUTC).FirstOrDefault();
                                        var searchFrom = submitterMessageCreatedUTC != null ? submitterMessageCreatedUTC : ticket.TicketMessages.OfType<TicketUserMessage>().Where(x => !x.Private && !x.Deleted && x.FirstMessage && x.UserProviderKey == ticket.SubmitterKey).Select(x => (DateTime?)x.CreatedUTC).FirstOrDefault();
                                        if (searchFrom == null)
                                        {
                                            // Neřeším Termín vyřešení, protože žadatel nezaslal před tím jiného dopis než je první dopis
                                            skipSlaGoal = true;
                                            break;
                                        }

                                        // The start is the submitter's earliest public,
                                        // non-deleted message strictly later than the search
                                        // point; with none, the SLA is skipped.
                                        var operatorMessageCreatedUTC = ticket.TicketMessages.OfType<TicketUserMessage>().Where(x => !x.Private && !x.Deleted && x.UserProviderKey == ticket.SubmitterKey && x.CreatedUTC > searchFrom).OrderBy(x => x.CreatedUTC).Select(x => (DateTime?)x.CreatedUTC).FirstOrDefault();
                                        if (operatorMessageCreatedUTC != null)
                                        {
                                            tSla.StartUtc = operatorMessageCreatedUTC.Value;

                                            var historyIndex = ticket.TicketSlas.Where(x => x.SlaId == sla.Id).Select(x => (int?)x.HistoryIndex).Max();
                                            tSla.HistoryIndex = (historyIndex ?? -1) + 1;
                                        }
                                        else
                                        {
                                            // Neřeším Termín vyřešení, protože panel nezaslal žádnou odezvu žadateli
                                            skipSlaGoal = true;
                                        }
                                    }
                                    break;
                                // Any other SLA type leaves StartUtc and HistoryIndex at their
                                // defaults.
                                default:
                                    break;
                            }

                            // Leaves the goal loop, so this SLA gets no record for the ticket.
                            if (skipSlaGoal)
                            {
                                break;
                            }

                            // Pokud již existuje odpovídající aktivní TicketSla, neposuvám dál sled SLA, je nutné počkat až do skončení aktivního TicketSla a dále porovnávat Solutions
                            if (_ticketSlaRepository.Query().Any(x => x.TicketId == tSla.TicketId && x.SlaId == tSla.SlaId && x.HistoryIndex == tSla.HistoryIndex))
                            {
                                // A stored record with the same ticket, SLA and HistoryIndex
                                // blocks the insert. The check goes to the repository, so inactive
                                // records kept from earlier passes count too.
                                break;
                            }
                            else
                            {
                                _ticketSlaRepository.Insert(tSla);
                            }

                            // Whether inserted or not, the first chosen goal ends the search for
                            // this SLA.
                            break;
                        }
                    }
                }

                // Commits the inserted records for all SLAs in one save, still inside the lock.
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the later of two moments. One is the newest system message that assigned the
        /// current solver or was accepted by them. The other is the newest entry into a queue or
        /// registered state. E_NewSolver messages always count. The other assignment resources
        /// count only with StopIfNoSolverIsAssigned, and the acceptance resources only with
        /// StopIfNoSolverHasAccepted, each matched on its own UserProviderKey field.
        /// </summary>
        private DateTime? GetStartDateTimeUtc(Ticket ticket, Sla sla)
        {
            // Changes whose service disables the start-preparation action also accept
            // E_SolverHasAcceptedWithoutPreparation; a missing Service counts as not disabled.
            bool isChangePreparationStateActionDisabled = ticket.Service?.WfDisableChangeStartPreparationAction ?? false;

            var dtSolverResource = _ticketMessageRepository.Query()
                .OfType<TicketSysMessage>()
                .Where(x => x.TicketId == ticket.Id)
                .Where
                (
                    x => (x.Resource == TicketSysMessageResourceEnum.E_NewSolver && x.UserProviderKey3 != null && x.UserProviderKey3 == ticket.SolverKey)
                        || (sla.StopIfNoSolverIsAssigned && new[] { TicketSysMessageResourceEnum.M_NewSolver, TicketSysMessageResourceEnum.RV_NewSolver, TicketSysMessageResourceEnum.A_NewSolver, TicketSysMessageResourceEnum.P_NewSolver }.Contains(x.Resource) && x.UserProviderKey2 != null && x.UserProviderKey2 == ticket.SolverKey)
                        || (sla.StopIfNoSolverHasAccepted && new[] { TicketSysMessageResourceEnum.M_SolverHasAccepted, TicketSysMessageResourceEnum.RV_SolverHasAccepted, TicketSysMessageResourceEnum.A_SolverHasAccepted, TicketSysMessageResourceEnum.E_SolverHasAccepted }.Contains(x.Resource) && x.UserProviderKey1 != null && x.UserProviderKey1 == ticket.SolverKey)
                        || (sla.StopIfNoSolverHasAccepted && ticket.TicketType == TicketTypeEnum.Change && isChangePreparationStateActionDisabled && TicketSysMessageResourceEnum.E_SolverHasAcceptedWithoutPreparation == x.Resource && x.UserProviderKey1 != null && x.UserProviderKey1 == ticket.SolverKey)
                )
                .OrderByDescending(x => x.CreatedUTC)
                .Select(x => (DateTime?)x.CreatedUTC).FirstOrDefault();

            var dtTicketState = _ticketStateLogRepository.Query()
                .Where(x => x.TicketId == ticket.Id
                    && new[] { TicketStateEnum.ServiceRequestInQueue, TicketStateEnum.ProblemRegistered, TicketStateEnum.ChangeRegistered, TicketStateEnum.IncidentInQueue }.Contains(x.TicketState)).OrderByDescending(x => x.EnteredUtc)
                .Select(x => (DateTime?)x.EnteredUtc).FirstOrDefault();


            // Nullable.Compare ranks null below any value, so when one side is null the other is
            // returned, and null only when both are. Example: solver accepted at 10:30 and queue
            // entered at 09:00 gives 10:30.
            return (Nullable.Compare(dtSolverResource, dtTicketState) > 0 ? dtSolverResource : dtTicketState);
        }

        /// <summary>
        /// Finishes active records of every SlaTypeEnum value, one type at a time, each type with
        /// its own save.
        /// </summary>
        public void FinishActiveTicketSlas(Ticket ticket)
        {
            foreach (SlaTypeEnum slaType in Enum.GetValues(typeof(SlaTypeEnum)))
            {
                FinishActiveTicketSlas(ticket, slaType);
            }
        }

        /// <summary>
        /// Each active record of the type is replaced by an inactive copy. A record without an end
        /// gets its time left computed up to now and EndUtc set to now. A record that already has
        /// an end keeps it and its stored time left.
        /// </summary>
        public void FinishActiveTicketSlas(Ticket ticket, SlaTypeEnum slaType)
        {
            if (ticket.TicketSlas == null) return;

            var ticketSlas = ticket.TicketSlas.Where(x => x.Active && x.Sla.SlaType == slaType).ToList();
            foreach (var ticketSla in ticketSlas)
            {
                if (!ticketSla.EndUtc.HasValue)
                {
                    // Ukončení
                    ticketSla.EndTimeLeft = ComputeTimeLeft(ticketSla);
                    ticketSla.EndUtc = DateTime.UtcNow;
                }

                // The goal's calendar name and timeout are copied onto the old record before the
                // copy is built, since the copy is stored with no goal.
                if (ticketSla.SlaGoal != null)
                {
                    ticketSla.CalendarName = ticketSla.SlaGoal.Calendar.Name;
                    ticketSla.SlaGoalTimeOut = ticketSla.SlaGoal.TimeOut;
                }

                var completeTicketSla = new TicketSla()
                {
                    Ticket = ticketSla.Ticket,
                    TicketId = ticketSla.TicketId,
                    Sla = ticketSla.Sla,
                    SlaId = ticketSla.SlaId,
                    HistoryIndex = ticketSla.HistoryIndex,
                    StartUtc = ticketSla.StartUtc,
                    LastComputedPointerUtc = ticketSla.LastComputedPointerUtc,
                    LastComputedTimeLeftInSeconds = ticketSla.LastComputedTimeLeftInSeconds,
                    LastComputedUtc = ticketSla.LastComputedUtc,
                    Active = false,
                    CalendarName = ticketSla.CalendarName,
                    EndTimeLeftInSeconds = ticketSla.EndTimeLeftInSeconds,
                    EndUtc = ticketSla.EndUtc,
                    MinimumCounterLimitExceeded = ticketSla.MinimumCounterLimitExceeded,
                    SlaGoal = null,
                    SlaGoalTimeOutInSeconds = ticketSla.SlaGoalTimeOutInSeconds
                };

                // Delete and insert instead of an update; the initializer copies no Id from the
                // old record.
                _ticketSlaRepository.Delete(ticketSla);
                _ticketSlaRepository.Insert(completeTicketSla);
            }
            // SaveChanges runs only when at least one record was replaced; a null collection
            // returns before this point.
            if (ticketSlas.Count > 0)
            {
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Passes the escalation to the repository; no SaveChanges is called here.
        /// </summary>
        public void RemoveSlaEscalation(SlaEscalation se)
        {
            _slaRepository.RemoveSlaEscalation(se);
        }

        /// <summary>
        /// Selects records whose SLA is enabled and whose ticket is open. The SLA must also have at
        /// least one escalation not yet logged for this ticket, and the record's HistoryIndex must
        /// be the highest for that SLA on the ticket. Active is not tested, so a finished latest
        /// record also qualifies.
        /// </summary>
        public List<TicketSla> GetTicketSlasForEscalationProcess()
        {
            var q = _ticketSlaRepository
                    .Query()
                    .Where(tSla
                        => tSla.Sla.Disabled == false
                        && tSla.Ticket.Closed == false
                        && tSla.Sla.SlaEscalations.Any(x => x.TicketSlaEscalations.Any(y => y.TicketId == tSla.TicketId) == false)
                        && tSla.HistoryIndex == tSla.Ticket.TicketSlas.Where(x => x.SlaId == tSla.SlaId).Max(x => x.HistoryIndex));
            return q.ToList();
        }

        /// <summary>
        /// Returns true when the goal's time has run out. For an inactive record this means its
        /// stored EndTimeLeft is negative, and null gives false. For an active record it means the
        /// minute walk below drives the remaining minutes under zero before reaching EndUtc or now.
        /// </summary>
        public bool HasTimeLeft(TicketSla ticketSla)
        {
            if (!ticketSla.Active)
            {
                return ticketSla.EndTimeLeft.HasValue ? ticketSla.EndTimeLeft.Value < TimeSpan.Zero : false;
            }

            DateTime pointerUtc;
            TimeSpan diff;
            // Resumes from the cached pointer and remaining seconds when both are stored.
            // Otherwise it starts at StartUtc with the goal's full TimeOut, which must then be
            // set.
            if (ticketSla.LastComputedPointerUtc.HasValue && ticketSla.LastComputedTimeLeftInSeconds.HasValue)
            {
                pointerUtc = ticketSla.LastComputedPointerUtc.Value;
                diff = TimeSpan.FromSeconds(ticketSla.LastComputedTimeLeftInSeconds.Value);
            }
            else
            {
                pointerUtc = ticketSla.StartUtc;
                diff = ticketSla.SlaGoal.TimeOut.Value;
            }
            var endUtc = ticketSla.EndUtc.HasValue ? ticketSla.EndUtc.Value : DateTime.UtcNow;

            DateTime? startingEnteredUtc;
            // The interval list holds the newest log entered at or before the pointer, which is
            // the state in force there, plus all later entries, newest first. With no earlier
            // entry, every log is used.
            var ticketStateLogs = ticketSla.Ticket.TicketStateLogs.Where(x => x.EnteredUtc <= pointerUtc).OrderByDescending(x => x.EnteredUtc).Select(x => (DateTime?)x.EnteredUtc).FirstOrDefault();
            startingEnteredUtc = ticketStateLogs;
            var ticketStateLogsIntervals = ticketSla.Ticket.TicketStateLogs.Where(x => startingEnteredUtc == null || (startingEnteredUtc != null && x.EnteredUtc >= startingEnteredUtc)).OrderByDescending(x => x.EnteredUtc).ToList();

            List<TicketStateEscalationLog> ticketStateEscalationLogsIntervals = null;
            if ((ticketSla.Ticket.TicketType == TicketTypeEnum.Incident || ticketSla.Ticket.TicketType == TicketTypeEnum.Problem) && ticketSla.Sla.StopIfEscalated && ticketSla.Ticket.TicketStateEscalationLogs != null)
            {
                // Escalation pauses are only looked at here for incidents and problems with
                // StopIfEscalated and loaded escalation logs. Otherwise the list stays null and is
                // passed through as it is.
                var ticketStateEscalationLogs = ticketSla.Ticket.TicketStateEscalationLogs.Where(x => x.EnteredUtc < pointerUtc).OrderByDescending(x => x.EnteredUtc).Select(x => (DateTime?)x.EnteredUtc).FirstOrDefault();
                startingEnteredUtc = ticketStateEscalationLogs;
                ticketStateEscalationLogsIntervals = ticketSla.Ticket.TicketStateEscalationLogs.Where(x => startingEnteredUtc == null || (startingEnteredUtc != null && x.EnteredUtc >= startingEnteredUtc)).OrderByDescending(x => x.EnteredUtc).ToList();
            }

            // Each pass moves one minute and counts it only when neither a paused state nor an
            // escalation pause applies and the goal's calendar marks it as working time.
            // revisionCounter caps the number of passes. Seconds are dropped: a 30.5-minute
            // allowance starts at 30.
            int revisionCounter = 0;
            var diffMinutes = (int)diff.TotalMinutes;

            while (pointerUtc < endUtc && revisionCounter++ < 5999940)
            {
                if ((ticketSla.IsInResolutionPausedTicketState(pointerUtc, ticketStateLogsIntervals) == false) && (ticketSla.IsInResolutionPausedTicketEscalationState(pointerUtc, ticketStateEscalationLogsIntervals) == false))
                {
                    if (_calendarService.IsWorkingTime(pointerUtc, ticketSla.SlaGoal.Calendar))
                    {
                        diffMinutes -= 1;
                    }
                }

                pointerUtc = pointerUtc.AddMinutes(1);

                // Example: 30 minutes left, every minute working and unpaused, start 09:00. The
                // 31st pass brings the count to -1 and returns true with the pointer at 09:31.
                if (diffMinutes < 0) return true;
            }

            return false;
        }

        /// <summary>
        /// Computes the working minutes left on the goal at EndUtc, or at now when there is none,
        /// with the same minute walk as HasTimeLeft; the result can go negative. With optimalize,
        /// it resumes from the cached pointer and remaining seconds instead of starting at StartUtc
        /// with the full TimeOut.
        /// </summary>
        private TimeSpan ComputeTimeLeft(TicketSla ticketSla, bool optimalize = false)
        {
            DateTime pointerUtc;
            TimeSpan diff;
            if (optimalize && ticketSla.LastComputedPointerUtc.HasValue && ticketSla.LastComputedTimeLeftInSeconds.HasValue)
            {
                pointerUtc = ticketSla.LastComputedPointerUtc.Value;
                diff = TimeSpan.FromSeconds(ticketSla.LastComputedTimeLeftInSeconds.Value);
            }
            else
            {
                pointerUtc = ticketSla.StartUtc;
                diff = ticketSla.SlaGoal.TimeOut.Value;
            }
            var endUtc = ticketSla.EndUtc.HasValue ? ticketSla.EndUtc.Value : DateTime.UtcNow;



            DateTime? startingEnteredUtc;
            // Same interval selection as in HasTimeLeft, except that the starting log must be
            // strictly earlier than the pointer.
            var ticketStateLogs = ticketSla.Ticket.TicketStateLogs.Where(x => x.EnteredUtc < pointerUtc).OrderByDescending(x => x.EnteredUtc).Select(x => (DateTime?)x.EnteredUtc).FirstOrDefault();
            startingEnteredUtc = ticketStateLogs;
            var ticketStateLogsIntervals = ticketSla.Ticket.TicketStateLogs.Where(x => startingEnteredUtc == null || (startingEnteredUtc != null && x.EnteredUtc >= startingEnteredUtc)).OrderByDescending(x => x.EnteredUtc).ToList();


            List<TicketStateEscalationLog> ticketStateEscalationLogsIntervals = null;
            // Same escalation rule as in HasTimeLeft: otherwise the null list is passed on.
            if (ticketSla.Ticket.TicketType == TicketTypeEnum.Incident || ticketSla.Ticket.TicketType == TicketTypeEnum.Problem)
            {
                if (ticketSla.Sla.StopIfEscalated && ticketSla.Ticket.TicketStateEscalationLogs != null)
                {
                    var ticketStateEscalationLogs = ticketSla.Ticket.TicketStateEscalationLogs.Where(x => x.EnteredUtc < pointerUtc).OrderByDescending(x => x.EnteredUtc).Select(x => (DateTime?)x.EnteredUtc).FirstOrDefault();
                    startingEnteredUtc = ticketStateEscalationLogs;
                    ticketStateEscalationLogsIntervals = ticketSla.Ticket.TicketStateEscalationLogs.Where(x => startingEnteredUtc == null || (startingEnteredUtc != null && x.EnteredUtc >= startingEnteredUtc)).OrderByDescending(x => x.EnteredUtc).ToList();
                }
            }


            int revisionCounter = 0;
            var diffMinutes = (int)diff.TotalMinutes;
            var checkMinimumCounterLimit = ticketSla.Sla.MinimumCounterLimitInSeconds.HasValue; // Pokud se jedná o minimální Counter, proveď odečítání kontra minimální-counter-limitu
            // The limit is in whole minutes by integer division; for example, 600 seconds gives 10
            // and 90 gives 1. Without a limit it stays 0 and is never checked.
            var diffMinimumCounterLimit = ticketSla.Sla.MinimumCounterLimitInSeconds.HasValue ? (int)ticketSla.Sla.MinimumCounterLimitInSeconds.Value / 60 : 0;
            // Reset on each computation, so a flag from an earlier call does not survive unless
            // the walk below sets it again.
            ticketSla.MinimumCounterLimitExceeded = false; // Defaultní nastavení priznaku

            while (pointerUtc < endUtc && revisionCounter++ < 5999940)
            {
                if ((ticketSla.IsInResolutionPausedTicketState(pointerUtc, ticketStateLogsIntervals) == false) && (ticketSla.IsInResolutionPausedTicketEscalationState(pointerUtc, ticketStateEscalationLogsIntervals) == false))
                {
                    if (_calendarService.IsWorkingTime(pointerUtc, ticketSla.SlaGoal.Calendar))
                    {
                        diffMinutes -= 1;
                    }
                }

                pointerUtc = pointerUtc.AddMinutes(1);

                // With a limit, the walk stops once the remaining minutes reach it and flags the
                // record. Example: TimeOut 60 minutes, limit 10 minutes, all minutes working: it
                // stops after 50 counted minutes with 10 left.
                if (checkMinimumCounterLimit && diffMinutes <= diffMinimumCounterLimit)
                {
                    ticketSla.MinimumCounterLimitExceeded = true;
                    break;
                }
            }

            // The result is always whole minutes.
            diff = TimeSpan.FromMinutes(diffMinutes);

            // Stores where the walk stopped, the minutes left and when, so a later optimalize call
            // and GetTimeLeft's one-minute reuse start from them. The record is changed here but
            // is persisted only by callers that save it.
            ticketSla.LastComputedPointerUtc = pointerUtc;
            ticketSla.LastComputedTimeLeft = diff;
            ticketSla.LastComputedUtc = DateTime.UtcNow;


            return diff;
        }

        /// <summary>
        /// Finished when the record has an end time or its ticket is marked as solved, paused while
        /// the ticket stands in one of the SLA's paused states, running otherwise.
        /// </summary>
        public TicketSlaStateEnum GetTicketSlaState(TicketSla ticketSla)
        {
            if (ticketSla.EndUtc.HasValue || ticketSla.Ticket.MarkedAsSolvedUTC != null)
            {
                return TicketSlaStateEnum.Finished;
            }

            // Logs newest first, checked at the current time, in the same order used for the
            // interval lists above.
            var ticketStateLogs = ticketSla.Ticket.TicketStateLogs.OrderByDescending(x => x.EnteredUtc).ToList();
            if (ticketSla.IsInResolutionPausedTicketState(DateTime.UtcNow, ticketStateLogs))
            {
                return TicketSlaStateEnum.Paused;
            }

            return TicketSlaStateEnum.Running;
        }

        /// <summary>
        /// Same as the overload below, discarding whether the record needs saving.
        /// </summary>
        public TimeSpan? GetTimeLeft(TicketSla ticketSla)
        {
            bool shouldSave;
            return GetTimeLeft(ticketSla, out shouldSave);
        }

        /// <summary>
        /// Inactive records return their stored EndTimeLeft. A value computed less than a minute
        /// ago is returned as is; for example, one computed at 10:00:30 and asked for at 10:01:00
        /// is reused. A record past its minimum counter limit returns the SLA's
        /// MinimumCounterLimit. Only otherwise is time computed, resuming from the cache, and
        /// shouldSave set.
        /// </summary>
        public TimeSpan? GetTimeLeft(TicketSla ticketSla, out bool shouldSave)
        {
            shouldSave = false;

            if (ticketSla.Active == false)
            {
                return ticketSla.EndTimeLeft;
            }

            if (ticketSla.LastComputedUtc.HasValue && ticketSla.LastComputedTimeLeftInSeconds.HasValue)
            {
                if (ticketSla.LastComputedUtc.Value > DateTime.UtcNow.AddMinutes(-1))
                {
                    return ticketSla.LastComputedTimeLeft;
                }
            }

            if (ticketSla.MinimumCounterLimitExceeded)
            {
                return ticketSla.Sla.MinimumCounterLimit;
            }
            else
            {
                shouldSave = true;
                return ComputeTimeLeft(ticketSla, optimalize: true);
            }
        }

        /// <summary>
        /// Metoda GetTimeLeft nenáročná na výkon pokud parametr shouldSave zajišťuje, že se sáhne do výkonu vždy a uloží se do LastComputedTimeLeftInSeconds
        /// </summary>
        /// <param name="ticketSla"></param>
        /// <returns></returns>
        public TimeSpan? GetTimeLeftAndSave(TicketSla ticketSla)
        {
            bool shouldSave;
            var timeLeft = GetTimeLeft(ticketSla, out shouldSave);
            // Saves only when a fresh computation changed the record's cached fields; cached,
            // finished and limit-capped answers cause no write.
            if (shouldSave)
            {
                _ticketSlaRepository.Update(ticketSla);
                _unitOfWork.SaveChanges();
            }

            return timeLeft;
        }
    }
}
