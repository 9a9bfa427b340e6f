/*
 * Typed repository for SurveyQuestion entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISurveyQuestionRepository : IGenericRepository<SurveyQuestion>, IRepositoryBase
    {
    }
}
