/*
 * Helper members for a Razor view page typed on ReportShowModel that count tickets across grouped
 * report data and turn group keys into labels. Each GroupByCountSum overload walks every group,
 * counts the tickets whose source, summary state or type equals the given value, and adds those
 * counts into a float total. KeyName reads a group key through reflection and builds display text,
 * using joinStrings to add each part.
 */
namespace ASP {
    using System;
    using System.Data.Entity;
    using System.Linq;
    using System.Reflection;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using Requestor.Domain.Model.DataTypes;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using LocalResources;
    
    
    public partial class _Page_Areas_Reports_Views_Custom_Show_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ReportShowModel> {
        
        public float GroupByCountSum(System.Linq.IQueryable items, Requestor.Domain.Model.Enumerations.TicketSourceEnum value) {
            float c = 0;
            // Elements of the non-generic IQueryable are cast to IGrouping<object,
            // TicketListResult>, so any other element type throws InvalidCastException at runtime;
            // for example, groups with 2 and 3 matching tickets give 5.
            foreach (dynamic e in items) {
                c = c + ((int)Enumerable.Count((IGrouping<object, TicketListResult>)e, (cn) => (cn.ticket.TicketSource == value)));
            }
            return c;
        }
        
        public float GroupByCountSum(System.Linq.IQueryable items, Requestor.Domain.Model.Enumerations.TicketSummaryStateEnum value) {
            float c = 0;
            foreach (dynamic e in items) {
                c = c + ((int)Enumerable.Count((IGrouping<object, TicketListResult>)e, (cn) => (cn.ticket.TicketSummaryState == value)));
            }
            return c;
        }
        
        public float GroupByCountSum(System.Linq.IQueryable items, Requestor.Domain.Model.Enumerations.TicketTypeEnum value) {
            float c = 0;
            foreach (dynamic e in items) {
                c = c + ((int)Enumerable.Count((IGrouping<object, TicketListResult>)e, (cn) => (cn.ticket.TicketType == value)));
            }
            return c;
        }
        
        /// <summary>
        /// The TimeObject overloads count over each element's Value collection, with no cast
        /// needed.
        /// </summary>
        public float GroupByCountSum(IQueryable<TimeObject> items, Requestor.Domain.Model.Enumerations.TicketSummaryStateEnum value) {
            float c = 0;
            foreach (var e in items) {
                c = c + ((int)Enumerable.Count(e.Value, (cn) => (cn.ticket.TicketSummaryState == value)));
            }
            return c;
        }
        
        public float GroupByCountSum(IQueryable<TimeObject> items, Requestor.Domain.Model.Enumerations.TicketSourceEnum value) {
            float c = 0;
            foreach (var e in items) {
                c = c + ((int)Enumerable.Count(e.Value, (cn) => (cn.ticket.TicketSource == value)));
            }
            return c;
        }
        
        public float GroupByCountSum(IQueryable<TimeObject> items, Requestor.Domain.Model.Enumerations.TicketTypeEnum value) {
            float c = 0;
            foreach (var e in items) {
                c = c + ((int)Enumerable.Count(e.Value, (cn) => (cn.ticket.TicketType == value)));
            }
            return c;
        }
        
        private string KeyName(PropertyInfo[] infos, object key) {
            string res = "";
            // A key with a Day property is read as a date, so Year and Month must also exist or
            // GetValue is called on null; an impossible day/month combination makes the DateTime
            // constructor throw.
            if ((infos.FirstOrDefault((fr) => (fr.Name == "Day")) != null)) {
                var y = System.Convert.ToInt32((infos.FirstOrDefault((fr) => (fr.Name == "Year"))).GetValue(key, null));
                var m = System.Convert.ToInt32((infos.FirstOrDefault((fr) => (fr.Name == "Month"))).GetValue(key, null));
                var d = System.Convert.ToInt32((infos.FirstOrDefault((fr) => (fr.Name == "Day"))).GetValue(key, null));
                System.DateTime date = new System.DateTime(y, m, d);
                // "d" is the current culture's short date pattern.
                return date.ToString("d");
            }
            else {
                // Other keys join every property value in reflection order, separated by ", "; a
                // null property value throws on ToString.
                foreach (var item in infos) {
                    string extra = "";
                    if ((item.Name == "Week")) {
                        // A Week value of 12 becomes "12. " followed by the localized week text.
                        extra = ". " + LocalResources.Reports.Show.Week;
                    }
                    res = joinStrings(res, (item.GetValue(key, null).ToString() + extra));
                }
                return res;
            }
        }
        
        private string joinStrings(string source, string addText, string tagger = ", ") {
            // A null or empty source returns addText alone, so the result never starts with the
            // separator.
            if ((string.IsNullOrEmpty(source) == true)) {
                source = addText;
            }
            else {
                source = string.Join(tagger, new string[] {
                        source,
                        addText});
            }
            return source;
        }
        
        protected global_asax ApplicationInstance {
            get {
                // The cast fails if the application instance is not global_asax.
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
    }
}
