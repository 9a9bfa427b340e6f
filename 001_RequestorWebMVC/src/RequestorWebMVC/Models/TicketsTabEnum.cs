/*
 * Two tabs, All = 1 and View = 2; no member has the value 0.
 */
namespace RequestorWebMVC.Models
{
    public enum TicketsTabEnum
    {
        All = 1,
        View = 2,
    }
}
