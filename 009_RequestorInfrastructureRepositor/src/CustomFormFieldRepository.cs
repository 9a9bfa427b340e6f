/*
 * Entity Framework repository for CustomFormField entities that adds two read queries to
 * GenericRepository, both built on the base class's context and materialised at once with ToList.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CustomFormFieldRepository : GenericRepository<CustomFormField>, ICustomFormFieldRepository
    {
        /// <summary>
        /// Include loads each field's CustomForm in the same query, and the list comes back sorted
        /// by Title.
        /// </summary>
        public List<CustomFormField> GetAllCustomFormFields()
        {

            return context.CustomFormFields.Include(x => x.CustomForm).OrderBy(a => a.Title).ToList();

        }

        /// <summary>
        /// Returns the fields of one form, ordered by Index; if the form itself is disabled, the
        /// join yields nothing. Fields flagged AllowEditingByOperatorsOnly appear only when
        /// isOperator is true, so a non-operator asking for a form with one such field among three
        /// enabled ones gets two.
        /// </summary>
        public List<CustomFormField> GetCustomFormsFieldsForCustomFormNotDisabled(int customFormId, bool isOperator)
        {
            return (from cff in context.CustomFormFields
                    join cf in context.CustomForms on cff.CustomFormId equals cf.Id
                    where cf.Id == customFormId
                          && cff.Disabled == false
                          && cf.Disabled == false
                          && (cff.AllowEditingByOperatorsOnly == false || isOperator == true)
                    orderby cff.Index
                    select cff).ToList();
        }
    }
}
