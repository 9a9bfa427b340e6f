namespace Requestor.Application.Interfaces
{
    #region

    using System;
    using System.Collections.Generic;

    using Requestor.Domain.Model.Enumerations;

    #endregion

    /// <summary>
    /// Response-time statistics. Each method filters optionally by ticket, service, ticket type and
    /// a UTC time range; a null argument leaves that filter unused.
    /// </summary>
    public interface IStatisticsService
    {
        /// <summary>
        ///     First is original
        /// </summary>
        /// <param name="ticketId"></param>
        /// <param name="serviceId"></param>
        /// <param name="ticketType"></param>
        /// <param name="fromUtc"></param>
        /// <param name="untilUtc"></param>
        /// <returns></returns>
        List<TicketTimeRow> GetFirstResponseTime(int? ticketId, int? serviceId, TicketTypeEnum? ticketType, DateTime? fromUtc, DateTime? untilUtc);

        /// <summary>
        /// How long ticket is without operator.
        /// </summary>
        /// <param name="ticketId"></param>
        /// <param name="serviceId"></param>
        /// <param name="ticketType"></param>
        /// <param name="fromUtc"></param>
        /// <param name="untilUtc"></param>
        /// <returns></returns>
        List<TicketTimeRow> GetTicketWithoutOperatorTime(int? ticketId, int? serviceId, TicketTypeEnum? ticketType, DateTime? fromUtc, DateTime? untilUtc);

        /// <summary>
        /// First is original
        /// </summary>
        /// <param name="ticketId"></param>
        /// <param name="serviceId"></param>
        /// <param name="ticketType"></param>
        /// <param name="fromUtc"></param>
        /// <param name="untilUtc"></param>
        /// <param name="userProviderKey"></param>
        /// <returns></returns>
        List<TicketOperatorTimeRow> GetFirstOperatorMessageReplyTime(int? ticketId, int? serviceId, TicketTypeEnum? ticketType, DateTime? fromUtc, DateTime? untilUtc, string userProviderKey);

        /// <summary>
        /// First is original, not counted first response time.
        /// </summary>
        /// <param name="ticketId"></param>
        /// <param name="serviceId"></param>
        /// <param name="ticketType"></param>
        /// <param name="fromUtc"></param>
        /// <param name="untilUtc"></param>
        /// <param name="userProviderKey"></param>
        /// <returns></returns>
        List<TicketOperatorTimeRow> GetOperatorMessageReplyTime(int? ticketId, int? serviceId, TicketTypeEnum? ticketType, DateTime? fromUtc, DateTime? untilUtc, string userProviderKey);

        /// <summary>
        /// Recomputes all statistics fields.
        /// </summary>
        void ReComputeAll();
    }
}
