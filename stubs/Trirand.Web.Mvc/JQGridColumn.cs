// Stand-in for Trirand jqSuite (Trirand.Web.Mvc.JQGridColumn and its settings): one column of a grid,
// as the models set it up; JQGridHtmlHelper writes it into the jqGrid colModel and DataBind fills it.
using System;

namespace Trirand.Web.Mvc
{
    public class JQGridColumn
    {
        public JQGridColumn()
        {
            Visible = true;
            Sortable = true;
            Searchable = true;
            Editable = true;
        }

        /// <summary>The property of the bound rows shown in this column.</summary>
        public string DataField { get; set; }
        public string HeaderText { get; set; }
        public bool PrimaryKey { get; set; }
        public bool Editable { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public bool Searchable { get; set; }
        public bool Sortable { get; set; }
        public TextAlign TextAlign { get; set; }
        public Type DataType { get; set; }
        public SearchType SearchType { get; set; }
        public SearchOperation SearchToolBarOperation { get; set; }
        /// <summary>Composite format of the cell values (e.g. "{0:O}").</summary>
        public string DataFormatString { get; set; }
        public CustomFormatter Formatter { get; set; }
    }

    /// <summary>A client-side formatter: the name of a JavaScript function jqGrid calls for each cell.</summary>
    public class CustomFormatter
    {
        public string FormatFunction { get; set; }
    }

    public enum TextAlign
    {
        Left,
        Center,
        Right
    }

    public enum SearchType
    {
        TextBox,
        DropDown
    }

    public enum SearchOperation
    {
        IsEqualTo,
        Contains
    }
}
