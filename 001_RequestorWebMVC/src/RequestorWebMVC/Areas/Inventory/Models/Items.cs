namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// One choice of a drop-down field in the category editor; Id is 0 for a new one.
    /// </summary>
    public class Items
    {
        public int Id { get; set; }

        public string Value { get; set; }
    }
}
