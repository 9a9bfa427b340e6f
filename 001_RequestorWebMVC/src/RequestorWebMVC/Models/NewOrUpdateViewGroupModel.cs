namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Dialog model for creating (Id null) or renaming a view group.
    /// </summary>
    public class NewOrUpdateViewGroupModel
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
    }
}
