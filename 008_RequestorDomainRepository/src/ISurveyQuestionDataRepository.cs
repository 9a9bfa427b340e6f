/*
 * Typed repository for SurveyQuestionData entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISurveyQuestionDataRepository : IGenericRepository<SurveyQuestionData>, IRepositoryBase
    {
    }
}
