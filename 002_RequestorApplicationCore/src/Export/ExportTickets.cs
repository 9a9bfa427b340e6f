using System.Collections.Generic;

namespace Requestor.Application.Core.Export
{
    /// <summary>
    /// A ticket list to export: the column titles and one row of values per ticket, in the same
    /// column order.
    /// </summary>
    public partial class ExportTickets
    {
        public class Row
        {
            public List<object> Fields = new List<object>();
        }

        public List<string> Header = new List<string>();
        public List<Row> Rows = new List<Row>();
    }
}
