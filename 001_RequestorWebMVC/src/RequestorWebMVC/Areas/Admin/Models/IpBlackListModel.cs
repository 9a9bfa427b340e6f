namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// The IP black list's page (010's IpBlackList/Index): the switch, the range the form adds and the address the
    /// page shows the administrator (so as not to lock themselves out).
    /// </summary>
    public class IpBlackListModel
    {
        public bool TurnOn { get; set; }
        public string CurrentIpAddress { get; set; }
        public string AddressRangeFrom { get; set; }
        public string AddressRangeTo { get; set; }
    }
}
