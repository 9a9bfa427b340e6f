/*
 * Deletes what references a customer field: rows in four tables by a bulk delete on
 * CustomerFieldId, then the role display form fields one by one through the context.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Linq;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
	public class CustomerFieldRepository : GenericRepository<CustomerField>, ICustomerFieldRepository
	{
		public void DeleteDependecies(CustomerField cf)
		{
			// The Z.EntityFramework.Plus Delete runs as a statement in the database without
			// loading the rows.
			context.TicketConditions.Where(wh => wh.CustomerFieldId == cf.Id).Delete();
			context.CustomerFieldData.Where(wh => wh.CustomerFieldId == cf.Id).Delete();
			context.CustomerFieldItems.Where(wh => wh.CustomerFieldId == cf.Id).Delete();
			context.CustomerGridColumns.Where(wh => wh.CustomerFieldId == cf.Id).Delete();

			// ToList copies the collection first, since each removal can change it.
			foreach (var rc in cf.UserSimpleRoleDisplayFormFields.ToList())
			{
				context.UserSimpleRoleDisplayFormFields.Remove(rc);
			}
		}
	}
}
