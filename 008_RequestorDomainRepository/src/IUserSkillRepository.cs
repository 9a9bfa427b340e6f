/*
 * Combines the generic repository over UserSkill with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUserSkillRepository : IGenericRepository<UserSkill>, IRepositoryBase
    {
    }
}
