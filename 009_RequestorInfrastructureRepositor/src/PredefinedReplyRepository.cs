/*
 * Exposes GenericRepository operations for PredefinedReply entities; the class body declares no
 * members of its own.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Domain.Enumerations;


namespace Requestor.Infrastructure.Repository.EF
{
    public class PredefinedReplyRepository : GenericRepository<PredefinedReply>, IPredefinedReplyRepository
    {
    }
}
