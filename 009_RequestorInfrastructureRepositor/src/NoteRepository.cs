/*
 * Note repository with one query that filters notes by visibility.
 */
using System.Linq;
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class NoteRepository : GenericRepository<Note>, INoteRepository
    {
        public IQueryable<Note> QueryRight(string userProviderKey)
        {
            // Returns an unexecuted query that keeps notes owned by userProviderKey plus any note
            // not marked private, so other users' private notes are left out.
            return dbSet.Where(wh => wh.UserProviderKey == userProviderKey || !wh.IsPrivate);
        }
    }
}
