/*
 * Declares operations over SubmitterBoxField entities: querying, adding, deleting by id and
 * reordering by a list of ids.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface ISubmitterBoxFieldService
    {
        /// <summary>
        /// An IQueryable result lets callers compose further LINQ operators on it.
        /// </summary>
        IQueryable<SubmitterBoxField> GetAllAsQueryable();
        SubmitterBoxField Add(SubmitterBoxField submitterBoxField);
        void Delete(int id);
        void SetPosition(List<int> ids);
    }
}
