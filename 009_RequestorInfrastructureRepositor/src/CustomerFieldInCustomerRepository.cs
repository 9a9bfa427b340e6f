using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
	/// <summary>
	/// Exposes CustomerFieldData entities, not a type of its own, through the generic repository.
	/// </summary>
	public class CustomerFieldInCustomerRepository : GenericRepository<CustomerFieldData>, ICustomerFieldInCustomerRepository
	{
	}
}
