using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
	/// <summary>
	/// Adds the lookup of the form fields that apply to a service; the rest comes from the generic
	/// repository.
	/// </summary>
	public class CustomFormFieldDataTicketRepository : GenericRepository<CustomFormFieldDataTicket>, ICustomFormFieldDataTicketRepository
	{
		/// <summary>
		/// Fields that are not disabled of the forms the service's layout shows for the ticket type,
		/// form by form in the layout's order and by Index within a form.
		/// </summary>
		public List<CustomFormField> GetCustomFormsFieldsForService(int serviceId, TicketTypeEnum ticketType)
		{
			var customFormIds = new CustomFormRepository().GetCustomFormsForService(serviceId, null, ticketType).Select(x => x.Id).ToList();

			return context.CustomFormFields
				.Where(x => customFormIds.Contains(x.CustomFormId) && x.Disabled == false)
				.ToList()
				.OrderBy(x => customFormIds.IndexOf(x.CustomFormId))
				.ThenBy(x => x.Index)
				.ToList();
		}
	}
}
