/*
 * Builds the text of a pie series object for the report graph page, with one slice per ticket
 * group. For each group it reads, by reflection, the property that matches the column's field
 * type, turns that value into a number and appends a ['name', value] pair. Groups whose value is
 * zero are left out. The series name comes from GetNameForType and the slice labels come from
 * AddName, both members of the same page class.
 */
namespace ASP
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.WebPages;
    using Trirand.Web.Mvc;
    using RequestorWebMVC;
	using RequestorWebMVC.Helpers;

    public partial class _Page_Areas_Reports_Views_Custom__GraphShow_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ReportShowModel>
    {
		/// <summary>
		/// Groups are read from the page's Model property, not from the model argument. The column
		/// decides which property each slice measures.
		/// </summary>
		private string CreateDataForGraphPie(RequestorWebMVC.Models.ReportShowModel model, Requestor.Domain.Model.Entities.ReportColumn column)
		{
			// "{0}" is a marker that is replaced with the series name inside the loop.
			var resultStr = @"{
        type: 'pie', name: {0}, data: [";
			// When there are no groups at all, a series named 'Empty' with no data is returned
			// instead.
			if (Model.TicketsGroup.Any())
			{
				foreach (var t in Model.TicketsGroup)
				{
					var addName = "['" + HttpUtility.JavaScriptStringEncode(AddName(t)) + "',";
					var nameForType = GetNameForType(column);
					// After the first pass the marker is gone, so later replacements leave the
					// string unchanged.
					resultStr = resultStr.Replace("{0}", nameForType);
					var group = String.Empty;
					float count = 0;

					switch (column.ColumnFieldType)
					{
						case Requestor.Domain.Model.Enumerations.ColumnFieldEnum.GroupByCount:
							count = (float)Convert.ToSingle(t.GetType().GetProperty("GroupByCount").GetValue(t));
							break;
						case Requestor.Domain.Model.Enumerations.ColumnFieldEnum.GroupByCountOpen:
							count = (float) Convert.ToSingle(t.GetType().GetProperty("GroupByCountOpen").GetValue(t));
							break;
						case Requestor.Domain.Model.Enumerations.ColumnFieldEnum.GroupByCountClose:
							count = (float)Convert.ToSingle(t.GetType().GetProperty("GroupByCountClose").GetValue(t));
							break;
						case Requestor.Domain.Model.Enumerations.ColumnFieldEnum.GroupByAvgTrackTime:
						{
							var time = (float) Convert.ToSingle(t.GetType().GetProperty("GroupByAvgTrackTime").GetValue(t));
							// The time value is divided by 60, so a value of 90 becomes a slice of
							// 1.5.
							count = time/60;
							break;
						}
						case Requestor.Domain.Model.Enumerations.ColumnFieldEnum.GroupBySumWatchTime:
						{
							var time = (float)Convert.ToSingle(t.GetType().GetProperty("GroupBySumWatchTime").GetValue(t));
							count = (float)time/60;
							break;
						}
						case Requestor.Domain.Model.Enumerations.ColumnFieldEnum.GroupByDeadlineClose:
							count = (float)Convert.ToSingle(t.GetType().GetProperty("GroupByDeadlineClose").GetValue(t));
							break;
						case Requestor.Domain.Model.Enumerations.ColumnFieldEnum.GroupByDeadlineDiscusses:
							count = (float)Convert.ToSingle(t.GetType().GetProperty("GroupByDeadlineDiscusses").GetValue(t));
							break;
						case Requestor.Domain.Model.Enumerations.ColumnFieldEnum.GroupByDeadlineOpen:
							count = (float)Convert.ToSingle(t.GetType().GetProperty("GroupByDeadlineOpen").GetValue(t));
							break;
						case Requestor.Domain.Model.Enumerations.ColumnFieldEnum.GroupByDeadlineWithoutTerm:
							count = (float)Convert.ToSingle(t.GetType().GetProperty("GroupByDeadlineWithoutTerm").GetValue(t));
							break;
						case Requestor.Domain.Model.Enumerations.ColumnFieldEnum.SlaInTimeCount:
							// The SLA counts are stored in properties whose names end with the
							// column's SlaId, for example SlaInTimeCount3 for SlaId 3. SlaId must
							// have a value here.
							count = (float)Convert.ToSingle(t.GetType().GetProperty("SlaInTimeCount" + column.SlaId.Value).GetValue(t)); 
							break;
						case Requestor.Domain.Model.Enumerations.ColumnFieldEnum.SlaBreachedCount:
							count = (float)Convert.ToSingle(t.GetType().GetProperty("SlaBreachedCount" + column.SlaId.Value).GetValue(t));
							break;
					}
					// Field types not listed in the switch leave count at 0, so those groups add
					// no slice.
					if (count != 0)
					{
						// The invariant culture keeps the decimal separator a dot, as the script
						// syntax needs, whatever the server culture is.
						group = count.ToString(System.Globalization.CultureInfo.InvariantCulture);
						addName += group + "],";
						resultStr += addName;
					}
				}
			}
			else
			{
				return @"{
        type: 'pie', name: 'Empty', data: []}";
			}
			// Closes the data array and the series object.
			resultStr += "] }";
			return resultStr;
		}
	}
}
