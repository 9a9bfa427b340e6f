// Stand-in for Trirand jqSuite (Trirand.Web.Mvc.JQGrid): the grid model the program configures, and
// DataBind, which answers jqGrid's data request (paging, sorting, toolbar search) with jqGrid JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;

namespace Trirand.Web.Mvc
{
    public class JQGrid
    {
        public JQGrid()
        {
            Columns = new List<JQGridColumn>();
            ToolBarSettings = new ToolBarSettings();
            SortSettings = new SortSettings();
            PagerSettings = new PagerSettings();
            Height = Unit.Empty;
        }

        public string ID { get; set; }
        public string DataUrl { get; set; }
        public List<JQGridColumn> Columns { get; set; }
        public bool AutoWidth { get; set; }
        public Unit Height { get; set; }
        public ToolBarSettings ToolBarSettings { get; set; }
        public SortSettings SortSettings { get; set; }
        public PagerSettings PagerSettings { get; set; }

        /// <summary>
        /// Answers a jqGrid data request of the current HTTP request: the rows of dataSource (an
        /// IQueryable or IEnumerable) filtered by the search toolbar, sorted and cut to the page asked for.
        /// </summary>
        public JsonResult DataBind(object dataSource)
        {
            var request = HttpContext.Current.Request;
            var query = AsQueryable(dataSource);

            // Only the toolbar search's one value per column is read; the filters parameter of
            // jqGrid's multiple search is ignored here, while jqSuite applies it.
            if (String.Equals(request["_search"], "true", StringComparison.OrdinalIgnoreCase))
            {
                foreach (var column in Columns.Where(c => c.Searchable && !String.IsNullOrEmpty(c.DataField)))
                {
                    var value = request[column.DataField];
                    if (!String.IsNullOrEmpty(value))
                        query = Where(query, column, value);
                }
            }

            var sortColumn = request["sidx"];
            if (String.IsNullOrEmpty(sortColumn))
                sortColumn = SortSettings.InitialSortColumn;
            var descending = String.IsNullOrEmpty(request["sidx"])
                ? SortSettings.InitialSortDirection == SortDirection.Desc
                : String.Equals(request["sord"], "desc", StringComparison.OrdinalIgnoreCase);
            if (!String.IsNullOrEmpty(sortColumn) && Columns.Any(c => c.DataField == sortColumn))
                query = OrderBy(query, sortColumn, descending);

            int pageSize, page;
            if (!Int32.TryParse(request["rows"], out pageSize) || pageSize <= 0)
                pageSize = PagerSettings.PageSize;
            if (!Int32.TryParse(request["page"], out page) || page <= 0)
                page = 1;

            var records = Count(query);
            var total = (records + pageSize - 1) / pageSize;
            if (page > total && total > 0)
                page = total;

            var rows = new List<object>();
            foreach (var row in Page(query, (page - 1) * pageSize, pageSize))
            {
                var type = row.GetType();
                var key = Columns.FirstOrDefault(c => c.PrimaryKey) ?? Columns.FirstOrDefault();
                rows.Add(new
                {
                    id = key == null ? null : FormatCell(key, ReadValue(type, row, key.DataField)),
                    cell = Columns.Select(c => FormatCell(c, ReadValue(type, row, c.DataField))).ToArray()
                });
            }

            return new JsonResult
            {
                Data = new { page, total, records, rows },
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                MaxJsonLength = Int32.MaxValue
            };
        }

        private static IQueryable AsQueryable(object dataSource)
        {
            var queryable = dataSource as IQueryable;
            if (queryable != null)
                return queryable;
            var enumerable = dataSource as IEnumerable;
            if (enumerable == null)
                throw new ArgumentException("The data source of a grid must be an IEnumerable.", "dataSource");
            return enumerable.AsQueryable();
        }

