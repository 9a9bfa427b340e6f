/*
 * A single HTML attribute, as a name and value string pair.
 */
namespace Requestor.Application.Interfaces
{
    public class HtmlAttribute
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
