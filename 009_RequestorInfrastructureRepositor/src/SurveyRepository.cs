/*
 * Entity Framework repository for Survey entities that reads and writes a survey's Image bytes
 * through the base Get method.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class SurveyRepository : GenericRepository<Survey>, ISurveyRepository
    {
        /// <summary>
        /// Sets Image on the loaded entity; this method doesn't save, so the change is persisted
        /// only when the context is saved.
        /// </summary>
        public void UpdatePhoto(int id, byte[] photo)
        {
            Survey t = this.Get(id);
            t.Image = photo;
        }

        /// <summary>
        /// Returns null when no survey is found or it has no image.
        /// </summary>
        public byte[] GetPhoto(int id)
        {
            Survey t = this.Get(id);
            return t?.Image ?? null;
        }
    }
}
