namespace Requestor.Application.Interfaces
{
    #region

    using System;
    using System.Collections.Generic;

    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;

    #endregion

    public interface ISlaService
    {
        /// <summary>
        ///     Gets all SLAs.
        /// </summary>
        /// <returns></returns>
        List<Sla> GetAll();

        /// <summary>
        ///     Inserts an Sla.
        /// </summary>
        /// <param name="sla"></param>
        void Insert(Sla sla);

        /// <summary>
        ///     Updates an Sla.
        /// </summary>
        /// <param name="sla"></param>
        void Update(Sla sla);

        /// <summary>
        ///     Gets an SLA for id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Sla Get(int id);

        /// <summary>
        ///     Deletes an Sla and all ticket slas based on it.
        /// </summary>
        /// <param name="id"></param>
        void Delete(int id);

        /// <summary>
        ///     Refreshes ticket slas for all or one sla type.
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="slaType"></param>
        /// <param name="slaId"></param>
        void RefreshActiveTicketSlas(Ticket ticket, SlaTypeEnum? slaType = null, int? slaId = null);

        /// <summary>
        ///     Finishes all active ticket slas on ticket.
        /// </summary>
        /// <param name="ticket"></param>
        void FinishActiveTicketSlas(Ticket ticket);

        /// <summary>
        ///     Finishes all active ticket slas of specified type on ticket.
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="slaType"></param>
        void FinishActiveTicketSlas(Ticket ticket, SlaTypeEnum slaType);

        /// <summary>
        ///     Removes a sla escalation.
        /// </summary>
        /// <param name="se"></param>
        void RemoveSlaEscalation(SlaEscalation se);

        /// <summary>
        ///     Gets ticket slas for which to check escalations.
        /// </summary>
        /// <returns></returns>
        List<TicketSla> GetTicketSlasForEscalationProcess();

        /// <summary>
        ///     Gets the state of a ticket sla.
        /// </summary>
        /// <param name="ticketSla"></param>
        /// <returns></returns>
        TicketSlaStateEnum GetTicketSlaState(TicketSla ticketSla);

        /// <summary>
        ///     Gets true if ticket slas has time left.
        /// </summary>
        /// <param name="ticketSla"></param>
        /// <returns></returns>
        bool HasTimeLeft(TicketSla ticketSla);

        /// <summary>
        ///     Gets time left for sla.
        /// </summary>
        /// <param name="ticketSla"></param>
        /// <returns></returns>
        TimeSpan? GetTimeLeft(TicketSla ticketSla);

        /// <summary>
        ///     Gets time left for sla.
        /// </summary>
        /// <param name="ticketSla"></param>
        /// <param name="shouldSave"></param>
        /// <returns></returns>
        TimeSpan? GetTimeLeft(TicketSla ticketSla, out bool shouldSave);

        /// <summary>
        ///     Gets time left for sla and saves TicketSla.
        /// </summary>
        /// <param name="ticketSla"></param>
        /// <returns></returns>
        TimeSpan? GetTimeLeftAndSave(TicketSla ticketSla);
    }
}
