/*
 * Wraps an agenda transfer log repository: reads pass its query straight through, while each
 * insert or delete is followed at once by a unit-of-work save within the same call.
 */
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Services
{
    public class AgendaTransferLogService : IAgendaTransferLogService
    {
        private IAgendaTransferLogRepository _agendaTransferLogRepository;
        private IUnitOfWork _unitOfWork;

        public AgendaTransferLogService(IAgendaTransferLogRepository agendaTransferLogRepository, IUnitOfWork unitOfWork)
        {
            _agendaTransferLogRepository = agendaTransferLogRepository;
            _unitOfWork = unitOfWork;
        }

        public IQueryable<AgendaTransferLog> GetAllLogs()
        {
            // Callers can compose further LINQ operators on the returned IQueryable.
            return _agendaTransferLogRepository.Query();
        }        

        public void InsertLog(AgendaTransferLog log)
        {
            _agendaTransferLogRepository.Insert(log);
            // Saving here commits the insert within this call.
            _unitOfWork.SaveChanges();
        }

        public void DeleteLog(int id)
        {
            _agendaTransferLogRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }
    }
}
