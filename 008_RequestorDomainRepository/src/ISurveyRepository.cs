/*
 * Generic survey CRUD plus photo storage as a raw byte array per id.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISurveyRepository : IGenericRepository<Survey>, IRepositoryBase
    {
        byte[] GetPhoto(int id);

        void UpdatePhoto(int id, byte[] image);
    }
}
