using Requestor.Domain.Enumerations;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// A call field with its value in one call session: BoolValue for check boxes, StringValue
    /// for text or the chosen item's title.
    /// </summary>
    public class CallFieldDataWithValue
    {
        public int Id { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public string Title { get; set; }
        public string HintText { get; set; }
        public int Index { get; set; }
        public bool BoolValue { get; set; }
        public string StringValue { get; set; }
    }
}
