/*
 * Tree node for work positions, holding an id, a title and a list of child nodes.
 */
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public class WorkPositionNode
    {
        public WorkPositionNode()
        {
            // Each new node starts with an empty, non-null child list.
            WorkPositions = new List<WorkPositionNode>();
        }
        public int Id { get; set; }

        public string Title { get; set; }

        public List<WorkPositionNode> WorkPositions { get; set; }

    }
}
