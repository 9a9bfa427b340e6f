namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Represents track time records print schema column type
/// </summary>
public enum TrackTimeRecordsPrintSchemaColumnTypeEnum
{
    /// <summary>
    /// Ticket
    /// </summary>
    Ticket = 1,

    /// <summary>
    /// Project
    /// </summary>
    Project = 2,

    /// <summary>
    /// Quantity
    /// </summary>
    Quantity = 3,

    /// <summary>
    /// Price
    /// </summary>
    Price = 4,

    /// <summary>
    /// Date
    /// </summary>
    Date = 5,

    /// <summary>
    /// Activity
    /// </summary>
    Activity = 6,

    /// <summary>
    /// Description
    /// </summary>
    Description = 7,

    /// <summary>
    /// TicketSubject
    /// </summary>
    TicketSubject = 8,

    /// <summary>
    /// TicketSubmitter
    /// </summary>
    TicketSubmitter = 9,

    /// <summary>
    /// Operator
    /// </summary>
    Operator = 10,

    /// <summary>
    /// Rate
    /// </summary>
    Rate = 11,

    /// <summary>
    /// Quantity with price
    /// </summary>
    QuantityWithPrice = 12,

    /// <summary>
    /// Unit
    /// </summary>
    Unit = 13,
}
