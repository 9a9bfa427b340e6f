/*
 * Repository for NoteUser entities, with only GenericRepository's inherited operations.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class NoteUserRepository : GenericRepository<NoteUser>, INoteUserRepository
    {}
}
