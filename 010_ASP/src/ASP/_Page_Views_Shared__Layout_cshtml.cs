/*
 * Helper members for the shared layout page. For authenticated requests, CheckLicense loads the
 * license and sends the user to the license page when loading fails or the license has run out.
 * Two helpers resolve services through IoCWorker to list the modules open to a user key and to ask
 * whether any portal is available. Two dictionaries map ticket types to the configuration flags
 * that decide which new-ticket types operators and smart users are offered. Both dictionaries are
 * filled from RequestorConfig.loadedConfig each time a page instance is created.
 */
namespace ASP
{
    using Microsoft.AspNet.Identity.EntityFramework;
    using Microsoft.CSharp.RuntimeBinder;
    using MvcCheckBoxList.Model;
    using MvcSiteMapProvider.Web;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Bson;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json.Schema;
    using Newtonsoft.Json.Serialization;
    using Requestor;
    using Requestor.Application.Core;
    using Requestor.Application.Core.Config;
    using Requestor.Application.Interfaces;
    using Requestor.Application.Security;
    using Requestor.Application.Services;
    using Requestor.Domain.Model;
    using Requestor.Domain.Repository;
    using Requestor.IoC;
    using RequestorLicense;
    using RequestorWebMVC;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq.Expressions;
    using System.Net.Mail;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Http;
    using System.Web.Http.Description;
    using System.Web.Management;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Xml.Serialization;
    using Trirand.Web.Mvc;
    using Requestor.Domain.Model.Enumerations;
    
    public partial class _Page_Views_Shared__Layout_cshtml : System.Web.Mvc.WebViewPage<object>
    {
        
        /// <summary>
        /// Returns null for anonymous requests and when loading fails; otherwise returns the loaded
        /// license, even an expired one. For example, RemainingDaysOfWorking of -1 sets noLicense
        /// and redirects, unless the request is already on ~/Desktop/License.
        /// </summary>
        public RequestorLicense.License CheckLicense()
        {
            if (this.Request.IsAuthenticated)
            {
                bool noLicense = false;
                License license = null;
                try
                {
                    // Any exception while loading counts as no license, and license stays null.
                    license = License.LoadLicense();
                }
                catch (Exception)
                {
                    noLicense = true;
                }
                if ((license != null))
                {
                    // Only a negative value counts as expired, so a value of 0 is still accepted.
                    if (((license.RemainingDaysOfWorking < 0) 
                                    == true))
                    {
                        noLicense = true;
                    }
                }
                if ((noLicense == true))
                {
                    // Without this check the license page would keep redirecting to itself.
                    if ((this.Request.AppRelativeCurrentExecutionFilePath != "~/Desktop/License"))
                    {
                        // The single-argument Redirect ends the current response, so the return
                        // below is not reached for this request.
                        System.Web.HttpContext.Current.Response.Redirect("~/Desktop/License");
                    }
                }
                // On the license page itself, an expired license is still handed back to the
                // caller.
                if ((license != null))
                {
                    return license;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Resolves the service on every call and passes the user key through unchanged.
        /// </summary>
        public System.Collections.Generic.List<RequestorModuleEnum> GetAvailableModules(string userProviderKey)
        {
            Requestor.Application.Interfaces.IRequestorModuleService requestorModule = IoCWorker.Resolve<Requestor.Application.Interfaces.IRequestorModuleService>();
            return requestorModule.GetAvailableModules(userProviderKey);
        }
        
        public bool IsAnyPortalAvailable()
        {
            Requestor.Application.Interfaces.IPortalService portalService = IoCWorker.Resolve<Requestor.Application.Interfaces.IPortalService>();
            return portalService.IsAnyPortalAvailable();
        }
        
        /// <summary>
        /// Covers all five ticket types, so an operator lookup finds every key shown here.
        /// </summary>
        public System.Collections.Generic.Dictionary<Requestor.Domain.Model.Enumerations.TicketTypeEnum, bool> NewTypeForOperator = new System.Collections.Generic.Dictionary<Requestor.Domain.Model.Enumerations.TicketTypeEnum, bool>() {
                    {
                        TicketTypeEnum.EndUserTicket,
                        RequestorConfig.loadedConfig.AllowEndUserTickets},
                    {
                        TicketTypeEnum.Incident,
                        RequestorConfig.loadedConfig.AllowIncidents},
                    {
                        TicketTypeEnum.ServiceRequest,
                        RequestorConfig.loadedConfig.AllowServiceRequests},
                    {
                        TicketTypeEnum.Problem,
                        RequestorConfig.loadedConfig.AllowProblems},
                    {
                        TicketTypeEnum.Change,
                        RequestorConfig.loadedConfig.AllowChanges}};
        
        /// <summary>
        /// Problem and Change are absent, so indexing this map with either key throws
        /// KeyNotFoundException; ContainsKey or TryGetValue avoids that.
        /// </summary>
        public System.Collections.Generic.Dictionary<Requestor.Domain.Model.Enumerations.TicketTypeEnum, bool> NewTypeForSmartUser = new System.Collections.Generic.Dictionary<Requestor.Domain.Model.Enumerations.TicketTypeEnum, bool>() {
                    {
                        TicketTypeEnum.EndUserTicket,
                        RequestorConfig.loadedConfig.AllowEndUserTickets},
                    {
                        TicketTypeEnum.Incident,
                        RequestorConfig.loadedConfig.AllowIncidents},
                    {
                        TicketTypeEnum.ServiceRequest,
                        RequestorConfig.loadedConfig.AllowServiceRequests}};
        
        protected global_asax ApplicationInstance
        {
            get
            {
                // Throws InvalidCastException if the running application instance is not a
                // global_asax.
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
