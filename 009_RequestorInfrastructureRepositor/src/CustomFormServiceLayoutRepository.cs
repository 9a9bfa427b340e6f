/*
 * Repository for links between custom forms and service layouts, using only inherited members.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CustomFormServiceLayoutRepository : GenericRepository<CustomFormServiceLayout>, ICustomFormServiceLayoutRepository
    {
    }
}
