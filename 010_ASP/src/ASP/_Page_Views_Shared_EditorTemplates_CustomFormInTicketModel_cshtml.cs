/*
 * Renders the editor section for one custom form attached to a ticket. `Execute` first reads the
 * current user and an edit flag from `ViewBag`, and drops the edit flag for a non-operator when
 * every field is limited to operator editing. It then hides the whole section when the form is for
 * operators only and the user is not one. Otherwise it writes a hidden `Id`, a header with an
 * optional edit button, and an optional description. The form body is either a custom layout
 * template with its placeholders filled in, or the default editor list. Save and cancel links
 * follow when this form is the one being edited.
 */
namespace ASP
{
    using RequestorWebMVC;
    #line 1 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using System.Web.Http;
    
    #line default
    #line hidden
    #line 2 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    #line 3 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    #line 4 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    #line 5 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    #line 6 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    #line 1 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using Requestor.Application.Core.Users;
    
    #line default
    #line hidden
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using LocalResources.Tickets;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using Requestor.Application.Core.Utils;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    public class _Page_Views_Shared_EditorTemplates_CustomFormInTicketModel_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.CustomFormInTicketModel>
    {
        public _Page_Views_Shared_EditorTemplates_CustomFormInTicketModel_cshtml()
        {
        }
        /// <summary>
        /// A direct cast, so it throws `InvalidCastException` if the running application object is
        /// not a `global_asax`.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 8 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
  
    // `membershipUser` is only dereferenced inside conditions that short-circuit. A null user
    // therefore goes unnoticed when the edit flag is false and the form is not operators-only.
    MembershipUserR membershipUser = ViewBag.User;
    // `??` turns a missing `ViewBag` entry into false, so editing is off unless a caller sets it.
    bool canEditCustomForms = ViewBag.CanEditCustomForms ?? false;

    // A non-operator keeps edit rights only if at least one field has
    // `AllowEditingByOperatorsOnly` false. Example: two fields, both true, so `Any` returns false,
    // the negation is true and `canEditCustomForms` becomes false. An empty field list also makes
    // `Any` false, which removes edit rights for non-operators.
    if (canEditCustomForms && !membershipUser.IsOperator && !Model.CustomFormDefinition.CustomFormFields.Any(x => !x.AllowEditingByOperatorsOnly))
    {
        canEditCustomForms = false;
    }

    // Null when no form is in edit mode. A null id never equals a form's `Id`, so the checks below
    // then show the edit button and no save links.
    var EditCustomFormId = (int?) ViewBag.EditCustomFormId;

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 19 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
   
    
    // When this is false, nothing at all is written for the form, not even the hidden `Id`. The
    // second half repeats `OperatorsOnly`, so the test reduces to "not operators-only, or the user
    // is an operator".
    if (!Model.CustomFormDefinition.OperatorsOnly || (Model.CustomFormDefinition.OperatorsOnly && membershipUser.IsOperator))
    {
        
            
            #line default
            #line hidden
            
            #line 21 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
   // Writes the form's `Id` into a hidden input so it travels with the rest of the section's
   // fields.
   Write(Html.HiddenFor(m => m.Id));

            
            #line default
            #line hidden
WriteLiteral("    <section");

WriteLiteral(" class=\"block custom-form\"");

WriteLiteral(">\r\n        <h2");

WriteLiteral(" class=\"block-header\"");

WriteLiteral(">\r\n");

            
            #line 24 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
            
            #line default
            #line hidden
            
            #line 24 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
             // The edit button and the save/cancel block further down use opposite tests on
             // `EditCustomFormId`, so at most one of them appears for a given form.
             if(canEditCustomForms && EditCustomFormId != Model.Id)
            {

            
            #line default
            #line hidden
WriteLiteral("                <button");

WriteLiteral(" type=\"button\"");

// Builds `onclick="EditCustomForm(<Id>, this);"`. The `Id` part is passed as a non-literal value,
// so it is encoded when written into the attribute.
WriteAttribute("onclick", Tuple.Create(" onclick=\"", 1104), Tuple.Create("\"", 1146)
, Tuple.Create(Tuple.Create("", 1114), Tuple.Create("EditCustomForm(", 1114), true)
            
            #line 26 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
, Tuple.Create(Tuple.Create("", 1129), Tuple.Create<System.Object, System.Int32>(Model.Id
            
            #line default
            #line hidden
, 1129), false)
, Tuple.Create(Tuple.Create("", 1138), Tuple.Create(",", 1138), true)
, Tuple.Create(Tuple.Create(" ", 1139), Tuple.Create("this);", 1140), true));

WriteLiteral(" class=\"btn btn-default btn-xs right\"");

WriteLiteral(" data-toggle=\"tooltip\"");

// The tooltip text comes from the shared `Global.Edit` resource string and is encoded like any
// other non-literal attribute value.
WriteAttribute("title", Tuple.Create(" title=\"", 1206), Tuple.Create("\"", 1242)
            
            #line 26 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
                                                                                                                                , Tuple.Create(Tuple.Create("", 1214), Tuple.Create<System.Object, System.Int32>(Global.Edit
            
            #line default
            #line hidden
, 1214), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-pencil-square-o\"");

WriteLiteral("></i></button>\r\n");

            
            #line 27 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("            ");

            
            #line 29 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
            
            #line default
            #line hidden
            
            #line 29 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
             // `Write` HTML-encodes the form name, unlike the raw template output later on.
             Write(Model.CustomFormDefinition.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </h2>\r\n        <div");

WriteLiteral(" class=\"block-body overflow\"");

WriteLiteral(">\r\n        \r\n");

            
            #line 32 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
              
              // The description block is skipped for both null and empty text, so no empty info
              // box appears.
              if (!string.IsNullOrEmpty(Model.CustomFormDefinition.Description))
              {

            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"description info\"");

WriteLiteral(">");

            
            #line 34 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
         Write(Model.CustomFormDefinition.Description);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

            
            #line 35 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
              }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 37 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
              
              // The custom layout is used only when the flag is set and a template exists. If the
              // flag is on but the template is null, the default editor list below is used
              // instead.
              if (Model.CustomFormDefinition.CustomLayout && Model.CustomFormDefinition.LayoutTemplate != null)
              {
                var template = Model.CustomFormDefinition.LayoutTemplate;

                // Each field is rendered to a string through the named template. `viewOnly` and
                // the current HTML field prefix go along in the additional view data. Indexing by
                // `i` keeps the index in each input's name.
                for (var i = 0; i < Model.CustomFormsFieldsInTicket.Count; i++)
                {
                  var field = Html.EditorFor(m => Model.CustomFormsFieldsInTicket[i], "CustomFormFieldInTicketModelForCustomTemplate", new {viewOnly = Model.ViewOnly, htmlPrefix = ViewData.TemplateInfo.HtmlFieldPrefix }).ToString();
                  // Placeholders are 1-based: index 0 fills `%FIELD1%`. The closing percent sign
                  // keeps `%FIELD1%` from matching inside `%FIELD10%` when there are ten or more
                  // fields.
                  var placeholder = string.Format("%FIELD{0}%", i + 1);
                  template = template.ReplaceFirst(placeholder, field);
                }

                // Labels are substituted in a second pass, after every field placeholder has been
                // handled. The pass runs over the same fields with the same 1-based numbering.
                for (var i = 0; i < Model.CustomFormsFieldsInTicket.Count; i++)
                {
                  // Titles are encoded here because the finished template is written raw below.
                  // Field markup from the editor template is already HTML and is inserted as is.
                  var label = HttpUtility.HtmlEncode(Model.CustomFormsFieldsInTicket[i].CustomFormFieldDefinition.Title); 
                  var placeholder = string.Format("%LABEL{0}%", i + 1);
                  template = template.ReplaceFirst(placeholder, label);
                }

            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"cutom-form-custom-layout\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 56 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
               // `Html.Raw` writes the layout template, the field markup and the encoded labels
               // without further encoding.
               Write(Html.Raw(template));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n");

            
            #line 58 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
              }
              else
              {
            
            #line default
            #line hidden
WriteLiteral("                <div");

// Adds `custom-fields-viewonly` only in view-only mode; otherwise the class value is empty.
WriteAttribute("class", Tuple.Create(" class=\"", 3026), Tuple.Create("\"", 3083)
, Tuple.Create(Tuple.Create("", 3034), Tuple.Create<System.Object, System.Int32>((Model.ViewOnly ? "custom-fields-viewonly" : "")
            
            #line 60 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
        , 3034), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 61 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
               // The default path lets `EditorFor` on the collection render each field with its
               // own editor template.
               Write(Html.EditorFor(m => m.CustomFormsFieldsInTicket));

            
            #line default
            #line hidden
WriteLiteral(" ");

WriteLiteral("\r\n                </div>\r\n");

            
            #line 63 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
              }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 65 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
            
            #line default
            #line hidden
            
            #line 65 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
             // Shown only while this form is in edit mode and editing is allowed. It is the
             // counterpart of the edit-button condition above.
             if (canEditCustomForms && EditCustomFormId == Model.Id)
            {

            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(" style=\"margin-top: 5px;\"");

WriteLiteral(">\r\n                    <a");

// The save link does nothing by itself (`void(0)`), so its id is the only hook for attaching the
// save behaviour.
WriteLiteral(" id=\"aCustomFormSave\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-floppy-o\"");

WriteLiteral("></i> ");

            
            #line 67 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
                                                                                                                  Write(_TicketView.SaveChanges);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    <a");

// Cancel calls the page's `Reload()` function, which leaves edit mode without saving.
WriteLiteral(" href=\"javascript:Reload();\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral("></i> ");

            
            #line 68 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
                                                                                       Write(Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                </div>\r\n");

            
            #line 70 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
            }

            
            #line default
            #line hidden
// Closes the body div and the section that were opened inside the visibility check. Both are
// therefore written only when the section was started.
WriteLiteral("\r\n\t    </div>\r\n    </section>\r\n");

            
            #line 73 "..\..\Views\Shared\EditorTemplates\CustomFormInTicketModel.cshtml"
    }

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
