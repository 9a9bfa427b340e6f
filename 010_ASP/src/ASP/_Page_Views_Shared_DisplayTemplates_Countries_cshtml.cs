/*
 * Renders a country dropdown for a string model. It lists each country pair, preselects the entry
 * whose code equals the model, and falls back to "CZE" when the model is null.
 */
namespace ASP {
    using RequestorWebMVC;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using System.Web.Mvc.Ajax;
    using Microsoft.AspNet.Identity;
    using MvcSiteMapProvider.Web.Html;
    using Newtonsoft.Json;
    using Requestor;
    using Requestor.Application.Interfaces;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    using Requestor.Domain.Repository;
    using Trirand.Web.Mvc;
    
    
    public class _Page_Views_Shared_DisplayTemplates_Countries_cshtml : System.Web.Mvc.WebViewPage<string> {
        public _Page_Views_Shared_DisplayTemplates_Countries_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
WriteLiteral("\r\n\r\n");

            
            #line 1 "..\..\Views\Shared\DisplayTemplates\Countries.cshtml"
  
    // The key becomes the submitted value and the value the shown text, so the model is matched
    // against codes, not display names.
    List<SelectListItem> items = Requestor.Application.Core.Utils.CountryCodeHelper.CodeForCountry.Select(s => new SelectListItem { Value = s.Key,
                                                                                             Text = s.Value }).ToList();

    var CurrentLanguage = Model ?? "CZE";
       
    // Find returns the first match or null. A model of "CZE" marks the item keyed "CZE", while a
    // code missing from the table leaves every item unselected.
    var CurrentCountry = items.Find(x =>x.Value == CurrentLanguage);
    
    if (CurrentCountry != null)
        CurrentCountry.Selected = true;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 16 "..\..\Views\Shared\DisplayTemplates\Countries.cshtml"
// x => x binds the dropdown to the model string itself; "full-width" goes out as the HTML class
// attribute.
Write(Html.DropDownListFor(x => x, items, new { @class = "full-width" }));

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
