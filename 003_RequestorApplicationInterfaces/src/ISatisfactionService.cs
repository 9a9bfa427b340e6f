/*
 * Declares the satisfaction-rating contract. It covers Satisfaction entries with their options and
 * images, tied to selected service ids and email addresses. It records per-ticket choices and
 * comments, keyed by id, ticket id and user provider key. It also sends satisfaction emails and
 * reads metric values by SatisfactionMetricsEnum for a user or a customer. Some lookups return
 * IQueryable, which callers can refine before it runs, and others return materialized lists.
 */
namespace Requestor.Application.Interfaces
{
    #region

    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using Requestor.Domain.Model.DataTypes;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;

    #endregion

    public interface ISatisfactionService
    {
        IQueryable<Satisfaction> GetAllAsQuery();

        List<Satisfaction> GetAll();

        void Delete(int id);

        Satisfaction Get(int id);

        IQueryable<SatisfactionOption> GetSatisfactionOptionsQuery(int satisfactionId);

        SatisfactionOption GetOption(int id);

        /// <summary>
        /// Insert and Update take the selected service ids and the email addresses as separate
        /// lists beside the entity, and Update also takes the id on its own.
        /// </summary>
        void Insert(Satisfaction satisfaction, List<int> selectedServices, List<string> emails);

        void Update(Satisfaction satisfaction, List<int> selectedServices, int id, List<string> emails);

        List<SatisfactionResult> SatisfactionsInTicket(int ticketId);

        IQueryable<TicketSatisfaction> GetAllTicketSatisfactionsAsQuery();

        void SaveTicketSatisfaction(int id, int ticketId, string userProviderKey);

        void SaveTicketSatisfactionComment(int id, int ticketId, string userProviderKey, string comment);

        List<TicketSatisfaction> SatisfactionsForTicketWhichWereSaved(int ticketId, string userProviderKey);

        string GetTicketSatisfactionComment(int id, int ticketId, string userProviderKey);

        TicketSatisfaction GetData(int id, int ticketId, string userProviderKey);

        TicketSatisfaction SetSatisfactionForce(int id, int ticketId, string url);

        int SendSatisfactionEmails(string url);

        /// <summary>
        /// SendSatisfactionEmails takes only a url and returns an int, while this single-ticket
        /// form returns nothing and accepts a null serviceId.
        /// </summary>
        void SendSatisfactionEmail(int? serviceId, int ticketId, string url);

        List<Satisfaction> GetAllSatisfactions(int ticketId, int? serviceId);

        byte[] GetImage(int id);

        Bitmap GetDefaultBitmap(int type, int index);

        SatisfactionResult GetSatisfactionForTicket(int id, int ticketId);

        void DeleteSatisfactionsForTicket(int ticketId);

        /// <summary>
        /// Each metric type has an Exist check beside its int getter, for users by provider key and
        /// for customers by id.
        /// </summary>
        bool ExistMetricsValueForUser(string userProviderKey, SatisfactionMetricsEnum type);

        bool ExistMetricsValueForCustomer(int customerId, SatisfactionMetricsEnum type);

        int GetMetricsValueForCustomer(int customerId, SatisfactionMetricsEnum type);

        int GetMetricsValueForUser(string userProviderKey, SatisfactionMetricsEnum type);

        void DeleteSatisfactionInTicket(int ticketId, int satisfactionId);
    }
}
