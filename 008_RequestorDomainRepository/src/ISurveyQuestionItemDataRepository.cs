/*
 * Typed repository for SurveyQuestionItemData entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISurveyQuestionItemDataRepository : IGenericRepository<SurveyQuestionItemData>, IRepositoryBase
    {
    }
}
