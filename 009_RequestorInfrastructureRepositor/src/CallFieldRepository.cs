/*
 * Marks a call field's grid columns for removal on the shared context, without saving.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CallFieldRepository : GenericRepository<CallField>, ICallFieldRepository
    {
        public void DeleteDependencies(int id)
        {
            CallField callField = dbSet.Find(id);

            // An id with no matching field does nothing.
            if (callField != null)
            {
                // ToList copies the columns so that removing them does not alter the collection
                // being looped over.
                foreach (CallGridColumn gridColumn in callField.CallGridColumns.ToList())
                {
                    context.CallGridColumns.Remove(gridColumn);
                }
            }
        }
    }
}
