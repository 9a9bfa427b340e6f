/*
 * Serves as ISubmitterBoxFieldRepository for SubmitterBoxField entities, adding nothing beyond
 * what GenericRepository already provides.
 */
namespace Requestor.Infrastructure.Repository.EF
{
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Repository;

    public class SubmitterBoxFieldRepository : GenericRepository<SubmitterBoxField>, ISubmitterBoxFieldRepository
    {
    }
}
