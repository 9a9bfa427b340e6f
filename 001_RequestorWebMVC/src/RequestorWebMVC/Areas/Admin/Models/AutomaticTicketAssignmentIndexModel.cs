/*
 * Holds one row of an automatic ticket assignment list: its ID, position, name and enabled state.
 */
namespace RequestorWebMVC.Areas.Admin.Models
{
    public class AutomaticTicketAssignmentIndexModel
    {
        public int Id { get; set; }

        public int Index { get; set; }

        public string Name { get; set; }

        public bool Enable { get; set; }
    }

}
