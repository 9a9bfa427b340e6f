/*
 * Repository for MissedChatUserAndEmail entities; it declares no members and uses
 * GenericRepository's operations.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class MissedChatUserAndEmailRepository : GenericRepository<MissedChatUserAndEmail>, IMissedChatUserAndEmailRepository
    { }
}
