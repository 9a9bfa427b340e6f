using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// A custom form field with the value the ticket holds for it (null when it holds none).
    /// </summary>
    public class CustomFormFieldsAndData
    {
        public CustomFormField customFormField { get; set; }
        public CustomFormFieldDataTicket customFormFieldDataTicket { get; set; }
    }
}
