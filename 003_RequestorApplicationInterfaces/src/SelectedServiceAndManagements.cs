/*
 * One service selection with a flag for each of INC, REQ, PRO and CHG, the same prefixes
 * WorkSheetForTicketResult uses.
 */
namespace Requestor.Application.Interfaces
{
    public class SelectedServiceAndManagements
    {
        public int ServiceId { get; set; }
        public bool INC { get; set; }
        public bool REQ { get; set; }
        public bool PRO { get; set; }
        public bool CHG { get; set; }
        public string ServiceName;
    }
}
