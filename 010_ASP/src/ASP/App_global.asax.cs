namespace RequestorWebMVC
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Text;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Web.WebPages.Instrumentation;
    using System.Xml.Serialization;
    
    #line 11 "..\..\Global.asax.cs"
    using System.Web.Profile;
    
    #line default
    #line hidden
    using LocalResources;
    using MvcSiteMapProvider;
    using MvcSiteMapProvider.Web;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Entities;
    using Requestor.IoC;
    using RequestorLicense;
    using RequestorWebMVC.Models;
    using Resources;
    using Trirand.Web.Mvc;
    
    
    #line 7 "..\..\Global.asax.cs"
    public class global_asax : RequestorWebMVC.MvcApplication
    {
        private static bool @__initialized;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global_asax()
        {
            // Static flag set on the first instance. The constructor does nothing else.
            if ((global_asax.@__initialized == false))
            {
                global_asax.@__initialized = true;
            }
        }
        /// <summary>
        /// Typed access to the per-request profile. The cast requires the default profile provider
        /// type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}
