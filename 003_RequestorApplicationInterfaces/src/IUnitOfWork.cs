/*
 * Declares a unit of work: SaveChanges returns an int, and Save accepts any object.
 */
namespace Requestor.Application.Interfaces
{
    public interface IUnitOfWork
    {
        int SaveChanges();

        void Save(object entity);
    }
}
