/*
 * Filters documents by the visibility rules of their folder for one user. Search narrows that
 * already filtered query by a text term, so a search can return only documents the user could also
 * list.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class DocumentRepository : GenericRepository<Document>, IDocumentRepository
    {
        public IQueryable<Document> Search(string userProviderKey, bool isOperatorOrAdministrator, string searchTerm)
        {
            // A document matches when either its FileName or its Description contains the term,
            // and both filters compose into a single database query.
            return QueryWithRights(isOperatorOrAdministrator, userProviderKey).Where(wh => wh.FileName.Contains(searchTerm) || wh.Description.Contains(searchTerm));
        }

        public IQueryable<Document> QueryWithRights(bool isOperatorOrAdministrator, string userProviderKey)
        {
            // Operators and administrators see every document. Other users see documents in
            // folders that are neither operators-only nor restricted, or in restricted folders
            // that list them through an operator group, internal group, customer or direct folder
            // user.
            return context.Documents.Where(wh => isOperatorOrAdministrator
                                                 || (!wh.Folder.OperatorsOnly && !wh.Folder.RestrictVisibility)
                                                 || (wh.Folder.OperatorsOnly && isOperatorOrAdministrator)
                                                 || (wh.Folder.RestrictVisibility &&
                                                     (wh.Folder.OperatorGroups.SelectMany(sl => sl.Users).Any(us => us.UserProviderKey == userProviderKey)
                                                      || wh.Folder.InternalGroups.SelectMany(sl => sl.Users).Any(us => us.UserProviderKey == userProviderKey)
                                                      || wh.Folder.Customers.SelectMany(sl => sl.Users).Any(us => us.UserProviderKey == userProviderKey)
                                                      || wh.Folder.FolderUsers.Any(us => us.UserProviderKey == userProviderKey))));
        }
    }
}
