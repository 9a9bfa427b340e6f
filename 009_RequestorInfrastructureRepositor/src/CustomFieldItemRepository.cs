/*
 * Exposes CustomFieldItem entities through the inherited GenericRepository operations and the
 * ICustomFieldItemRepository contract, with no members of its own.
 */
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CustomFieldItemRepository : GenericRepository<CustomFieldItem>, ICustomFieldItemRepository
    {
    }
}
