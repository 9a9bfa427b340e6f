namespace ASP {
    using RequestorWebMVC;
    #line 5 "..\..\Views\EmailNotifications\Edit.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Net.Http;
    
    #line 7 "..\..\Views\EmailNotifications\Edit.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    using System.Web.Http;
    using System.Web.Mvc;
    
    #line 6 "..\..\Views\EmailNotifications\Edit.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    using System.Web.Mvc.Html;
    using System.Web.Security;
    
    #line 8 "..\..\Views\EmailNotifications\Edit.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using LocalResources;
    using EmailNotifications = LocalResources.EmailNotifications;
    using Requestor.Domain.Model.Enumerations;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/EmailNotifications/Edit.cshtml")]
    public partial class _Page_Views_EmailNotifications_Edit_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.EmailNotificationEditModel> {

protected global_asax ApplicationInstance  {
	get {
		return ((global_asax)(Context.ApplicationInstance));
	}
}

public override void Execute() {



	
#line 4 "..\..\Views\EmailNotifications\Edit.cshtml"
  
    ViewBag.Title = EmailNotifications.Edit.EditNotification;
    Layout = "~/Views/Shared/_Layout.cshtml";
    string version = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

#line default
#line hidden
WriteLiteral("\r\n\r\n");

DefineSection("head", () => {
WriteLiteral("\r\n");
});
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"right\"");

WriteLiteral("><strong>");

#line 11 "..\..\Views\EmailNotifications\Edit.cshtml"
                         Write(EmailNotifications.Edit.EditNotification);

#line default
#line hidden
WriteLiteral("</strong></div>\r\n<h2>");

#line 12 "..\..\Views\EmailNotifications\Edit.cshtml"
Write(Model.Title);

#line default
#line hidden
WriteLiteral("</h2>\r\n\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"form-border\"");

WriteLiteral(">\r\n");

#line 15 "..\..\Views\EmailNotifications\Edit.cshtml"
    
#line default
#line hidden
#line 15 "..\..\Views\EmailNotifications\Edit.cshtml"
     using (Html.BeginForm("Edit", "EmailNotifications", new { tab = Model.Tab }, FormMethod.Post, new { @class = "form-horizontal", id = "emailNotificationForm" }))
    {
        

#line default
#line hidden
#line 17 "..\..\Views\EmailNotifications\Edit.cshtml"
   Write(Html.HiddenFor(h => h.Type));

#line default
#line hidden
#line 17 "..\..\Views\EmailNotifications\Edit.cshtml"
                                   
        

#line default
#line hidden
#line 18 "..\..\Views\EmailNotifications\Edit.cshtml"
   Write(Html.HiddenFor(m => m.Tab));

#line default
#line hidden
#line 18 "..\..\Views\EmailNotifications\Edit.cshtml"
                                  

#line default
#line hidden
#line 19 "..\..\Views\EmailNotifications\Edit.cshtml"
         if (Model.ShowServiceMailbox && Model.ShowService)
        {
            var attrServiceMailLbox = new Dictionary<string, object>();

            attrServiceMailLbox.Add("class", "js-service");
            if (!Model.DependsOn.HasValue) { attrServiceMailLbox.Add("checked", "checked"); }


#line default
#line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

#line 30 "..\..\Views\EmailNotifications\Edit.cshtml"
           Write(Html.LabelFor(m => m.DependsOn, new { @class = "col-md-1 control-label" }));

#line default
#line hidden
WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"col-md-11\"");

WriteLiteral(">\r\n                    <label");

WriteLiteral(" class=\"radio-inline\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

#line 33 "..\..\Views\EmailNotifications\Edit.cshtml"
                   Write(Html.RadioButtonFor(m => m.DependsOn, EmailNotificationDependsOnEnum.Service, attrServiceMailLbox));

#line default
#line hidden
WriteLiteral(" ");

#line 33 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                                                      Write(EmailNotifications.Edit.onService);

#line default
#line hidden
WriteLiteral("\r\n                    </label>\r\n                    <label");

WriteLiteral(" class=\"radio-inline\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

#line 36 "..\..\Views\EmailNotifications\Edit.cshtml"
                   Write(Html.RadioButtonFor(m => m.DependsOn, EmailNotificationDependsOnEnum.ServiceMailbox, new { @class = "js-service" }));

#line default
#line hidden
WriteLiteral(" ");

#line 36 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                                                                                      Write(EmailNotifications.Edit.onServiceMailbox);

#line default
#line hidden
WriteLiteral("\r\n                    </label>\r\n                </div>\r\n            </div>\r\n");

#line 39 "..\..\Views\EmailNotifications\Edit.cshtml"
        }
        else
        {
            

#line default
#line hidden
#line 41 "..\..\Views\EmailNotifications\Edit.cshtml"
       Write(Html.HiddenFor(h => h.DependsOn));

#line default
#line hidden
#line 41 "..\..\Views\EmailNotifications\Edit.cshtml"
                                      
        }


#line default
#line hidden
#line 42 "..\..\Views\EmailNotifications\Edit.cshtml"
         if (Model.ShowService)
        {

#line default
#line hidden
WriteLiteral("            <div");

WriteAttribute("class", Tuple.Create(" class=\"", 1918), Tuple.Create("\"", 2013)
, Tuple.Create(Tuple.Create("", 1926), Tuple.Create("form-group", 1926), true)
, Tuple.Create(Tuple.Create(" ", 1936), Tuple.Create<System.Object, System.Int32>((Model.DependsOn ?? EmailNotificationDependsOnEnum.Service) != EmailNotificationDependsOnEnum.Service ? "hidden" : "", 1937), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                ");

#line 48 "..\..\Views\EmailNotifications\Edit.cshtml"
           Write(Html.LabelFor(m => m.ServiceId, new { @class = "col-md-1 control-label" }));

#line default
#line hidden
WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"col-md-11\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

#line 50 "..\..\Views\EmailNotifications\Edit.cshtml"
               Write(Html.DropDownServiceTreeFor(m => m.ServiceId, Model.Services.AsEnumerable(), new { id = "ddlServices" }, Model.ChangedServices.Select(sl => sl.Id).ToList()));

#line default
#line hidden
WriteLiteral("\r\n");

#line 51 "..\..\Views\EmailNotifications\Edit.cshtml"
                    

#line default
#line hidden
#line 52 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.ChangedServices.Any())
                    {
                        

#line default
#line hidden
WriteLiteral("                        <span");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                            <small>\r\n");

WriteLiteral("                                ");

#line 55 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Edit.ModifiedFor);

#line default
#line hidden
WriteLiteral(":\r\n");

WriteLiteral("                                ");

#line 56 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(Html.Raw(string.Join(", ", Model.ChangedServices.Select(sl => "<a href='javascript:OpenServiceAndPreselect(" + sl.Id + ")'>" + Html.Encode(sl.Name) + "</a>"))));

#line default
#line hidden
WriteLiteral("\r\n                            </small>\r\n                        </span>\r\n");

#line 58 "..\..\Views\EmailNotifications\Edit.cshtml"
                        
                    }

#line default
#line hidden
WriteLiteral("                </div>\r\n            </div>\r\n");

#line 60 "..\..\Views\EmailNotifications\Edit.cshtml"
        }


#line default
#line hidden
#line 61 "..\..\Views\EmailNotifications\Edit.cshtml"
         if (Model.ShowServiceMailbox)
        {

#line default
#line hidden
WriteLiteral("            <div");

WriteAttribute("class", Tuple.Create(" class=\"", 2980), Tuple.Create("\"", 3082)
, Tuple.Create(Tuple.Create("", 2988), Tuple.Create("form-group", 2988), true)
, Tuple.Create(Tuple.Create(" ", 2998), Tuple.Create<System.Object, System.Int32>(Model.DependsOn != EmailNotificationDependsOnEnum.ServiceMailbox ? "hidden" : "", 2999), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                ");

#line 66 "..\..\Views\EmailNotifications\Edit.cshtml"
           Write(Html.LabelFor(m => m.MailboxId, new { @class = "col-md-1 control-label" }));

#line default
#line hidden
WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"col-md-11\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

#line 68 "..\..\Views\EmailNotifications\Edit.cshtml"
               Write(Html.ExtendedDropDownListFor(m => m.MailboxId, Model.Mailboxes, null, new { id = "ddlMailboxes" }));

#line default
#line hidden
WriteLiteral("\r\n");

#line 69 "..\..\Views\EmailNotifications\Edit.cshtml"
                    

#line default
#line hidden
#line 70 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.ChangedServiceMailboxes.Any())
                    {
                        

#line default
#line hidden
WriteLiteral("                        <span");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                            <small>\r\n");

WriteLiteral("                                ");

#line 73 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Edit.ModifiedFor);

#line default
#line hidden
WriteLiteral(":\r\n");

WriteLiteral("                                ");

#line 74 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(Html.Raw(string.Join(", ", Model.ChangedServiceMailboxes.Select(sl => "<a href='javascript:OpenServiceMailboxeAndPreselect(" + sl.Id + ")'>" + Html.Encode(sl.EmailAddressFrom) + "</a>"))));

#line default
#line hidden
WriteLiteral("\r\n                            </small>\r\n                        </span>\r\n");

#line 76 "..\..\Views\EmailNotifications\Edit.cshtml"
                        
                    }

#line default
#line hidden
WriteLiteral("                </div>\r\n            </div>\r\n");

#line 78 "..\..\Views\EmailNotifications\Edit.cshtml"
        }

#line default
#line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" for=\"ddlEmailNotificationLanguage\"");

WriteLiteral(" class=\"col-md-1 control-label\"");

WriteLiteral(">");

#line 79 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                                            Write(EmailNotifications.Index.Language);

#line default
#line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-11\"");

WriteLiteral(">\r\n                <select");

WriteLiteral(" id=\"ddlEmailNotificationLanguage\"");

WriteLiteral(" name=\"Language\"");

WriteLiteral(" class=\"select2-100\"");

WriteLiteral(">\r\n                    <option");

WriteLiteral(" value=\"en\"");

WriteLiteral(" ");

#line 81 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                Write(Model.Language == LanguageEnum.en ? "selected='selected'" : "");

#line default
#line hidden
WriteLiteral(">");

#line 81 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                                                                                                           Write(EmailNotifications.Index.English);

#line default
#line hidden
WriteLiteral("</option>\r\n                    <option");

WriteLiteral(" value=\"cs\"");

WriteLiteral(" ");

#line 82 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                Write(Model.Language == LanguageEnum.cs ? "selected='selected'" : "");

#line default
#line hidden
WriteLiteral(">");

#line 82 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                                                                                                        Write(EmailNotifications.Index.Czech);

#line default
#line hidden
WriteLiteral("</option>\r\n                    <option");

WriteLiteral(" value=\"de\"");

WriteLiteral(" ");

#line 83 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                Write(Model.Language == LanguageEnum.de ? "selected='selected'" : "");

#line default
#line hidden
WriteLiteral(">");

#line 83 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                                                                                                          Write(EmailNotifications.Index.German);

#line default
#line hidden
WriteLiteral("</option>\r\n                    <option");

WriteLiteral(" value=\"sk\"");

WriteLiteral(" ");

#line 84 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                Write(Model.Language == LanguageEnum.sk ? "selected='selected'" : "");

#line default
#line hidden
WriteLiteral(">");

#line 84 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                                                                                                         Write(EmailNotifications.Index.Slovak);

#line default
#line hidden
WriteLiteral("</option>\r\n                </select>\r\n            </div>\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-offset-1 col-md-11\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"email-notifications-explanatory-box\"");

WriteLiteral(">\r\n                    <span");

WriteLiteral(" class=\"info\"");

WriteLiteral("><strong>");

#line 89 "..\..\Views\EmailNotifications\Edit.cshtml"
                                           Write(EmailNotifications.Index.SpecialStringValues);

#line default
#line hidden
WriteLiteral("</strong></span>\r\n");

#line 90 "..\..\Views\EmailNotifications\Edit.cshtml"
                    
#line default
#line hidden
#line 90 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.ShowTicketConstants)
                    {
                        

#line default
#line hidden
WriteLiteral("                        <dl");

WriteLiteral(" id=\"WithTicket\"");

WriteLiteral(">\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TICKETREF%\')\"");

WriteLiteral(">%TICKETREF%</a></dt>\r\n                            <dd>");

#line 93 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TICKETREF);

#line default
#line hidden
WriteLiteral("</dd>\r\n\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%USER%\')\"");

WriteLiteral(">%USER%</a></dt>\r\n                            <dd>");

#line 96 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.USER);

#line default
#line hidden
WriteLiteral("</dd>\r\n\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%MESSAGETEXT%\')\"");

WriteLiteral(">%MESSAGETEXT%</a></dt>\r\n                            <dd>");

#line 99 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.MESSAGETEXT);

#line default
#line hidden
WriteLiteral("</dd>\r\n\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%URL%\')\"");

WriteLiteral(">%URL%</a></dt>\r\n                            <dd>");

#line 102 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.URL);

#line default
#line hidden
WriteLiteral("</dd>\r\n\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TICKETTYPE%\')\"");

WriteLiteral(">%TICKETTYPE%</a></dt>\r\n                            <dd>");

#line 105 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TICKETTYPE);

#line default
#line hidden
WriteLiteral("</dd>\r\n\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%SUBJECT%\')\"");

WriteLiteral(">%SUBJECT%</a></dt>\r\n                            <dd>");

#line 108 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.SUBJECT);

#line default
#line hidden
WriteLiteral("</dd>\r\n\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%CREATED%\')\"");

WriteLiteral(">%CREATED%</a></dt>\r\n                            <dd>");

#line 111 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CREATED);

#line default
#line hidden
WriteLiteral("</dd>\r\n\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%CUSTOMER%\')\"");

WriteLiteral(">%CUSTOMER%</a></dt>\r\n                            <dd>");

#line 114 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CUSTOMER);

#line default
#line hidden
WriteLiteral("</dd>\r\n\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%SERVICE%\')\"");

WriteLiteral(">%SERVICE%</a></dt>\r\n                            <dd>");

#line 117 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.SERVICE);

#line default
#line hidden
WriteLiteral("</dd>\r\n\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%PARAM1%\')\"");

WriteLiteral(">%PARAM1%</a></dt>\r\n                            <dd>");

#line 120 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.PARAM1);

#line default
#line hidden
WriteLiteral("</dd>\r\n                        </dl>\r\n");

#line 122 "..\..\Views\EmailNotifications\Edit.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                    ");

#line 123 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.Type == NotificationResourceEnum.UserEmailInvitation ||
                        Model.Type == NotificationResourceEnum.UserEmailVerification)
                    {
                        

#line default
#line hidden
WriteLiteral("                        <dl>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%USERNAME%\')\"");

WriteLiteral(">%USERNAME%</a></dt>\r\n                            <dd>");

#line 126 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.USERNAME);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%EMAIL%\')\"");

WriteLiteral(">%EMAIL%</a></dt>\r\n                            <dd>");

#line 127 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.EMAILHELP);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%NAME%\')\"");

WriteLiteral(">%NAME%</a></dt>\r\n                            <dd>");

#line 128 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.NAME);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%URL%\')\"");

WriteLiteral(">%URL%</a></dt>\r\n                            <dd>");

#line 129 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.RequestorURL);

#line default
#line hidden
WriteLiteral("</dd>\r\n\r\n");

#line 131 "..\..\Views\EmailNotifications\Edit.cshtml"
                             if (Model.Type == NotificationResourceEnum.UserEmailInvitation)
                            {

#line default
#line hidden
WriteLiteral("                                <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%ACCOUNT_ACTIVATION_URL%\')\"");

WriteLiteral(">%ACCOUNT_ACTIVATION_URL%</a></dt>\r\n");

WriteLiteral("                                <dd>");

#line 133 "..\..\Views\EmailNotifications\Edit.cshtml"
                               Write(EmailNotifications.Index.AccountActivationUrl);

#line default
#line hidden
WriteLiteral("</dd>\r\n");

#line 134 "..\..\Views\EmailNotifications\Edit.cshtml"
                            }
                            else if (Model.Type == NotificationResourceEnum.UserEmailVerification)
                            {

#line default
#line hidden
WriteLiteral("                                <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%EMAIL_VERIFICATION_URL%\')\"");

WriteLiteral(">%EMAIL_VERIFICATION_URL%</a></dt>\r\n");

WriteLiteral("                                <dd>");

#line 137 "..\..\Views\EmailNotifications\Edit.cshtml"
                               Write(EmailNotifications.Index.EmailVerificationUrl);

#line default
#line hidden
WriteLiteral("</dd>\r\n");

#line 138 "..\..\Views\EmailNotifications\Edit.cshtml"
                            }

#line default
#line hidden
WriteLiteral("\r\n                        </dl>\r\n");

#line 140 "..\..\Views\EmailNotifications\Edit.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                    ");

#line 141 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.ShowSlaEscalationConstants)
                    {
                        

#line default
#line hidden
WriteLiteral("                        <dl");

WriteLiteral(" id=\"SlaEscalationHint\"");

WriteLiteral(">\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%SLA%\')\"");

WriteLiteral(">%SLA%</a></dt>\r\n                            <dd>");

#line 144 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.SLA);

#line default
#line hidden
WriteLiteral("</dd>\r\n                        </dl>\r\n");

#line 146 "..\..\Views\EmailNotifications\Edit.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                    ");

#line 147 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.ShieldedRequestorReplyConstants)
                    {
                        

#line default
#line hidden
WriteLiteral("                        <dl");

WriteLiteral(" id=\"ShieldedRequestorReplyHint\"");

WriteLiteral(">\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%SUBJECT%\')\"");

WriteLiteral(">%SUBJECT%</a></dt>\r\n                            <dd>");

#line 150 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.SUBJECT);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%MESSAGETEXT%\')\"");

WriteLiteral(">%MESSAGETEXT%</a></dt>\r\n                            <dd>");

#line 151 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.MESSAGETEXT);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'##- -##\')\"");

WriteLiteral(">##- -##</a></dt>\r\n                            <dd>");

#line 152 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.HASHMARK);

#line default
#line hidden
WriteLiteral("</dd>\r\n                        </dl>\r\n");

#line 154 "..\..\Views\EmailNotifications\Edit.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                    ");

#line 155 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.ShowCalendarSchedulerEventClassic)
                    {
                        

#line default
#line hidden
WriteLiteral("                        <dl");

WriteLiteral(" id=\"CalendarSchedulerEventClassicHint\"");

WriteLiteral(">\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TITLE%\')\"");

WriteLiteral(">%TITLE%</a></dt>\r\n                            <dd>");

#line 158 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarName);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%LOCATION%\')\"");

WriteLiteral(">%LOCATION%</a></dt>\r\n                            <dd>");

#line 159 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarLocation);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%CATEGORYNAME%\')\"");

WriteLiteral(">%CATEGORYNAME%</a></dt>\r\n                            <dd>");

#line 160 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarCategoryName);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%DESCRIPTION%\')\"");

WriteLiteral(">%DESCRIPTION%</a></dt>\r\n                            <dd>");

#line 161 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarDescription);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%DATEFROM%\')\"");

WriteLiteral(">%DATEFROM%</a></dt>\r\n                            <dd>");

#line 162 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarDateFrom);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%DATETO%\')\"");

WriteLiteral(">%DATETO%</a></dt>\r\n                            <dd>");

#line 163 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarDateTo);

#line default
#line hidden
WriteLiteral("</dd>\r\n                        </dl>\r\n");

#line 165 "..\..\Views\EmailNotifications\Edit.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                    ");

#line 166 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.ShowCalendarSchedulerEventUnavailability)
                    {
                        

#line default
#line hidden
WriteLiteral("                        <dl");

WriteLiteral(" id=\"CalendarSchedulerEventUnavailabilityHint\"");

WriteLiteral(">\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%OPERATOR%\')\"");

WriteLiteral(">%OPERATOR%</a></dt>\r\n                            <dd>");

#line 169 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarOperator);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%CATEGORYNAME%\')\"");

WriteLiteral(">%CATEGORYNAME%</a></dt>\r\n                            <dd>");

#line 170 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarCategoryName);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%CALENDARNAME%\')\"");

WriteLiteral(">%CALENDARNAME%</a></dt>\r\n                            <dd>");

#line 171 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarCalendarName);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%DESCRIPTION%\')\"");

WriteLiteral(">%DESCRIPTION%</a></dt>\r\n                            <dd>");

#line 172 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarDescription);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%DATEFROM%\')\"");

WriteLiteral(">%DATEFROM%</a></dt>\r\n                            <dd>");

#line 173 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarDateFrom);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%DATETO%\')\"");

WriteLiteral(">%DATETO%</a></dt>\r\n                            <dd>");

#line 174 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.CalendarDateTo);

#line default
#line hidden
WriteLiteral("</dd>\r\n                        </dl>\r\n");

#line 176 "..\..\Views\EmailNotifications\Edit.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                    ");

#line 177 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.ShowTaskAssignedToMe)
                    {
                        

#line default
#line hidden
WriteLiteral("                        <dl");

WriteLiteral(" id=\"TaskAssignedToMe\"");

WriteLiteral(">\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TASK_NAME%\')\"");

WriteLiteral(">%TASK_NAME%</a></dt>\r\n                            <dd>");

#line 180 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TaskName);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TASK_START%\')\"");

WriteLiteral(">%TASK_START%</a></dt>\r\n                            <dd>");

#line 181 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TaskStart);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TASK_DEADLINE%\')\"");

WriteLiteral(">%TASK_DEADLINE%</a></dt>\r\n                            <dd>");

#line 182 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TaskDeadline);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TASK_DESCRIPTION%\')\"");

WriteLiteral(">%TASK_DESCRIPTION%</a></dt>\r\n                            <dd>");

#line 183 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TaskDescription);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TASK_PRIORITY%\')\"");

WriteLiteral(">%TASK_PRIORITY%</a></dt>\r\n                            <dd>");

#line 184 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TaskPriority);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TASK_OWNER%\')\"");

WriteLiteral(">%TASK_OWNER%</a></dt>\r\n                            <dd>");

#line 185 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TaskOwner);

#line default
#line hidden
WriteLiteral("</dd>\r\n                        </dl>\r\n");

#line 187 "..\..\Views\EmailNotifications\Edit.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                    ");

#line 188 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.ShowTaskReminder)
                    {
                        

#line default
#line hidden
WriteLiteral("                        <dl");

WriteLiteral(" id=\"TaskReminder\"");

WriteLiteral(">\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TASK_NAME%\')\"");

WriteLiteral(">%TASK_NAME%</a></dt>\r\n                            <dd>");

#line 191 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TaskName);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TASK_START%\')\"");

WriteLiteral(">%TASK_START%</a></dt>\r\n                            <dd>");

#line 192 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TaskStart);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TASK_DEADLINE%\')\"");

WriteLiteral(">%TASK_DEADLINE%</a></dt>\r\n                            <dd>");

#line 193 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TaskDeadline);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TASK_DESCRIPTION%\')\"");

WriteLiteral(">%TASK_DESCRIPTION%</a></dt>\r\n                            <dd>");

#line 194 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TaskDescription);

#line default
#line hidden
WriteLiteral("</dd>\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TASK_PRIORITY%\')\"");

WriteLiteral(">%TASK_PRIORITY%</a></dt>\r\n                            <dd>");

#line 195 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Index.TaskPriority);

#line default
#line hidden
WriteLiteral("</dd>\r\n                        </dl>\r\n");

#line 197 "..\..\Views\EmailNotifications\Edit.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                    ");

#line 198 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.Type == NotificationResourceEnum.TicketInvitationCreated)
                    {
                        

#line default
#line hidden
WriteLiteral("                        <dl");

WriteLiteral(" id=\"InvitationCreated\"");

WriteLiteral(">\r\n                            <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%INVITATION_MESSAGE%\')\"");

WriteLiteral(">%INVITATION_MESSAGE%</a></dt>\r\n                            <dd>");

#line 201 "..\..\Views\EmailNotifications\Edit.cshtml"
                           Write(EmailNotifications.Edit.InvitationMessage);

#line default
#line hidden
WriteLiteral("</dd>\r\n                        </dl>\r\n");

#line 203 "..\..\Views\EmailNotifications\Edit.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                </div>\r\n                <div>\r\n\r\n");

WriteLiteral("                    ");

#line 207 "..\..\Views\EmailNotifications\Edit.cshtml"
               Write(Html.LabelFor(m => m.Subject, new { @class = "control-label" }));

#line default
#line hidden
WriteLiteral("\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"joined-inputs\"");

WriteLiteral(">\r\n");

#line 209 "..\..\Views\EmailNotifications\Edit.cshtml"
                    
#line default
#line hidden
#line 209 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Model.ShowTicketConstants)
                    {

#line default
#line hidden
WriteLiteral("                        <input");

WriteLiteral(" id=\"tbSubject\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" name=\"Subject\"");

WriteLiteral(" style=\"width: calc(100% - 125px - 320px)\"");

WriteLiteral(" class=\"input-text\"");

WriteLiteral(" />");

WriteLiteral("<input");

WriteLiteral(" id=\"tbTicketRef\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"[%TICKETREF%]\"");

WriteLiteral(" class=\"input-text\"");

WriteLiteral(" style=\"width: 120px;\"");

WriteLiteral(" disabled=\"disabled\"");

WriteLiteral(" />\r\n");

#line 212 "..\..\Views\EmailNotifications\Edit.cshtml"
                    }
                    else
                    {

#line default
#line hidden
WriteLiteral("                        ");

#line 214 "..\..\Views\EmailNotifications\Edit.cshtml"
                   Write(Html.TextBoxFor(m => m.Subject, new { @id = "tbSubject", style = "width: calc(100% - 320px);" }));

#line default
#line hidden
WriteLiteral("\r\n");

#line 215 "..\..\Views\EmailNotifications\Edit.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                </div>\r\n                <div>\r\n");

WriteLiteral("                    ");

#line 218 "..\..\Views\EmailNotifications\Edit.cshtml"
               Write(Html.LabelFor(m => m.Body, new { @class = "control-label" }));

#line default
#line hidden
WriteLiteral("\r\n                </div>\r\n                <div");

WriteLiteral(" style=\"width: calc(100% - 320px)\"");

WriteLiteral(">\r\n");

#line 220 "..\..\Views\EmailNotifications\Edit.cshtml"
                    
#line default
#line hidden
#line 220 "..\..\Views\EmailNotifications\Edit.cshtml"
                     if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.EmailNotificationsInHtml)
                    {

#line default
#line hidden
#line 221 "..\..\Views\EmailNotifications\Edit.cshtml"
               Write(Html.TextAreaFor(m => m.Body, new { @class = "tinymce width-100", id = "taBody", rows = "23" }));

#line default
#line hidden
#line 221 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                                                                      
                    }
                    else
                    {

#line default
#line hidden
#line 223 "..\..\Views\EmailNotifications\Edit.cshtml"
               Write(Html.TextAreaFor(m => m.Body, new { @class = "width-100", id = "taBody", rows = "23" }));

#line default
#line hidden
#line 223 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                                                           
                    }

#line default
#line hidden
WriteLiteral("                </div>\r\n            </div>\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-offset-1 col-md-10\"");

WriteLiteral(">\r\n                <button");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">");

#line 230 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                       Write(GlobalResources.Global.Save);

#line default
#line hidden
WriteLiteral("</button>\r\n\r\n                <a");

WriteLiteral(" id=\"aRestoreText\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">");

#line 232 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                                           Write(EmailNotifications.Index.RestoreDefaultText);

#line default
#line hidden
WriteLiteral("</a>\r\n");

WriteLiteral("                ");

#line 234 "..\..\Views\EmailNotifications\Edit.cshtml"
           Write(Html.ActionLink(GlobalResources.Global.Back, "Index", new
                      {
                          controller = "EmailNotifications",
                          tab = Model.Tab
                      }, new { @class = "btn btn-default" }));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n");

#line 240 "..\..\Views\EmailNotifications\Edit.cshtml"
    }

#line default
#line hidden
WriteLiteral("</div>\r\n\r\n");

WriteLiteral("<div");

WriteLiteral(" id=\"dialog-confirm-restore\"");

WriteAttribute("title", Tuple.Create(" title=\"", 18871), Tuple.Create("\"", 18929)
, Tuple.Create(Tuple.Create("", 18879), Tuple.Create<System.Object, System.Int32>(EmailNotifications.Index.Overwrite, 18879), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float: left; margin: 0 7px 20px 0;\"");

WriteLiteral("></span>");

#line 244 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                                                                                Write(EmailNotifications.Index.RestoreDefaultTextConfirmation);

#line default
#line hidden
WriteLiteral("</p>\r\n</div>\r\n\r\n<script>\r\n    var serviceEnumValue = \"");

#line 247 "..\..\Views\EmailNotifications\Edit.cshtml"
                       Write(EmailNotificationDependsOnEnum.Service);

#line default
#line hidden
WriteLiteral("\";\r\n    var EmailNotificationsInHtml = ");

#line 248 "..\..\Views\EmailNotifications\Edit.cshtml"
                              Write(Requestor.Application.Core.Config.RequestorConfig.loadedConfig.EmailNotificationsInHtml.ToString().ToLower());

#line default
#line hidden
WriteLiteral(";\r\n\r\n    $(document).ready(function () {\r\n        tinymce.init({\r\n            selector" +
": \'textarea.tinymce\',\r\n            cache_suffix: \"?ver=\" + ver,\r\n            theme" +
": \"silver\",\r\n            width: \"auto\",\r\n            plugins: [\"emoticons preview pas" +
"te autolink code image searchreplace lists link charmap visualblocks fullscreen nonbreaking hr i" +
"nsertdatetime textpattern media\"],\r\n            content_css: \"");

#line 258 "..\..\Views\EmailNotifications\Edit.cshtml"
                                                                 Write(Url.Content("~/Content/tiny_mce.css"));

#line default
#line hidden
WriteLiteral(@""",
            toolbar: ""bold italic underline strikethrough | styleselect | fontsizeselect fontselect | forecolor backcolor | bullist numlist | link unlink | image code preview blockquote "",
            entity_encoding: ""raw"",
            convert_fonts_to_spans: true,
            paste_data_images: true,
            language: language,
            branding: false,
            contextmenu: false,
            browser_spellcheck: true,
            relative_urls: false,
            remove_script_host: false,
            setup: function(editor) {
                editor.on('init', function() {
                    LoadEmailNotification();
                });
            }
        });

        if(!EmailNotificationsInHtml)
        {
            LoadEmailNotification();
        }

        $('#ddlServices').change(function () {
            LoadEmailNotification();
        });

        $('#ddlMailboxes').change(function () {
            LoadEmailNotification();
        });

        $('#ddlEmailNotificationLanguage').change(function () {
            LoadEmailNotification();
        });

        $("".js-service"").change(function () {
            if ($("".js-service:checked"").val() == serviceEnumValue) {
                $(""#ddlMailboxes"").closest("".form-group"").hide();
                $(""#ddlServices"").closest("".form-group"").show();
            } else {
                $(""#ddlMailboxes"").closest("".form-group"").show();
                $(""#ddlServices"").closest("".form-group"").hide();
            }
            LoadEmailNotification();
        });

        $(""#dialog-confirm-restore"").dialog({
            autoOpen: false,
            width: 500,
            resizable: false,
            height: ""auto"",
            modal: true,
            buttons: {
                """);

#line default
#line hidden
#line 315 "..\..\Views\EmailNotifications\Edit.cshtml"
           Write(GlobalResources.Global.YesBig);

#line default
#line hidden
WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n\r\n                    OnAjaxBegin(\'");

#line 318 "..\..\Views\EmailNotifications\Edit.cshtml"
                    Write(EmailNotifications.Index.LoadingDefaults);

#line default
#line hidden
WriteLiteral("\');\r\n\r\n                    $.post(\r\n                    \'");

#line 320 "..\..\Views\EmailNotifications\Edit.cshtml"
                     Write(Url.Action("LoadDefaultEmailNotification"));

#line default
#line hidden
WriteLiteral("\',\r\n                    {\r\n                        name: \'");

#line 322 "..\..\Views\EmailNotifications\Edit.cshtml"
                          Write(Model.Type.ToString());

#line default
#line hidden
WriteLiteral("\',\r\n                        lang: $(\'#ddlEmailNotificationLanguage\').val()\r\n         " +
"           },\r\n                    function (data) {\r\n                        $(\"#tbSubj" +
"ect\").val(data.Subject);\r\n                        if(EmailNotificationsInHtml)\r\n                " +
"        {\r\n                            setTextToTiny(data.Body);\r\n                        }" +
"\r\n                        else\r\n                        {\r\n                            $(" +
"\"#taBody\").val(data.Body);\r\n                        }\r\n                    },\r\n            " +
"        \"json\"\r\n                    )\r\n                    .fail(function (error) { alert(err" +
"or.responseText); })\r\n                    .always(function () { OnAjaxComplete(); });\r\n               " +
" },\r\n                \"");

#line 344 "..\..\Views\EmailNotifications\Edit.cshtml"
           Write(GlobalResources.Global.NoBig);

#line default
#line hidden
WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n                }\r\n    " +
"        }\r\n        });\r\n\r\n        $(\'#aRestoreText\').click(function () {\r\n            $(\"#di" +
"alog-confirm-restore\").dialog(\"open\");\r\n        });\r\n\r\n        $(\"#emailNotificationForm\")." +
"submit(function(){\r\n            if(EmailNotificationsInHtml)\r\n            {\r\n               " +
" $(\"#taBody\").val(tinyMCE.activeEditor.getContent());\r\n            }\r\n        });\r\n\r\n        " +
"$(\"select#ddlServices\").select2({\r\n            width: \'100%\',\r\n            templateResult:" +
" formatServiceAndServiceMailboxResultAndSelection,\r\n            templateSelection: formatSe" +
"rviceAndServiceMailboxResultAndSelection,\r\n        });\r\n\r\n        $(\"select#ddlMailboxes" +
"\").select2({\r\n            width: \'100%\',\r\n            templateResult: formatServiceAndSe" +
"rviceMailboxResultAndSelection,\r\n            templateSelection: formatServiceAndServiceMail" +
"boxResultAndSelection,\r\n        });\r\n    });\r\n\r\n    function LoadEmailNotification() {\r\n    " +
"    OnAjaxBegin();\r\n        $.post(\r\n        \'");

#line 377 "..\..\Views\EmailNotifications\Edit.cshtml"
         Write(Url.Action("LoadEmailNotification"));

#line default
#line hidden
WriteLiteral("\',\r\n        {\r\n            name: \'");

#line 379 "..\..\Views\EmailNotifications\Edit.cshtml"
              Write(Model.Type.ToString());

#line default
#line hidden
WriteLiteral("\',\r\n            serviceMailboxId: $(\'#ddlMailboxes\').val(),\r\n            serviceId: " +
"$(\'#ddlServices\').val(),\r\n            dependsOn: $(\'input[type=\"hidden\"][name=\"DependsOn\"]" +
"\').val() || $(\'input[type=\"radio\"][name=\"DependsOn\"]:checked\').val(),\r\n            lang:" +
" $(\'#ddlEmailNotificationLanguage\').val()\r\n        },\r\n        function (data) {\r\n         " +
"   $(\"#tbSubject\").val(data.Subject);\r\n            if(EmailNotificationsInHtml)\r\n           " +
" {\r\n                setTextToTiny(data.Body);\r\n            }\r\n            else\r\n         " +
"   {\r\n                $(\"#taBody\").val(data.Body);\r\n            }\r\n        },\r\n        \"js" +
"on\"\r\n        )\r\n            .fail(function (error) { alert(error.responseText); })\r\n            " +
".always(function () { OnAjaxComplete(); });\r\n    }\r\n\r\n    function addText(constant) {\r\n      " +
"  if(EmailNotificationsInHtml)\r\n        {\r\n            tinyMCE.activeEditor.dom.add(tinyMCE.act" +
"iveEditor.getBody(), \'p\', {}, constant);\r\n        }\r\n        else\r\n        {\r\n            " +
"$(\"#taBody\").val($(\"#taBody\").val() + constant);\r\n        }\r\n    }\r\n\r\n    function setTextTo" +
"Tiny(body) {\r\n        var tiny = window.tinyMCE.get(\'taBody\');\r\n        if(tiny != null)\r\n  " +
"      {\r\n            tiny.setContent(body);\r\n        }\r\n    }\r\n\r\n    function formatService" +
"AndServiceMailboxResultAndSelection(serviceMailbox) {\r\n        if (serviceMailbox.element != u" +
"ndefined ) {\r\n            var text = \"<div><div>\";\r\n            if ($(serviceMailbox.elemen" +
"t).data(\"changed\") == \"True\") {\r\n                text += \" <i class=\'fa fa-fw fa-edit\' aria-" +
"hidden=\'true\'></i>\";\r\n            }\r\n            text += htmlEncode(serviceMailbox.text) + " +
"\"</div></div>\";\r\n            return $(text);\r\n        }\r\n        return $(\"<div><div style" +
"=\'margin-left:20px;\'>\" + htmlEncode(serviceMailbox.text) + \"</div></div>\");\r\n    }\r\n\r\n    fun" +
"ction OpenServiceMailboxeAndPreselect(id) {\r\n        $(\"#ddlMailboxes\").val(id);\r\n        $(" +
"\"#ddlMailboxes\").trigger(\"change\");\r\n        $(\"#ddlMailboxes\").select2(\"open\");\r\n    }\r\n\r\n  " +
"  function OpenServiceAndPreselect(id) {\r\n        $(\"#ddlServices\").val(id);\r\n        $(\"#d" +
"dlServices\").trigger(\"change\");\r\n        $(\"#ddlServices\").select2(\"open\");\r\n    }\r\n</script" +
">");

        }
    }
}
