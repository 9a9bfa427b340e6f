/*
 * Declares the contract for InternalNotification records: a List and an IQueryable read, a fetch
 * by int id, and add, update and delete by id.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IInternalNotificationService
    {
        List<InternalNotification> GetAll();
        void Add(InternalNotification notification);
        void Delete(int id);
        void Update(int id, InternalNotification internalNotification);

        IQueryable<InternalNotification> GetAllAsQueryable();

        InternalNotification Get(int id);
    }
}
