
/*
 * Selects one of three metrics by the values 1 to 3; no member is 0.
 */
namespace RequestorWebMVC.Controllers.OData.Models
{
    public enum MetricsType {
        GetFirstResponseTime = 1,
        GetTicketWithoutOperatorTime = 2,
        GetFirstMessageFromOperator = 3 }
}
