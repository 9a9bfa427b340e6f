/*
 * Lists views, each with an id, a title and three flags: personal, favorite and archive.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    public class GetViewsResult
    {
        public class ViewItem
        {
            public int Id { get; set; }
            public string Title { get; set; }
            public bool IsPersonal { get; set; }
            public bool Favorite { get; set; }
            public bool Archive { get; set; }
        }

        public List<ViewItem> Views { get; set; }
    }
}
