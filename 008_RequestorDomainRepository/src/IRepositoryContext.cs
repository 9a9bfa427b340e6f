/*
 * Unit-of-work persistence: SaveChanges returns an int, and Save accepts any object.
 */
namespace Requestor.Domain.Repository
{
    public interface IRepositoryContext
    {
        int SaveChanges();

        void Save(object entity);
    }
}
