/*
 * Custom form field CRUD plus two List queries: all fields, and one form's not-disabled fields for
 * a submitter or a non-submitter.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomFormFieldRepository : IGenericRepository<CustomFormField>, IRepositoryBase
    {
        List<CustomFormField> GetAllCustomFormFields();
        List<CustomFormField> GetCustomFormsFieldsForCustomFormNotDisabled(int customFormId, bool userIsTicketSubmitter);
    }
}
