/*
 * Derives per-ticket response-time statistics from ticket messages, stores them as Statistics rows
 * and returns them as filtered report rows. ReComputeAll runs three passes in a fixed order. Each
 * pass selects the tickets needing work, calls a per-ticket compute method that inserts, updates
 * or deletes rows through the statistics repository, and then commits once through the unit of
 * work. The compute methods measure spans either from ticket creation or from a submitter message,
 * and each row stores the instant it measures to in DateTimeUTC. The query methods read the rows
 * back by statistics type and skip any row whose DateTimeUTC was never set.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public partial class StatisticsService:IStatisticsService
    {
        IUnitOfWork _unitOfWork;
        IStatisticsRepository _statisticsRepository;
        ITicketRepository _ticketRepository;
        ITicketMessageRepository _ticketMessageRepository;
        /// <summary>
        /// All four collaborators are injected and kept for the object's lifetime. The repositories
        /// queue changes, and nothing reaches storage until _unitOfWork.SaveChanges runs.
        /// </summary>
        public StatisticsService(IUnitOfWork unitOfWork,
            IStatisticsRepository statisticsRepository,
            ITicketRepository ticketRepository,
            ITicketMessageRepository ticketMessageRepository)
        {
            _unitOfWork = unitOfWork;
            _statisticsRepository = statisticsRepository;
             _ticketRepository = ticketRepository;
             _ticketMessageRepository = ticketMessageRepository;
        }

        

        /// <summary>
        /// Each pass commits its own changes before the next pass starts. If a later pass fails,
        /// the statistics written by the earlier passes stay saved.
        /// </summary>
        public void ReComputeAll()
        {
            this.ReComputeTicketFirstResponseTimeAndFirstOperatorMessageReplyTime();
            this.ReComputeTicketWithoutOperatorTime();
            this.ReComputeOperatorMessageReplyTimes();
        }

        private void ReComputeTicketFirstResponseTimeAndFirstOperatorMessageReplyTime()
        {
            // A ticket is recomputed when it has no first-response row yet or was active after
            // its row was computed.
            var ticketsForRecompute = _ticketRepository.Query()
                .Select(t => new { t = t, tsFR = t.Statistics.FirstOrDefault(x => x.StatisticsType == StatisticsTypeEnum.FirstResponseTime) })
                .Where(h => h.tsFR == null || h.t.LastActivityDateUtc.HasValue && h.tsFR.ComputedUtc < h.t.LastActivityDateUtc.Value)
                .Select(h => h.t)
                .ToList();
            // One ticket yields up to two queued rows here, a FirstOperatorMessageReplyTime row
            // and a FirstResponseTime row, and all of them are committed together below.
            foreach (var ticketToCompute in ticketsForRecompute)
                this.ComputeTicketFirstResponseTimeAndFirstOperatorMessageReplyTime(ticketToCompute);

            _unitOfWork.SaveChanges();
        }

        private void ReComputeTicketWithoutOperatorTime()
        {
            // Only Standard-submitted tickets that have a solver are considered. Otherwise the
            // staleness rule matches the first-response pass: there is no
            // TicketWithoutOperatorTime row yet, or the ticket was active after that row's
            // ComputedUtc.
            var ticketsForRecompute = _ticketRepository.Query()
                .Select(t => new { t = t, tsTWOT = t.Statistics.FirstOrDefault(x => x.StatisticsType == StatisticsTypeEnum.TicketWithoutOperatorTime) })
                .Where(h => h.t.TicketSubmitMode == TicketSubmitModeEnum.Standard && h.t.SolverKey != null &&
                    (h.tsTWOT == null || h.t.LastActivityDateUtc.HasValue && h.tsTWOT.ComputedUtc < h.t.LastActivityDateUtc.Value))
                .Select(h => h.t)
                .ToList();
            foreach (var ticketToCompute in ticketsForRecompute)
                this.ComputeTicketWithoutOperatorTime(ticketToCompute);

            _unitOfWork.SaveChanges();
        }

        private void ReComputeOperatorMessageReplyTimes()
        {
            // No staleness test is applied here. ComputeOperatorMessageReplyTimes makes that
            // decision per ticket. Requiring submitter and solver to differ keeps one message from
            // acting as both sides of a pair, and requiring at least one non-deleted user message
            // guarantees that the Max call in that method has input.
            var ticketsForRecompute = _ticketRepository.Query()
                .Select(t => new { t = t, tsTWOT = t.Statistics.FirstOrDefault(x => x.StatisticsType == StatisticsTypeEnum.TicketWithoutOperatorTime) })
                .Where(h => h.t.SolverKey != null && h.t.SubmitterKey != h.t.SolverKey &&
                    h.t.TicketMessages.OfType<TicketUserMessage>().Any(x => !x.Deleted))
                .Select(h => h.t)
                .ToList();
            foreach (var ticketToCompute in ticketsForRecompute)
                this.ComputeOperatorMessageReplyTimes(ticketToCompute);

            _unitOfWork.SaveChanges();
        }

        private void ComputeTicketFirstResponseTimeAndFirstOperatorMessageReplyTime(Requestor.Domain.Model.Entities.Ticket ticket)
        {

            // tsFR receives the existing FirstOperatorMessageReplyTime row and tsFM the existing
            // FirstResponseTime row. Either one is null when the ticket has no row of that type
            // yet.
            var tsFR = _statisticsRepository.Query().Where(x => x.TicketId == ticket.Id && x.StatisticsType == StatisticsTypeEnum.FirstOperatorMessageReplyTime).FirstOrDefault();
            var tsFM = _statisticsRepository.Query().Where(x => x.TicketId == ticket.Id && x.StatisticsType == StatisticsTypeEnum.FirstResponseTime).FirstOrDefault();

            // A ticket whose user messages have no FirstMessage flag gets no row of either type
            // from this method.
            var firstUserMessage = ticket.TicketMessages.OfType<TicketUserMessage>().Where(x => x.FirstMessage).FirstOrDefault();

            if (firstUserMessage != null)
            {
                // The system message and the operator reply are each the first match in the
                // collection's own order, since no sorting is applied. The reply must be
                // non-deleted and later than the opening message, come from a different user, and
                // not have been merged in from another ticket.
                var firstSystemMessage = ticket.TicketMessages.OfType<TicketSysMessage>().FirstOrDefault(x => x.CreatedUTC > firstUserMessage.CreatedUTC);
                var operatorMessage = ticket.TicketMessages.OfType<TicketUserMessage>().Where(x => !x.Deleted && !x.FirstMessage && x.CreatedUTC > firstUserMessage.CreatedUTC && x.UserProviderKey != firstUserMessage.UserProviderKey && !x.MergedFromTicketId.HasValue).FirstOrDefault();

                DateTime? first = null;


                string userProviderKey = null;
                string fullName = null;
                string firstName = null;
                string lastName = null;
                string middleName = null;
                // first starts as the system message time and may be lowered to the operator reply
                // below. The first response therefore becomes whichever of the two came earlier.
                if (firstSystemMessage != null)
                    first = firstSystemMessage.CreatedUTC;

                // ComputedUtc is assigned only when a new row is created here. An existing row is
                // reused as it is and keeps its earlier ComputedUtc.
                var ticketFRTime = tsFR == null ? new Domain.Model.Entities.Statistics()
                {
                    StatisticsType = StatisticsTypeEnum.FirstOperatorMessageReplyTime,
                    TicketId = ticket.Id,
                    ComputedUtc = DateTime.UtcNow,
                } : tsFR;
                // With no operator reply, the row is still inserted or updated but its times stay
                // unset, so GetTicketOperatorTimes leaves it out. Both spans are measured from
                // ticket creation, not from the opening message.
                if (operatorMessage!=null)
                {
                    userProviderKey = operatorMessage.UserProviderKey;
                    fullName = operatorMessage.FullName;
                    // When the membership lookup returns null, the first, last and middle names
                    // stay null while the key and full name still come from the message.
                    var osadm = MembershipR.GetUserByUserProviderKey(operatorMessage.UserProviderKey);
                    if (osadm != null)
                    {
                        firstName = osadm.FirstName;
                        lastName = osadm.LastName;
                        middleName = osadm.MiddleName;
                    }


                    ticketFRTime.UserProviderKey = userProviderKey;
                    ticketFRTime.UserFullName = fullName;
                    ticketFRTime.FirstName = firstName;
                    ticketFRTime.LastName = lastName;
                    ticketFRTime.MiddleName = middleName;
                    ticketFRTime.TimeSpan = operatorMessage.CreatedUTC - ticket.CreatedUTC;
                    ticketFRTime.DateTimeUTC = operatorMessage.CreatedUTC;
                    // Example: a ticket is created at 10:00, a system message arrives at 10:05 and
                    // the operator replies at 10:20. The reply row gets 20 minutes, and first
                    // stays at 10:05, which gives a 5-minute first response below.
                    if (!first.HasValue || operatorMessage.CreatedUTC < first)
                        first = operatorMessage.CreatedUTC;
                }

                if (tsFR == null)
                    _statisticsRepository.Insert(ticketFRTime);
                else _statisticsRepository.Update(ticketFRTime);


                var ticketFMTime = tsFM == null ? new Domain.Model.Entities.Statistics()
                {
                    StatisticsType = StatisticsTypeEnum.FirstResponseTime,
                    TicketId = ticket.Id,
                    ComputedUtc = DateTime.UtcNow,
                } : tsFM;

                // If neither a system message nor an operator reply followed the opening message,
                // the FirstResponseTime row is saved without times and is filtered out of
                // GetFirstResponseTime.
                if (first.HasValue)
                {
                    ticketFMTime.TimeSpan = first.Value - ticket.CreatedUTC;
                    ticketFMTime.DateTimeUTC = first.Value;
                }

                if (tsFM == null)
                    _statisticsRepository.Insert(ticketFMTime);
                else _statisticsRepository.Update(ticketFMTime);
            }

          
        }

        private void ComputeTicketWithoutOperatorTime(Requestor.Domain.Model.Entities.Ticket ticket)
        {
            var ts = _statisticsRepository.Query().Where(x => x.TicketId == ticket.Id && x.StatisticsType == StatisticsTypeEnum.TicketWithoutOperatorTime).FirstOrDefault();

            // These system message resources count as the ticket receiving a solver. The listed
            // kinds are assignment, taking the ticket from a queue, or changing the operator.
            var gettingSolver = new List<TicketSysMessageResourceEnum>() { TicketSysMessageResourceEnum.IncidentAssigned, TicketSysMessageResourceEnum.IncidentAssignedByATA, TicketSysMessageResourceEnum.IncidentAssignedByAutomation, TicketSysMessageResourceEnum.IncidentTakenFromQueue, TicketSysMessageResourceEnum.ServiceRequestAssigned, TicketSysMessageResourceEnum.ServiceRequestAssignedByATA, TicketSysMessageResourceEnum.ServiceRequestAssignedByAutomation, TicketSysMessageResourceEnum.ServiceRequestTakenFromQueue, TicketSysMessageResourceEnum.ProblemAssigned, TicketSysMessageResourceEnum.ProblemAssignedByAutomation, TicketSysMessageResourceEnum.ChangeAssigned, TicketSysMessageResourceEnum.ChangeAssignedByAutomation, TicketSysMessageResourceEnum.ChangeTakenFromQueue, TicketSysMessageResourceEnum.TicketOperatorChanged };
            var ticketWithoutOperatorTime = ts == null ? new Domain.Model.Entities.Statistics()
            {
                StatisticsType = StatisticsTypeEnum.TicketWithoutOperatorTime,
                TicketId = ticket.Id,
                ComputedUtc = DateTime.UtcNow,
            } : ts;

            // The first matching message in collection order ends the wait. For example, a ticket
            // created at 08:00 and assigned at 08:45 gets a 45-minute span. With no match, the row
            // is saved without times.
            var gettingSolverMessage = ticket.TicketMessages.OfType<TicketSysMessage>().FirstOrDefault(x => gettingSolver.Contains(x.Resource));
            if (gettingSolverMessage != null)
            {
                ticketWithoutOperatorTime.TimeSpan = gettingSolverMessage.CreatedUTC - ticket.CreatedUTC;
                ticketWithoutOperatorTime.DateTimeUTC = gettingSolverMessage.CreatedUTC;
            }

            if (ts == null)
                _statisticsRepository.Insert(ticketWithoutOperatorTime);
            else _statisticsRepository.Update(ticketWithoutOperatorTime);
        }


        private void ComputeOperatorMessageReplyTimes(Requestor.Domain.Model.Entities.Ticket ticket)
        {
            // Max needs at least one non-deleted user message. The caller's filter ensures this
            // for every ticket it passes in.
            var lastMessageDate = ticket.TicketMessages.OfType<TicketUserMessage>().Where(x=>!x.Deleted).Max(x => x.CreatedUTC);
            var statisticsForOperatorReplies = ticket.Statistics.Where(x => x.StatisticsType == StatisticsTypeEnum.OperatorMessageReplyTime)
                .OrderByDescending(x => x.ComputedUtc).FirstOrDefault();
            // The newest OperatorMessageReplyTime row decides staleness. If any non-deleted user
            // message is later than that row's ComputedUtc, or no row exists, every reply row of
            // the ticket is deleted and the whole set is rebuilt.
            if (statisticsForOperatorReplies==null || statisticsForOperatorReplies.ComputedUtc<lastMessageDate)
            {
                foreach (var prev in _statisticsRepository.Query().Where(x => x.TicketId == ticket.Id && x.StatisticsType == StatisticsTypeEnum.OperatorMessageReplyTime).ToList())
                {
                    _statisticsRepository.Delete(prev);
                }

                DateTime? submitterMessage = null;
                DateTime? operatorMessage = null;
                // Messages are paired in time order. The first submitter message opens a wait, the
                // next solver message closes it, and then both are cleared so the next submitter
                // message can open a new one. Example: submitter messages at 09:00 and 09:10,
                // solver at 09:30, submitter at 10:00, solver at 10:15 gives two rows of 30 and 15
                // minutes.
                foreach (var message in ticket.TicketMessages.OfType<TicketUserMessage>().Where(x=>!x.Deleted).OrderBy(x => x.CreatedUTC).ToList())
                {
                    if (!submitterMessage.HasValue && message.UserProviderKey == message.Ticket.SubmitterKey)
                        submitterMessage = message.CreatedUTC;
                    // A solver message is only taken once a submitter message is held, so solver
                    // messages seen before any submitter message are ignored.
                    if (submitterMessage.HasValue && message.UserProviderKey == message.Ticket.SolverKey)
                        operatorMessage = message.CreatedUTC;
                    // A pair can only complete on the solver message that was just recorded. The
                    // membership lookup therefore runs with the solver's key, and DateTimeUTC is
                    // the solver's reply time.
                    if (submitterMessage.HasValue && operatorMessage.HasValue)
                    {
                        var osadm = MembershipR.GetUserByUserProviderKey(message.UserProviderKey);
                        var statistics = new Requestor.Domain.Model.Entities.Statistics()
                        {
                            StatisticsType = StatisticsTypeEnum.OperatorMessageReplyTime,
                            TicketId = ticket.Id,
                            UserProviderKey =  ticket.SolverKey,
                            UserFullName = ticket.SubmitterFullName,
                            FirstName = osadm?.FirstName,
                            LastName = osadm?.LastName,
                            MiddleName = osadm?.MiddleName,
                            TimeSpan = operatorMessage.Value - submitterMessage.Value,
                            DateTimeUTC = message.CreatedUTC,
                            ComputedUtc = DateTime.UtcNow,
                        };
                        // The deletions and inserts stay queued until
                        // ReComputeOperatorMessageReplyTimes calls SaveChanges.
                        _statisticsRepository.Insert(statistics);
                        submitterMessage = null;
                        operatorMessage = null;
                    }

                }
            }

        }


        public List<TicketTimeRow> GetFirstResponseTime(int? ticketId, int? serviceId, TicketTypeEnum? ticketType, DateTime? fromUtc, DateTime? untilUtc)
        {
            return GetTicketTimes(StatisticsTypeEnum.FirstResponseTime, ticketId, serviceId, ticketType, fromUtc, untilUtc);
        }

        public List<TicketTimeRow> GetTicketWithoutOperatorTime(int? ticketId, int? serviceId, TicketTypeEnum? ticketType, DateTime? fromUtc, DateTime? untilUtc)
        {
            return GetTicketTimes(StatisticsTypeEnum.TicketWithoutOperatorTime, ticketId, serviceId, ticketType, fromUtc, untilUtc);
        }

        /// <summary>
        /// Filters are combined only for the arguments that are non-null. The time window is
        /// half-open, so fromUtc is inclusive and untilUtc is exclusive, and consecutive ranges
        /// never count a row twice. Rows with no DateTimeUTC are always excluded.
        /// </summary>
        List<TicketTimeRow> GetTicketTimes(StatisticsTypeEnum statisticsType, int? ticketId, int? serviceId, TicketTypeEnum? ticketType, DateTime? fromUtc, DateTime? untilUtc)
        {
            var query = _statisticsRepository.Query().Where(s => s.StatisticsType == statisticsType && s.DateTimeUTC != null);
            if (ticketId != null)
                query = query.Where(x => x.TicketId == ticketId);
            if (serviceId != null)
                query = query.Where(x => x.Ticket != null && x.Ticket.ServiceId == serviceId);
            if (ticketType != null)
                query = query.Where(x => x.Ticket != null && x.Ticket.TicketType == ticketType);
            if (fromUtc != null)
                query = query.Where(x => x.DateTimeUTC >= fromUtc);
            if (untilUtc != null)
                query = query.Where(x => x.DateTimeUTC < untilUtc);

            return query.Select(x => new TicketTimeRow()
            {
                TicketId = x.Ticket.Id,
                TicketType = x.Ticket.TicketType,
                ServiceId = x.Ticket.ServiceId,
                ServiceName = x.Ticket.Service != null ? x.Ticket.Service.Name : null,
                DateTimeUtc = x.DateTimeUTC.Value,
                TimeSpanTicks = (long)x.TimeSpanTicks,
            })

                .ToList();
        }

        #region odpoved operatora/prvni operatorova odpoved
        public List<TicketOperatorTimeRow> GetFirstOperatorMessageReplyTime(int? ticketId, int? serviceId, TicketTypeEnum? ticketType, DateTime? fromUtc, DateTime? untilUtc, string userProviderKey)
        {
            return GetTicketOperatorTimes(StatisticsTypeEnum.FirstOperatorMessageReplyTime, ticketId, serviceId, ticketType, fromUtc, untilUtc, userProviderKey);
        }

        public List<TicketOperatorTimeRow> GetOperatorMessageReplyTime(int? ticketId, int? serviceId, TicketTypeEnum? ticketType, DateTime? fromUtc, DateTime? untilUtc, string userProviderKey)
        {
            return GetTicketOperatorTimes(StatisticsTypeEnum.OperatorMessageReplyTime, ticketId, serviceId, ticketType, fromUtc, untilUtc, userProviderKey);
        }

        /// <summary>
        /// Applies the same filtering as GetTicketTimes and can also narrow the rows to one
        /// operator key. For reply rows, the name fields are the values that the compute methods
        /// copied in when the row was built.
        /// </summary>
        List<TicketOperatorTimeRow> GetTicketOperatorTimes(StatisticsTypeEnum statisticsType, int? ticketId, int? serviceId, TicketTypeEnum? ticketType, DateTime? fromUtc, DateTime? untilUtc, string userProviderKey)
        {
            var query = _statisticsRepository.Query().Where(s => s.StatisticsType == statisticsType && s.DateTimeUTC != null);
            if (ticketId != null)
                query = query.Where(x => x.TicketId == ticketId);
            if (serviceId != null)
                query = query.Where(x => x.Ticket != null && x.Ticket.ServiceId == serviceId);
            if (ticketType != null)
                query = query.Where(x => x.Ticket != null && x.Ticket.TicketType == ticketType);
            if (fromUtc != null)
                query = query.Where(x => x.DateTimeUTC >= fromUtc);
            if (untilUtc != null)
                query = query.Where(x => x.DateTimeUTC < untilUtc);
            if (userProviderKey != null)
                query = query.Where(x => x.UserProviderKey == userProviderKey);



            return query.Select(x => new TicketOperatorTimeRow()
            {
                TicketId = x.Ticket.Id,
                TicketType = x.Ticket.TicketType,
                ServiceId = x.Ticket.ServiceId,
                ServiceName = x.Ticket.Service != null ? x.Ticket.Service.Name : null,
                DateTimeUtc = x.DateTimeUTC.Value,
                TimeSpanTicks = (long)x.TimeSpanTicks,
                UserProviderKey = x.UserProviderKey,
                FullName = x.UserFullName,
                FirstName = x.FirstName,
                MiddleName = x.MiddleName,
                LastName = x.LastName,
            })
                .ToList();
        }
        #endregion odpoved operatora/prvni operatorova odpoved
    }
}
