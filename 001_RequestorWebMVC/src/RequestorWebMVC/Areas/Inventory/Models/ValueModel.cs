namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// One choice of a list field; Id is 0 for a choice not stored yet.
    /// </summary>
    public class ValueModel
    {
        public int Id { get; set; }

        public int Index { get; set; }

        public string Title { get; set; }

        public bool DefaultValueBoolean { get; set; }
    }
}
