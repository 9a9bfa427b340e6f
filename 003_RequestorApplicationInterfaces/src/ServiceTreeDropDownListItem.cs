/*
 * One dropdown row of a tree, with a string id, name, description, Depth for nesting, and
 * department and selected flags.
 */
namespace Requestor.Application.Interfaces
{
    public class ServiceTreeDropDownListItem
    {
        public string Id;
        public string Name;
        public string Description;
        public bool IsDepartment;
        public int Depth;
        public bool Selected;
    }
}
