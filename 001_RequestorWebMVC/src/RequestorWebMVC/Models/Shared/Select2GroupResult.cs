/*
 * Adds a domain and colour to the base Select2 item.
 */
namespace RequestorWebMVC.Models.Shared
{
    public class Select2GroupResult: Select2Result
    {
        public string domain { get; set; }
        public string color { get; set; }
    }
}
