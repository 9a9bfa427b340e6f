/*
 * Gives password change logs plain generic repository access, with no extra queries.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class PasswordChangeLogRepository : GenericRepository<PasswordChangeLog>, IPasswordChangeLogRepository
    {
    }
}
