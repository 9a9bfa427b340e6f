/*
 * Five chart kinds numbered 1 to 5; no member has the value 0.
 */
using Requestor.Domain.Enumerations;

namespace RequestorWebMVC.Models
{
    public enum NewTicketsChartType
    {
        Line = 1,
        Bar = 2,
        Table = 3,
        SemiCircleDonut = 4,
        Area = 5,
    }

}
