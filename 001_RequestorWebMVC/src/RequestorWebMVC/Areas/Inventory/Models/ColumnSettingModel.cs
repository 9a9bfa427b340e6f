namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The file column (Value, its index as text, "-1" for none) that fills one field.
    /// </summary>
    public class ColumnSettingModel
    {
        public int CategoryId { get; set; }

        public int FieldId { get; set; }

        public bool Required { get; set; }

        public string Value { get; set; }
    }
}
