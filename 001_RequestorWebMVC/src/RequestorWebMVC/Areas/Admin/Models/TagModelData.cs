using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// One row of the tags grid: the tag and how many tickets, customers and users carry it.
    /// </summary>
    public class TagModelData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Static { get; set; }
        public int TicketCount { get; set; }
        public int CustomerCount { get; set; }
        public int UserCount { get; set; }
        public string BackgroundColor { get; set; }
        public TagTypeEnum Type { get; set; }
    }
}
