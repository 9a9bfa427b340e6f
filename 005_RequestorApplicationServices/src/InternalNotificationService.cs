/*
 * Exposes reading, adding, deleting and editing of internal notifications on top of a notification
 * repository and a shared unit of work. Reads pass straight through to the repository. Each write
 * changes entities through the repository and then calls SaveChanges on the unit of work, once per
 * call.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class InternalNotificationService: IInternalNotificationService
    {
        public IInternalNotificationRepository _internalNotificationRepository;
        public IUnitOfWork _unitOfWork;
        public InternalNotificationService(IInternalNotificationRepository internalNotificationRepository , IUnitOfWork unitOfWork)
        {
            _internalNotificationRepository = internalNotificationRepository;
            _unitOfWork = unitOfWork;
        }
        public List<InternalNotification> GetAll()
        {
            return _internalNotificationRepository.GetAll();
        }
        public void Add(InternalNotification notification)
        {
            _internalNotificationRepository.Insert(notification);
            _unitOfWork.SaveChanges();
        }

        public void Delete(int id)
        {
            _internalNotificationRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        public void Update(int id, InternalNotification internalNotification)
        {
            // If Get returns null for this id, the first Clear throws before anything is saved.
            var item = _internalNotificationRepository.Get(id);
            // The loaded collections are emptied before being replaced, so afterwards the entity
            // holds only the incoming links, not a merge with the old ones.
            item.Customers.Clear();
            item.InternalGroups.Clear();
            item.OperatorGroups.Clear();
            item.Users.Clear();
            item.Customers = internalNotification.Customers;
            item.FromUTC = internalNotification.FromUTC;
            item.InternalGroups = internalNotification.InternalGroups;
            item.OperatorGroups = internalNotification.OperatorGroups;
            item.ShareType = internalNotification.ShareType;
            item.Text = internalNotification.Text;
            item.Title = internalNotification.Title;
            item.ToUTC = internalNotification.ToUTC;
            item.Users = internalNotification.Users;
            item.ShowOnLoginPage = internalNotification.ShowOnLoginPage;
            // Only the id argument picks the stored row; any id on internalNotification is
            // ignored.
            _unitOfWork.SaveChanges();
        }

        public InternalNotification Get(int id)
        {
            return _internalNotificationRepository.Get(id);
        }

        /// <summary>
        /// Returning IQueryable lets callers add filters or paging before the query runs.
        /// </summary>
        public IQueryable<InternalNotification> GetAllAsQueryable()
        {
            return _internalNotificationRepository.Query();
        }
    }
}
