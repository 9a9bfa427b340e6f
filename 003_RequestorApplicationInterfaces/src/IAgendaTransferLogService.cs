/*
 * Contract for AgendaTransferLog records: list all as an IQueryable, insert one, and delete by id.
 */
using Requestor.Domain.Model.Entities;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IAgendaTransferLogService
    {
        IQueryable<AgendaTransferLog> GetAllLogs();

        void InsertLog(AgendaTransferLog log);

        void DeleteLog(int id);

    }
}
