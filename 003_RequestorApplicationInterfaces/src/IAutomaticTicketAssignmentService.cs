/*
 * Contract for automatic ticket assignment rules: query, save, clone, enable or disable, sort and
 * delete them, track operator availability per rule or globally, and write log entries that tie a
 * rule, a ticket and a user.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Repository;
using System.Linq;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public interface IAutomaticTicketAssignmentService
    {

        IQueryable<AutomaticTicketAssignment> AutomaticTicketAssignmentsQueryable();

        /// <summary>
        /// Takes the rule, the chosen operator group and service ids, and a flag marking a new
        /// rule, and returns an int.
        /// </summary>
        int SaveAutomaticTicketAssignment(AutomaticTicketAssignment automaticTicketAssignment, List<int> selectedOperatorGroups, List<int> selectedServices, bool newAutomaticTicketAssignment);

        AutomaticTicketAssignment GetAutomaticTicketAssignment(int id);

        void DeleteAutomaticTicketAssignment(int id);

        void CloneAutomaticTicketAssignment(int id);

        void DisableOrEnableAutomaticTicketAssignment(int id, bool enable);

        /// <summary>
        /// Receives only the ids, so their list order is the sole input for the new order.
        /// </summary>
        void SortAutomaticTicketAssignment(List<int> sortedIds);

        IQueryable<AutomaticTicketAssignment> AutomaticTicketAssignmentsForUserQueryable(string userProviderKey);

        void SetUserAvailablityForAutomaticTicketAssignment(int id, bool available, string userProviderKey);

        IQueryable<AutomaticTicketAssignmentLog> AutomaticTicketAssignmentLogsQueryable();

        void InsertLog(AutomaticTicketAssignment automaticTicketAssignment, Ticket ticket, User user);

        void GlobalChangeAvailablityForAutomaticTicketAssignment(bool available, string userProviderKey);

        IQueryable<AutomaticTicketAssignmentByOperators> AutomaticTicketAssignmentsByOperators();

        IQueryable<GetUsersWithTicketsCountResult> GetUsersWithTicketsCount(int automaticTicketAssignmentId);
    }
}
