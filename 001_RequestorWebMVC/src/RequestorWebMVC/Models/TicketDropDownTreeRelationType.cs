/*
 * Three relation kinds numbered 1 to 3; no member has the value 0.
 */
namespace RequestorWebMVC.Models
{
    public enum TicketDropDownTreeRelationType
    {
        Parent = 1,
        Children = 2,
        TwoWayRelation = 3,
    }
}
