/*
 * Typed repository for SurveyQuestionItemColumn entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISurveyQuestionItemColumnRepository : IGenericRepository<SurveyQuestionItemColumn>, IRepositoryBase
    {
    }
}
