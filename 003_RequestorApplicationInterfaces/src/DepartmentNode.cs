/*
 * Tree node for departments, where each node holds an id, a title and its child nodes.
 */
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public class DepartmentNode
    {
        public DepartmentNode()
        {
            // Every new node starts with an empty child list, so leaves can be walked without a
            // null check.
            Departments = new List<DepartmentNode>();
        }
        public int Id { get; set; }

        public string Title { get; set; }

        public List<DepartmentNode> Departments { get; set; }

    }
}
