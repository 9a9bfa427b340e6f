/*
 * Typed repository for ChatProfileCustomFormFieldLocalization entities; its body adds no members
 * of its own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileCustomFormFieldLocalizationRepository : IGenericRepository<ChatProfileCustomFormFieldLocalization>, IRepositoryBase
    {
    }
}
