/*
 * Typed repository for SurveyQuestionItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISurveyQuestionItemRepository : IGenericRepository<SurveyQuestionItem>, IRepositoryBase
    {
    }
}
