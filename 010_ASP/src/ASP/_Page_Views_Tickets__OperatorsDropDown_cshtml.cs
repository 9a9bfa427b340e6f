#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line hidden
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using MvcCheckBoxList.Model;
    using Trirand.Web.Mvc;
    using Microsoft.AspNet.Identity;
    using Requestor.Application.Core;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    #line hidden
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using MvcCheckBoxList.Model;
    using Trirand.Web.Mvc;
    
    #line 1 "..\..\Views\Tickets\_OperatorsDropDown.cshtml"
    
    #line default
    #line hidden
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Web;
    using System.Web.Http;
    using System.Web.Routing;
    using System.Web.Security;
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using Requestor.Application.Core;
    using System.Web.UI.WebControls;
    using Newtonsoft.Json;
    using Requestor.Domain.Enumerations;
    using RequestorWebMVC.Models;
    using Trirand.Web.Mvc;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_OperatorsDropDown.cshtml")]
    public partial class _Page_Views_Tickets__OperatorsDropDown_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<System.Web.Mvc.SelectListItem>>
    {
        public _Page_Views_Tickets__OperatorsDropDown_cshtml()
        {
        }

        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }

        public override void Execute()
        {

#line 4 "..\..\Views\Tickets\_OperatorsDropDown.cshtml"
Write(Html.DropDownList("SubmitterUserName_Operator", Model, new { id = "ddlSubmitterUserName_Operator" }));

#line default
#line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
