/*
 * Typed repository for Skill entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISkillRepository : IGenericRepository<Skill>, IRepositoryBase
    {
    }
}
