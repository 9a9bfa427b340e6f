/*
 * A tag's id and name, with an integer count.
 */
namespace Requestor.Application.Interfaces
{
    public class TagRow
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
    }
}
