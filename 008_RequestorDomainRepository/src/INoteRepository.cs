/*
 * Generic note CRUD plus a deferred IQueryable of notes for one user key.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface INoteRepository : IGenericRepository<Note>, IRepositoryBase
    {
        IQueryable<Note> QueryRight(string userProviderKey);
    }
}
