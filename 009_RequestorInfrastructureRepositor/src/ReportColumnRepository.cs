/*
 * Exposes the GenericRepository operations for ReportColumn entities, adding no members.
 */
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Entities;
using LinqKit;

namespace Requestor.Infrastructure.Repository.EF
{
    public class ReportColumnRepository : GenericRepository<ReportColumn>, IReportColumnRepository
    {
    }
}
