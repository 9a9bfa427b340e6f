/*
 * Gives the application layer access to folders and documents through two repositories and a
 * shared unit of work. Every insert, update and delete here calls SaveChanges straight after the
 * repository call, so each one commits on its own. Reads either materialize a list or hand back a
 * deferred IQueryable that the caller can refine before it runs. Two helpers gather the distinct
 * operator and internal group ids attached to folders, and GetPhoto returns a document's stored
 * image bytes together with a format.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using LinqKit;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class DocumentService : IDocumentService
    {
        private readonly IFolderRepository _folderRepository;
        private readonly IDocumentRepository _documentRepository;
        private readonly IUnitOfWork _unitOfWork;

        public DocumentService(IFolderRepository folderRepository, IUnitOfWork unitOfWork, IDocumentRepository documentRepository)
        {
            _documentRepository = documentRepository;
            _folderRepository = folderRepository;
            _unitOfWork = unitOfWork;
        }

        public void Insert(Folder folder)
        {
            _folderRepository.Insert(folder);
            _unitOfWork.SaveChanges();
        }

        public void InsertDocument(Document document)
        {
            _documentRepository.Insert(document);
            _unitOfWork.SaveChanges();
        }

        public void Update(Folder folder)
        {
            _folderRepository.Update(folder);
            _unitOfWork.SaveChanges();
        }

        public void UpdateDocument(Document document)
        {
            _documentRepository.Update(document);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Removes a folder, not a document, by id; DeleteDocument is the document counterpart.
        /// </summary>
        public void Delete(int id)
        {
            _folderRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Root folders are those whose ParentId is null.
        /// </summary>
        public List<Folder> GetRoots()
        {
            return _folderRepository.Query().Where(dc => dc.ParentId == null).ToList();
        }

        public Folder Get(int id)
        {
            return _folderRepository.Get(id);
        }

        /// <summary>
        /// The filter is only composed here. The query runs when the caller enumerates it, so any
        /// Where or paging clauses the caller adds are translated along with it.
        /// </summary>
        public IQueryable<Document> GetDocuments(int folderId)
        {
            return _documentRepository.Query().Where(dc => dc.FolderId == folderId);
        }

        public void DeleteDocument(int id)
        {
            _documentRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Walks every folder, collects the ids of its operator groups, then removes repeats. For
        /// example, folders with groups 1, 2 and 2, 3 give the ids 1, 2, 3. A folder with a null or
        /// empty collection adds nothing, so if no folder has groups the list is empty.
        /// </summary>
        public List<int> GetFoldersOperatorGroups()
        {
            var listOperatorGroupIds = new List<int>();

            foreach (var folder in _folderRepository.Query())
            {
                // Add operator group ids from folders
                if (folder.OperatorGroups != null && folder.OperatorGroups.Any())
                {
                    listOperatorGroupIds.AddRange(folder.OperatorGroups.Select(g => g.Id));
                }
            }

            return listOperatorGroupIds.Distinct().ToList();
        }

        /// <summary>
        /// Works the same way as GetFoldersOperatorGroups, but over each folder's internal groups.
        /// </summary>
        public List<int> GetFoldersInternalGroups()
        {
            var listInternalGroupIds = new List<int>();

            foreach (var folder in _folderRepository.Query())
            {
                // Add internal group ids from folders
                if (folder.InternalGroups != null && folder.InternalGroups.Any())
                {
                    listInternalGroupIds.AddRange(folder.InternalGroups.Select(g => g.Id));
                }
            }

            return listInternalGroupIds.Distinct().ToList();
        }

        public IQueryable<Document> GetDocumentsAsQuery()
        {
            return _documentRepository.Query();
        }

        public Document GetDocument(int id)
        {
            return _documentRepository.Get(id);
        }

        public IQueryable<Document> GetDocumentsAsQuery(int folderId)
        {
            return _documentRepository.Query().Where(x => x.FolderId == folderId);
        }

        public IQueryable<Document> Search(string userProviderKey, bool isOperatorOrAdministrator, string searchTerm)
        {
            return _documentRepository.Search(userProviderKey, isOperatorOrAdministrator, searchTerm);
        }

        /// <summary>
        /// A stored image is reported as Jpeg. Without one, both the returned bytes and the out
        /// format are null.
        /// </summary>
        public byte[] GetPhoto(int id, out ImageFormat imageFormat)
        {
            var photo =_documentRepository.Get(id).Image; 

            if(photo != null)
            {
                imageFormat = ImageFormat.Jpeg;
                return photo;
            }
            else
            {
                imageFormat = null;
                return null;
            }
        }
    }
}
