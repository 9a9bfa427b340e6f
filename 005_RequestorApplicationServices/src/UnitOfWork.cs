/*
 * Passes saving straight through to the repository context given at construction, so callers
 * commit without holding that context.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class UnitOfWork : IUnitOfWork
    {
        private IRepositoryContext _repositoryContext;

        public UnitOfWork(IRepositoryContext repositoryContext)
        {
            _repositoryContext = repositoryContext;
        }

        /// <summary>
        /// Returns the count that the context's save reports.
        /// </summary>
        public int SaveChanges()
        {
            return _repositoryContext.SaveChanges();
        }

        public void Save(object entity)
        {
            _repositoryContext.Save(entity);
        }
    }
}
