/*
 * Declares folder and document storage: create, update, delete and lookup for Folder and Document,
 * root folders, and a folder's documents as queries. Search takes the user's key and an
 * operator-or-administrator flag. Photo bytes return their format through an out parameter.
 * Operator and internal group ids linked to folders can also be read.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public interface IDocumentService
    {
        void Insert(Folder document);
        void Update(Folder document);
        void Delete(int id);
        Folder Get(int id);
        List<Folder> GetRoots();
        IQueryable<Document> GetDocuments(int folderId);
        void InsertDocument(Document document);
        void DeleteDocument(int id);
        void UpdateDocument(Document document);
        Document GetDocument(int id);
        IQueryable<Document> GetDocumentsAsQuery(int folderId);
        IQueryable<Document> GetDocumentsAsQuery();
        IQueryable<Document> Search(string userProviderKey, bool isOperatorOrAdministrator, string searchTerm);
        byte[] GetPhoto(int id, out ImageFormat imageFormat);
        List<int> GetFoldersOperatorGroups();
        List<int> GetFoldersInternalGroups();
    }
}
