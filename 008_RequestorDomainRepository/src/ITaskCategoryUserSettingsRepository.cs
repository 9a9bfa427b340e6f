/*
 * Typed repository for TaskCategoryUserSettings entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITaskCategoryUserSettingsRepository : IGenericRepository<TaskCategoryUserSettings>, IRepositoryBase
    {
    }
}
