/*
 * Invoice states 1 to 3, from DoNotInvoice through ToInvoice to Invoiced.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum InvoiceStateEnum
    {
        DoNotInvoice = 1,
        ToInvoice = 2,
        Invoiced = 3
    }
}
