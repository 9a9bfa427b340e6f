/*
 * Adds an image flag, a font icon and a colour to the base Select2 item.
 */
namespace RequestorWebMVC.Models.Shared
{
    public class Select2ProductResult: Select2Result
    {
        public bool hasImage { get; set; }
        public string fontIcon { get; set; }
        public string color { get; set; }
    }
}
