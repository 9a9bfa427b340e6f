/*
 * Typed repository for SurveyData entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISurveyDataRepository : IGenericRepository<SurveyData>, IRepositoryBase
    {
    }
}
