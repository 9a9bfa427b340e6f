using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomerFieldRepository : IGenericRepository<CustomerField>, IRepositoryBase
    {
        void DeleteDependecies(CustomerField cf);
    }
}
