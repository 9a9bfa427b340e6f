using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// A custom field with its value in one ticket (null when the ticket has none).
    /// </summary>
    public class CustomFieldsAndData
    {
        public CustomField customField { get; set; }
        public CustomFieldInTicket customFieldData { get; set; }
    }
}
