/*
 * Describes one column of the customer grid: its position, whether it shows, what it displays and,
 * for custom fields, which field.
 */
using Requestor.Domain.Enumerations;

namespace RequestorWebMVC.Models
{
    public class CustomerGridColumnModel
    {
        public int Index { get; set; }
        public bool Show { get; set; }
        public CustomerGridFieldTypeEnum FieldType { get; set; }

        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public string Title { get; set; }
        public int? CustomerFieldId { get; set; }
    }
}
