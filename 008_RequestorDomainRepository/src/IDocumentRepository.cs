/*
 * Generic document CRUD plus a deferred IQueryable search by user key, a combined
 * operator-or-administrator flag and a term.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IDocumentRepository : IGenericRepository<Document>, IRepositoryBase
    {
        IQueryable<Document> Search(string userProviderKey, bool isOperatorOrAdministrator, string searchTerm);
    }
}