        private static IQueryable Where(IQueryable query, JQGridColumn column, string value)
        {
            var parameter = Expression.Parameter(query.ElementType, "row");
            var property = Expression.PropertyOrField(parameter, column.DataField);
            Expression condition;
            // This stub has only Contains and IsEqualTo, and it matches every string column as
            // text ignoring case; jqSuite's SearchOperation offers further operations such as
            // BeginsWith and IsLessThan.
            if (column.SearchToolBarOperation == SearchOperation.Contains || property.Type == typeof(string))
            {
                // Compared as text: the cell's value, not null, holds the searched text (case-insensitive).
                Expression text = property.Type == typeof(string) ? (Expression)property : Expression.Call(Expression.Convert(property, typeof(object)), "ToString", null);
                var notNull = property.Type.IsValueType && Nullable.GetUnderlyingType(property.Type) == null
                    ? (Expression)Expression.Constant(true)
                    : Expression.NotEqual(Expression.Convert(property, typeof(object)), Expression.Constant(null));
                var matches = column.SearchToolBarOperation == SearchOperation.Contains
                    ? Expression.GreaterThanOrEqual(Expression.Call(text, "IndexOf", null, Expression.Constant(value), Expression.Constant(StringComparison.OrdinalIgnoreCase)), Expression.Constant(0))
                    : (Expression)Expression.Call(typeof(String), "Equals", null, text, Expression.Constant(value), Expression.Constant(StringComparison.OrdinalIgnoreCase));
                condition = Expression.AndAlso(notNull, matches);
            }
            else
            {
                var type = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
                try
                {
                    var typed = Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
                    condition = Expression.Equal(property, Expression.Convert(Expression.Constant(typed), property.Type));
                }
                catch (Exception)
                {
                    // A value that is no value of the column matches no row.
                    condition = Expression.Constant(false);
                }
            }
            var lambda = Expression.Lambda(condition, parameter);
            return query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Where", new[] { query.ElementType }, query.Expression, Expression.Quote(lambda)));
        }

        private static IQueryable OrderBy(IQueryable query, string field, bool descending)
        {
            var parameter = Expression.Parameter(query.ElementType, "row");
            var property = Expression.PropertyOrField(parameter, field);
            var lambda = Expression.Lambda(property, parameter);
            return query.Provider.CreateQuery(Expression.Call(typeof(Queryable), descending ? "OrderByDescending" : "OrderBy",
                new[] { query.ElementType, property.Type }, query.Expression, Expression.Quote(lambda)));
        }

        private static int Count(IQueryable query)
        {
            return (int)query.Provider.Execute(Expression.Call(typeof(Queryable), "Count", new[] { query.ElementType }, query.Expression));
        }

        private static IEnumerable Page(IQueryable query, int skip, int take)
        {
            var skipped = query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Skip", new[] { query.ElementType }, query.Expression, Expression.Constant(skip)));
            return skipped.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Take", new[] { query.ElementType }, skipped.Expression, Expression.Constant(take)));
        }

        private static object ReadValue(Type type, object row, string field)
        {
            if (String.IsNullOrEmpty(field))
                return null;
            var property = type.GetProperty(field);
            if (property != null)
                return property.GetValue(row, null);
            var member = type.GetField(field);
            return member == null ? null : member.GetValue(row);
        }

        private static string FormatCell(JQGridColumn column, object value)
        {
            if (value == null)
                return "";
            if (!String.IsNullOrEmpty(column.DataFormatString))
                return String.Format(CultureInfo.CurrentCulture, column.DataFormatString, value);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    public class ToolBarSettings
    {
        public bool ShowRefreshButton { get; set; }
        public bool ShowSearchToolBar { get; set; }
        public bool ShowSearchButton { get; set; }
    }

    public class SortSettings
    {
        public string InitialSortColumn { get; set; }
        public SortDirection InitialSortDirection { get; set; }
    }

    public class PagerSettings
    {
        public PagerSettings()
        {
            PageSize = 10;
        }

        public int PageSize { get; set; }
    }

    public enum SortDirection
    {
        Asc,
        Desc
    }
}
