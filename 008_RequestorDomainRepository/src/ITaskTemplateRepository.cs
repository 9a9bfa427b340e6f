/*
 * Typed repository for TaskTemplate entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITaskTemplateRepository : IGenericRepository<TaskTemplate>, IRepositoryBase
    {
    }
}
