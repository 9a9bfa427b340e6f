/*
 * Renders the edit form for one approval process from an ApprovalModel, plus the script that keeps
 * that form consistent in the browser. Execute writes the markup top to bottom. Rows that depend
 * on the chosen initiator or approval mode get a hidden class computed from
 * Model.ApprovalInitiator or Model.ApproveMode, so the first paint already matches the model. The
 * closing script applies the same show and hide rules when the radios change, sets up select2
 * lists, and rebuilds the stored order of work positions and configuration items by moving option
 * elements. The server-side conditions and the script branches must change together.
 */
#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using RequestorWebMVC;
    using System;
        using System.Linq;
        using System.Linq.Expressions;
        using System.ServiceModel;
        using System.Web;
        using System.Web.Helpers;
        using System.Web.Mvc;
        using System.Web.Mvc.Ajax;
        using System.Web.Mvc.Html;
        using System.Web.Routing;
        using System.Web.Security;
        using System.Web.UI;
        using LocalResources;
        using Microsoft.AspNet.Identity;
        using Microsoft.CSharp.RuntimeBinder;
        using Requestor.Application.Core;
        using Requestor.Application.Core.Localization;
        using Requestor.Application.Interfaces;
        using Requestor.Application.Security;
        using Requestor.Domain.Enumerations;
        using Requestor.Domain.Model;
        using Requestor.Domain.Model.Enumerations;
        using Requestor.Domain.Repository;
        using Requestor.IoC;
        using RequestorLicense;
        
        #line 1 "..\..\Views\ApprovalManagement\Approval.cshtml"
        using RequestorWebMVC.Controllers;
        
        #line default
        #line hidden
        #line 4 "..\..\Views\ApprovalManagement\Approval.cshtml"
        using RequestorWebMVC.Models;
        
        #line default
        #line hidden
        #line 3 "..\..\Views\ApprovalManagement\Approval.cshtml"
        using LocalResources.ApprovalManagement;
        
        #line default
        #line hidden
        
    #line 5 "..\..\Views\ApprovalManagement\Approval.cshtml"
    using MvcSiteMapProvider.Web.Html;
    
    #line default
    #line hidden
    using MvcCheckBoxList.Model;
    
    #line 7 "..\..\Views\ApprovalManagement\Approval.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden

    /// <summary>
    /// Typed view over ApprovalModel. Model is the instance the controller passed, and every For
    /// helper below names its input after the property in its lambda. The script selects several
    /// inputs by those names (Changes, PreparationDone, Testing, ApproveMode, ApprovalInitiator).
    /// Renaming such a property therefore changes both the posted field and what the script's
    /// selectors find.
    /// </summary>
    public class _Page_Views_ApprovalManagement__Approval_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ApprovalModel>
    {
        public _Page_Views_ApprovalManagement__Approval_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                // A direct cast, so an application object of any other type throws
                // InvalidCastException instead of yielding null.
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole page in one pass. WriteLiteral emits text as is. Write HTML-encodes
        /// plain strings and passes helper results through unchanged, because those are already
        /// encoded HTML. The order of calls is the order of the markup, so moving a call moves its
        /// output.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n\r\n\r\n<section");

WriteLiteral(" class=\"block clear\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n    <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 13 "..\..\Views\ApprovalManagement\Approval.cshtml"
       // Besides the checkbox, CheckBoxFor writes a hidden input with the same name and the value
       // false. An unticked box therefore still posts a value for Disabled.
       Write(Html.CheckBoxFor(m => m.Disabled));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("            ");

            
            #line 14 "..\..\Views\ApprovalManagement\Approval.cshtml"
       // The label text is the display name that the model metadata gives for Disabled. The
       // anonymous object only adds class checkbox to the label element.
       Write(Html.LabelFor(m => m.Disabled, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <h2>");

            
            #line 16 "..\..\Views\ApprovalManagement\Approval.cshtml"
       // Text from _Approval. Write encodes it, so any markup inside the text shows literally.
       Write(_Approval.ApprovalProcess);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <table");

WriteLiteral(" class=\"body-form full-width\"");

// The inline max-width caps the table at 800px even though the class full-width is also set.
WriteLiteral(" style=\"max-width: 800px;\"");

WriteLiteral(">\r\n            <tr>\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input\"");

WriteLiteral(">");

            
            #line 19 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(Html.LabelFor(m => m.Name));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 21 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // On a redisplay after a failed post, TextBoxFor takes the attempted value from
               // ModelState before Model.Name, so the user's input survives the round trip.
               Write(Html.TextBoxFor(m => m.Name));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <strong>");

            
            #line 22 "..\..\Views\ApprovalManagement\Approval.cshtml"
                       // Renders the first ModelState error for Name, or an element with no text
                       // when there is none. The strong wrapper only changes its weight.
                       Write(Html.ValidationMessageFor(m => m.Name));

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input\"");

WriteLiteral(">");

            
            #line 26 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(Html.LabelFor(m => m.Description));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n");

WriteLiteral("                    ");

            
            #line 28 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // Description sits in a plain cell, unlike the Name cell, which carries
               // form-required.
               Write(Html.TextAreaFor(m => m.Description));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 32 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                             // Reuses the heading text as the header of the
                                             // initiator radio group.
                                             Write(_Approval.ApprovalProcess);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n                    <div>\r\n                        <l" +
"abel");

WriteLiteral(" for=\"ApprovalInitiatorTypeAndService\"");

WriteLiteral(">");

            
            #line 35 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                         // The radio's value is the enum cast to int, and the
                                                                                                                                                                         // radio is checked when Model.ApprovalInitiator
                                                                                                                                                                         // holds the same int. The explicit id ties it to the
                                                                                                                                                                         // surrounding label's for attribute. The initiator
                                                                                                                                                                         // change handler also reads this id to decide which
                                                                                                                                                                         // row class to reveal.
                                                                                                                                                                         Write(Html.RadioButtonFor(m => m.ApprovalInitiator, (int)ApprovalInitiatorEnum.TypeAndService, new { id = "ApprovalInitiatorTypeAndService", name = "approvalInitiator" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 35 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                                                                             // Languages.GetDisplayName turns the enum member
                                                                                                                                                                                                                             // into the visible caption, which follows the radio
                                                                                                                                                                                                                             // after the single space written just before.
                                                                                                                                                                                                                             Write(Requestor.Application.Core.Localization.Languages.GetDisplayName(ApprovalInitiatorEnum.TypeAndService));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        <l" +
"abel");

WriteLiteral(" for=\"ApprovalInitiatorCustomerFormFieldItem\"");

WriteLiteral(">");

            
            #line 38 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                     // The id ApprovalInitiatorCustomerFormFieldItem is
                                                                                                                                                                     // spelled differently from the enum member
                                                                                                                                                                     // CustomFormFieldItem. The label's for attribute,
                                                                                                                                                                     // the initiator handler and changeEventChange all
                                                                                                                                                                     // use this exact spelling, so a change has to reach
                                                                                                                                                                     // every one of them.
                                                                                                                                                                     Write(Html.RadioButtonFor(m => m.ApprovalInitiator, (int)ApprovalInitiatorEnum.CustomFormFieldItem, new { id = "ApprovalInitiatorCustomerFormFieldItem", name = "approvalInitiator" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 38 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                                                                             Write(Requestor.Application.Core.Localization.Languages.GetDisplayName(ApprovalInitiatorEnum.CustomFormFieldItem));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        <l" +
"abel");

WriteLiteral(" for=\"ApprovalInitiatorInventoryConfigurationItem\"");

WriteLiteral(">");

            
            #line 41 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                                  // While this radio is checked, the script shows the
                                                                                                                                                                                  // approval mode tied to configuration items.
                                                                                                                                                                                  // Choosing either of the other initiators hides that
                                                                                                                                                                                  // mode.
                                                                                                                                                                                  Write(Html.RadioButtonFor(m => m.ApprovalInitiator, (int)ApprovalInitiatorEnum.InventoryConfigurationItem, new { id = "ApprovalInitiatorInventoryConfigurationItem", name = "approvalInitiator" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 41 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                                                                             Write(Requestor.Application.Core.Localization.Languages.GetDisplayName(ApprovalInitiatorEnum.InventoryConfigurationItem));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n    " +
"        <tr");

// This ticket-type row gets the class typeAndService. It is hidden unless the initiator is
// TypeAndService. The script shown here toggles this row by that class when the initiator radio
// changes.
WriteAttribute("class", Tuple.Create(" class=\"", 2661), Tuple.Create("\"", 2809)
            
            #line 45 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 2669), Tuple.Create("typeAndService", 2669), true)
, Tuple.Create(Tuple.Create(" ", 2683), Tuple.Create<System.Object, System.Int32>((Model.ApprovalInitiator == (int)ApprovalInitiatorEnum.TypeAndService ? "" : "hidden")
            
            #line 45 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                     , 2684), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 46 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                          // Header of the ticket-type row, whose visibility comes
                                          // from the class computed just above it.
                                          Write(_Approval.TicketType);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 49 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           // Incidents, ServiceRequests, Problems and Changes are independent
                           // checkboxes. Only Changes is watched by the script.
                           Write(Html.CheckBoxFor(m => m.Incidents));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 49 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                 Write(Html.LabelFor(m => m.Incidents));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 52 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           Write(Html.CheckBoxFor(m => m.ServiceRequests));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 52 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                        Write(Html.LabelFor(m => m.ServiceRequests));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 55 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           Write(Html.CheckBoxFor(m => m.Problems));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 55 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                  Write(Html.LabelFor(m => m.Problems));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 58 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           // The script binds a change handler to input[name='Changes'] that calls
                           // changeEventChange. That selector also matches the hidden false input
                           // the helper writes. Only the checkbox can be checked, though, so
                           // is(':checked') reflects the box itself.
                           Write(Html.CheckBoxFor(m => m.Changes));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 58 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                 Write(Html.LabelFor(m => m.Changes));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                </td>\r\n            </tr>" +
"\r\n            <tr");

// The services row carries both the typeAndService and inventoryConfigurationItem classes. It is
// shown for either of those two initiators.
WriteAttribute("class", Tuple.Create(" class=\"", 3657), Tuple.Create("\"", 3832)
            
            #line 61 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 3665), Tuple.Create("typeAndService", 3665), true)
, Tuple.Create(Tuple.Create(" ", 3679), Tuple.Create("inventoryConfigurationItem", 3680), true)
, Tuple.Create(Tuple.Create(" ", 3706), Tuple.Create<System.Object, System.Int32>((Model.ApprovalInitiator == (int)ApprovalInitiatorEnum.TypeAndService || Model.ApprovalInitiator == (int)ApprovalInitiatorEnum.InventoryConfigurationItem ? "" : "hidden")
            
            #line 61 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                              , 3707), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 62 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(Html.LabelFor(m => m.ServicesIds));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 64 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // ListBoxFor renders a multi-select named ServicesIds with the options of
               // Model.Services, and it marks the options whose values are in ServicesIds. The id
               // listboxServices is what the ready handler uses to turn this list into a select2
               // box with the AllServices placeholder.
               Write(Html.ListBoxFor(m => m.ServicesIds, Model.Services, new { id="listboxServices" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">");

            
            #line 65 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                      // The info text stays in the cell in every state; only the
                                      // row's class can hide it.
                                      Write(_Approval.BlankAllServices);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n                </td>\r\n            </tr>\r\n            <tr");

// First of three rows with class customFormFieldItem. Each one is hidden unless the initiator is
// CustomFormFieldItem, and the initiator handler toggles all three together through
// tr.customFormFieldItem.
WriteAttribute("class", Tuple.Create(" class=\"", 4251), Tuple.Create("\"", 4409)
            
            #line 67 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 4259), Tuple.Create("customFormFieldItem", 4259), true)
, Tuple.Create(Tuple.Create(" ", 4278), Tuple.Create<System.Object, System.Int32>((Model.ApprovalInitiator == (int)ApprovalInitiatorEnum.CustomFormFieldItem ? "" : "hidden")
            
            #line 67 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                      , 4279), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 68 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(_Approval.Form);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n");

WriteLiteral("                    ");

            
            #line 70 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // The optionLabel argument adds a first option with an empty value and the
               // PleaseSelect text. When CustomFormId matches none of Model.CustomForms, that
               // empty option is the one shown.
               Write(Html.DropDownListFor(m => m.CustomFormId, Model.CustomForms, GlobalResources.Global.PleaseSelect, new { @class = "searchable100" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr");

// Second customFormFieldItem row; it follows the same initiator rule as the form row above.
WriteAttribute("class", Tuple.Create(" class=\"", 4762), Tuple.Create("\"", 4920)
            
            #line 73 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 4770), Tuple.Create("customFormFieldItem", 4770), true)
, Tuple.Create(Tuple.Create(" ", 4789), Tuple.Create<System.Object, System.Int32>((Model.ApprovalInitiator == (int)ApprovalInitiatorEnum.CustomFormFieldItem ? "" : "hidden")
            
            #line 73 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                      , 4790), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 74 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(_Approval.DropDownList);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n");

WriteLiteral("                    ");

            
            #line 76 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // Options come from Model.CustomFormFields. As in the form dropdown, the empty
               // PleaseSelect option leads the list.
               Write(Html.DropDownListFor(m => m.CustomFormFieldId, Model.CustomFormFields, GlobalResources.Global.PleaseSelect, new { @class = "searchable100" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr");

// Third customFormFieldItem row, under the same rule.
WriteAttribute("class", Tuple.Create(" class=\"", 5291), Tuple.Create("\"", 5449)
            
            #line 79 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 5299), Tuple.Create("customFormFieldItem", 5299), true)
, Tuple.Create(Tuple.Create(" ", 5318), Tuple.Create<System.Object, System.Int32>((Model.ApprovalInitiator == (int)ApprovalInitiatorEnum.CustomFormFieldItem ? "" : "hidden")
            
            #line 79 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                      , 5319), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 80 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(_Approval.Items);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n");

WriteLiteral("                    ");

            
            #line 82 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // This is ListBoxFor with multiple="multiple". The field
               // is rendered as a multi-select and the placeholder text is passed through
               // data_placeholder for searchable100.
               Write(Html.ListBoxFor(m => m.CustomFormFieldItemIds, Model.CustomFormFieldItems, new { @class = "searchable100", multiple = "multiple", data_placeholder = GlobalResources.Global.PleaseSelect }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr");

// Rows with class inventoryConfigurationItem show only for that initiator. The services row higher
// up also carries this class, so the handler's tr.inventoryConfigurationItem selector reveals that
// row as well.
WriteAttribute("class", Tuple.Create(" class=\"", 5864), Tuple.Create("\"", 6036)
            
            #line 85 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 5872), Tuple.Create("inventoryConfigurationItem", 5872), true)
, Tuple.Create(Tuple.Create(" ", 5898), Tuple.Create<System.Object, System.Int32>((Model.ApprovalInitiator == (int)ApprovalInitiatorEnum.InventoryConfigurationItem ? "" : "hidden")
            
            #line 85 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                , 5899), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 86 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(_Approval.Category);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n");

WriteLiteral("                    ");

            
            #line 88 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // No optionLabel is passed here. The data_placeholder key becomes a
               // data-placeholder attribute, because MVC turns underscores in anonymous-object
               // property names into hyphens.
               Write(Html.DropDownListFor(m => m.SelectedInventoryCategory, Model.InventoryCategories, new { @class = "searchable100", data_placeholder = GlobalResources.Global.PleaseSelect }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr");

// Follows the same initiator rule as the category row.
WriteAttribute("class", Tuple.Create(" class=\"", 6433), Tuple.Create("\"", 6605)
            
            #line 91 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 6441), Tuple.Create("inventoryConfigurationItem", 6441), true)
, Tuple.Create(Tuple.Create(" ", 6467), Tuple.Create<System.Object, System.Int32>((Model.ApprovalInitiator == (int)ApprovalInitiatorEnum.InventoryConfigurationItem ? "" : "hidden")
            
            #line 91 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                , 6468), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 92 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(_Approval.Item);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" id=\"TdInventoryConfigurationItems\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 94 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // Bound to SelectedInventoryConfigurationItems, the same property the script
               // serializes into selectedInventoryConfigurationItems further down.
               Write(Html.DropDownListFor(m => m.SelectedInventoryConfigurationItems, Model.InventoryConfigurationItems, new { @class = "searchable100", data_placeholder = GlobalResources.Global.PleaseSelect }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 97 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                          // Header of the stage checkboxes. Within this group,
                                          // PreparationDone and Testing are controlled by
                                          // changeEventChange.
                                          Write(_Approval.WhenApproved);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 100 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           Write(Html.CheckBoxFor(m => m.BeginToSolve));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 100 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                    Write(Html.LabelFor(m => m.BeginToSolve));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 103 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           // When changeEventChange disables this checkbox, it also unticks it.
                           // Its selector input[name='PreparationDone'] matches the helper's
                           // hidden input too, so both become disabled and browsers post neither
                           // of them. PreparationDone is then simply absent from the post.
                           Write(Html.CheckBoxFor(m => m.PreparationDone));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 103 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                      Write(Html.LabelFor(m => m.PreparationDone));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 106 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           // Testing follows the same untick-and-disable rule as PreparationDone,
                           // through the same name-based selector.
                           Write(Html.CheckBoxFor(m => m.Testing));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 106 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                             Write(Html.LabelFor(m => m.Testing));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 109 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           // The script touches neither Resolution nor BeginToSolve; both post as
                           // plain checkboxes.
                           Write(Html.CheckBoxFor(m => m.Resolution));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 109 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                Write(Html.LabelFor(m => m.Resolution));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n        " +
"    <tr>\r\n                <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 113 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                          // Label for the mode group. The radios below post the
                                          // enum member's name as their value.
                                          Write(Html.LabelFor(m => m.ApproveMode));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 116 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           // RadioButtonFor writes the enum value as its name text, and it checks
                           // this radio when Model.ApproveMode equals AtLeastOne. With no id
                           // given, the helper derives one from the property name. This radio and
                           // the next two therefore all carry id ApproveMode, and the initiator
                           // handler's #ApproveMode lookup resolves to the first of them, this
                           // one.
                           Write(Html.RadioButtonFor(m => m.ApproveMode, ApprovalModeEnum.AtLeastOne));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 116 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                    Write(_Approval.AtLeastOneUser);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 118 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           // Shares the id ApproveMode with its neighbours, so the script reaches
                           // this radio only through the name-based handler.
                           Write(Html.RadioButtonFor(m => m.ApproveMode, ApprovalModeEnum.All));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 118 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                    Write(_Approval.AllUsers);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 120 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           // The label closes right after the radio, so only the radio is inside
                           // it. The MoreThan text, the percentage box and the Users text follow
                           // as plain content.
                           Write(Html.RadioButtonFor(m => m.ApproveMode, ApprovalModeEnum.MoreThanPercentage));

            
            #line default
            #line hidden
WriteLiteral(" </label> ");

            
            #line 120 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                      Write(_Approval.MoreThan);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 121 "..\..\Views\ApprovalManagement\Approval.cshtml"
                   // Percentage used by the MoreThanPercentage mode. maxlength 2 limits typing to
                   // two digits, and the script's spinner keeps the arrows within 1 to 99. For
                   // example, 50 here reads as more than 50 % of users.
                   Write(Html.TextBoxFor(m => m.ApprovePercentage, new { id = "tbApprovalPercentage", @class = "spinner", style = "width: 50px;", maxlength = 2 }));

            
            #line default
            #line hidden
WriteLiteral(" % ");

            
            #line 121 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                                       Write(_Approval.Users);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 124 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           // The mode handler picks its branch from this.value, not from ids like
                           // rbSequential.
                           Write(Html.RadioButtonFor(m => m.ApproveMode, ApprovalModeEnum.Sequential, new { id = "rbSequential" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 124 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                          Write(_Approval.UsersConsecutively);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 126 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           // Choosing this mode makes the handler show the work-position list and
                           // its order info, and hide the group, customer and user rows.
                           Write(Html.RadioButtonFor(m => m.ApproveMode, ApprovalModeEnum.SequentialWorkPositions, new { id = "rbSequentialWorkPosition" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 126 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                  Write(_Approval.WorkPositionSequential);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label>");

            
            #line 128 "..\..\Views\ApprovalManagement\Approval.cshtml"
                           // The initiator handler uses this id to show or hide the radio's
                           // enclosing div. If the radio is checked when the initiator stops being
                           // InventoryConfigurationItem, the handler also moves the choice
                           // elsewhere.
                           Write(Html.RadioButtonFor(m => m.ApproveMode, ApprovalModeEnum.SequentialWorkPositionsInConfigurationItemAndWorkPositions, new { id = "rbSequentialWorkPositionsInConfigurationItemAndWorkPositions" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 128 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                                                                     Write(_Approval.WorkPositionInInventarSequential);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n     " +
"       <tr>\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input\"");

WriteLiteral(">");

            
            #line 132 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(_Approval.ApprovalExpiresIn);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n");

WriteLiteral("                    ");

            
            #line 134 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // maxlength 4 matches the spinner range of 0 to 9999 set in the script. The info
               // text below covers the blank and zero case.
               Write(Html.TextBoxFor(m => m.DueInDays, new { id = "tbDueInDays", @class = "spinner", style = "width: 60px;", maxlength = 4 }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 134 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                          Write(_Approval.Days);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">");

            
            #line 135 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                      Write(_Approval.BlankOrZero);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <" +
"th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 138 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                          Write(_Approval.NoApproval);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n                    <div>\r\n");

WriteLiteral("                        ");

            
            #line 140 "..\..\Views\ApprovalManagement\Approval.cshtml"
                   // An independent checkbox that the script never references.
                   Write(Html.CheckBoxFor(m => m.CloseTicketWhenDeclined));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 140 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                           Write(Html.LabelFor(m => m.CloseTicketWhenDeclined));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n       " +
" </table>\r\n\r\n        <hr />\r\n\r\n        <h2>");

            
            #line 147 "..\..\Views\ApprovalManagement\Approval.cshtml"
       Write(_Approval.WhoApprove);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <table");

WriteLiteral(" class=\"body-form full-width\"");

WriteLiteral(">\r\n            <tr");

// First of three notSequential rows (operator groups, internal groups and customers). They are
// hidden for Sequential, SequentialWorkPositions and the configuration-item mode, and shown for
// AtLeastOne, All and MoreThanPercentage. This is the same split the mode handler's branches make.
WriteAttribute("class", Tuple.Create(" class=\"", 11064), Tuple.Create("\"", 11383)
            
            #line 149 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 11072), Tuple.Create("notSequential", 11072), true)
, Tuple.Create(Tuple.Create(" ", 11085), Tuple.Create<System.Object, System.Int32>((Model.ApproveMode == ApprovalModeEnum.Sequential || Model.ApproveMode == ApprovalModeEnum.SequentialWorkPositions || Model.ApproveMode == ApprovalModeEnum.SequentialWorkPositionsInConfigurationItemAndWorkPositions ? "hidden" : "")
            
            #line 149 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                                                                                                                                                                       , 11086), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 150 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(Html.LabelFor(m => m.OperatorGroupsIds));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 152 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // The field name is passed as a plain string, so unlike the For helpers it won't
               // follow a rename of OperatorGroupsIds. The current selections come from
               // Model.OperatorGroups.
               Write(Html.OperatorGroupsAjaxSelect2("OperatorGroupsIds", Model.OperatorGroups, new { id = "listboxOperatorGroups", multiple = "multiple" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr");

WriteAttribute("class", Tuple.Create(" class=\"", 11822), Tuple.Create("\"", 12141)
            
            #line 155 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 11830), Tuple.Create("notSequential", 11830), true)
, Tuple.Create(Tuple.Create(" ", 11843), Tuple.Create<System.Object, System.Int32>((Model.ApproveMode == ApprovalModeEnum.Sequential || Model.ApproveMode == ApprovalModeEnum.SequentialWorkPositions || Model.ApproveMode == ApprovalModeEnum.SequentialWorkPositionsInConfigurationItemAndWorkPositions ? "hidden" : "")
            
            #line 155 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                                                                                                                                                                       , 11844), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 156 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(Html.LabelFor(m => m.InternalGroupsIds));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 158 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // Same pattern for internal groups, with the name InternalGroupsIds, the id
               // listboxInternalGroups and multiple set.
               Write(Html.InternalGroupsAjaxSelect2("InternalGroupsIds", Model.InternalGroups, new { id = "listboxInternalGroups", multiple = "multiple" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr");

WriteAttribute("class", Tuple.Create(" class=\"", 12580), Tuple.Create("\"", 12899)
            
            #line 161 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 12588), Tuple.Create("notSequential", 12588), true)
, Tuple.Create(Tuple.Create(" ", 12601), Tuple.Create<System.Object, System.Int32>((Model.ApproveMode == ApprovalModeEnum.Sequential || Model.ApproveMode == ApprovalModeEnum.SequentialWorkPositions || Model.ApproveMode == ApprovalModeEnum.SequentialWorkPositionsInConfigurationItemAndWorkPositions ? "hidden" : "")
            
            #line 161 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                                                                                                                                                                       , 12602), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 162 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(Html.LabelFor(m => m.CustomersIds));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 164 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // Customers are passed with the id listboxCustomers and without a multiple
               // attribute, unlike the two group helpers above.
               Write(Html.CustomersAjaxSelect2("CustomersIds", Model.Customers, new { id = "listboxCustomers" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr");

// The users row is hidden only for the two work-position modes. It stays visible for Sequential
// and for every non-sequential mode. For example, with ApproveMode All, both this row and the
// notSequential rows show, and only the info text below stays hidden.
WriteAttribute("class", Tuple.Create(" class=\"", 13245), Tuple.Create("\"", 13474)
            
            #line 167 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 13253), Tuple.Create("sequeentialUsers", 13253), true)
, Tuple.Create(Tuple.Create(" ", 13269), Tuple.Create<System.Object, System.Int32>((Model.ApproveMode == ApprovalModeEnum.SequentialWorkPositions || Model.ApproveMode == ApprovalModeEnum.SequentialWorkPositionsInConfigurationItemAndWorkPositions ? "hidden" : "")
            
            #line 167 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                                                                                          , 13270), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 168 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(Html.LabelFor(m => m.UsersProviderKeys));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 170 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // The initial options are only those in Model.Users. The script turns this list
               // into an ajax select2, and on each select it detaches the chosen option and
               // appends it at the end. Browsers post selected options in document order, so the
               // posted UsersProviderKeys follow the order in which users were picked.
               Write(Html.ListBoxFor(m => m.UsersProviderKeys, Model.Users, new { id = "listboxUsers", @class = "full-width" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" id=\"lbSequentialInfo\"");

// Visible only in Sequential mode. The mode handler toggles it through the id lbSequentialInfo.
WriteAttribute("class", Tuple.Create(" class=\"", 13804), Tuple.Create("\"", 13925)
            
            #line 171 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 13812), Tuple.Create("info", 13812), true)
, Tuple.Create(Tuple.Create(" ", 13816), Tuple.Create<System.Object, System.Int32>((Model.ApproveMode != ApprovalModeEnum.Sequential ? "hidden" : "")
            
            #line 171 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                    , 13817), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 172 "..\..\Views\ApprovalManagement\Approval.cshtml"
                   Write(_Approval.WhenSequentialModeDependingOnOrderUser);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <a");

// Clicking this link empties the users select entirely, removing its options and not just the
// selection. It then triggers change so select2 redraws.
WriteLiteral(" id=\"aRemoveUsersOrder\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 173 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                Write(_Approval.RemoveAllUsersAndToCancelOrder);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n    " +
"        <tr");

// The work-positions row is hidden for Sequential and for the configuration-item mode. Like the
// users row, it stays visible for the non-sequential modes.
WriteAttribute("class", Tuple.Create(" class=\"", 14281), Tuple.Create("\"", 14510)
            
            #line 177 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 14289), Tuple.Create("sequeentialWorkPositions", 14289), true)
, Tuple.Create(Tuple.Create(" ", 14313), Tuple.Create<System.Object, System.Int32>((Model.ApproveMode == ApprovalModeEnum.Sequential || Model.ApproveMode == ApprovalModeEnum.SequentialWorkPositionsInConfigurationItemAndWorkPositions ? "hidden" : "")
            
            #line 177 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                                                                , 14314), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 178 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(Html.LabelFor(m => m.SelectedWorkPositions));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 180 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // Ordered the same way as users: the select2:select handler appends each chosen
               // option at the end. On load, the stored order is rebuilt from workPositionsIds.
               Write(Html.ListBoxFor(m => m.SelectedWorkPositions, Model.WorkPositions, new { id = "listboxWorkPositions", @class = "full-width searchable100" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" id=\"lbSequentialWorkPositionInfo\"");

// Visible only for SequentialWorkPositions, the one mode whose branch shows
// lbSequentialWorkPositionInfo.
WriteAttribute("class", Tuple.Create(" class=\"", 14890), Tuple.Create("\"", 15019)
            
            #line 181 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 14898), Tuple.Create("info", 14898), true)
, Tuple.Create(Tuple.Create(" ", 14902), Tuple.Create<System.Object, System.Int32>((Model.ApproveMode != ApprovalModeEnum.SequentialWorkPositions ? "hidden" : "")
            
            #line 181 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                              , 14903), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 182 "..\..\Views\ApprovalManagement\Approval.cshtml"
                   Write(_Approval.WhenSequentialModeDependingOnOrderWorkPosition);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <a");

// Unlike the users link, this one only clears the selection with val(null), so the options stay in
// the list.
WriteLiteral(" id=\"aRemoveWorkPositionsOrder\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 183 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                 Write(_Approval.RemoveAllWorkPositionAndToCancelOrder);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n    " +
"        <tr");

// Shown only for the configuration-item mode. This matches the single script branch that shows
// tr.sequentialWorkPositionsInConfigurationItemAndWorkPositions.
WriteAttribute("class", Tuple.Create(" class=\"", 15398), Tuple.Create("\"", 15568)
            
            #line 187 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 15406), Tuple.Create("sequentialWorkPositionsInConfigurationItemAndWorkPositions", 15406), true)
, Tuple.Create(Tuple.Create(" ", 15464), Tuple.Create<System.Object, System.Int32>((Model.ApproveMode == ApprovalModeEnum.SequentialWorkPositionsInConfigurationItemAndWorkPositions ? "" : "hidden")
            
            #line 187 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                                   , 15465), false)
);

WriteLiteral(">\r\n                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

            
            #line 188 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                               Write(Html.LabelFor(m => m.SelectedConfigurationItemsApprovingItems));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 190 "..\..\Views\ApprovalManagement\Approval.cshtml"
               // Ordered like the work positions list. On load, its stored order is restored from
               // selectedConfigurationItemsApprovingItems.
               Write(Html.ListBoxFor(m => m.SelectedConfigurationItemsApprovingItems, Model.ConfigurationItemsApprovingItems, new { id = "listboxConfigurationItemsApprovingItems", @class = "full-width searchable100" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" id=\"lbSequentialConfigurationItemsApprovingItems\"");

// The info text follows the same mode rule as its row.
WriteAttribute("class", Tuple.Create(" class=\"", 16040), Tuple.Create("\"", 16156)
            
            #line 192 "..\..\Views\ApprovalManagement\Approval.cshtml"
, Tuple.Create(Tuple.Create("", 16048), Tuple.Create("info", 16048), true)
, Tuple.Create(Tuple.Create(" ", 16052), Tuple.Create<System.Object, System.Int32>((Model.ApproveMode == ApprovalModeEnum.SequentialWorkPositionsInConfigurationItemAndWorkPositions ? "" : "hidden")
            
            #line 192 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                                        , 16053), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 193 "..\..\Views\ApprovalManagement\Approval.cshtml"
                   Write(_Approval.WhenSequentialModeDependingOnOrder);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <a");

WriteLiteral(" id=\"aRemoveConfigurationItemsApprovingItems\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 194 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                                                Write(_Approval.RemoveAllItemToCancelOrder);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n\r\n  " +
"      </table>\r\n    </div>\r\n\r\n</section>\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// The two undefined variables stay undefined unless the server writes an assignment below, and the
// ready handler skips order restoration when they are undefined.
// selectedInventoryConfigurationItems starts as an empty array.
WriteLiteral(">\r\n    var workPositionsIds = undefined;\r\n    var selectedConfigurationItemsAppr" +
"ovingItems = undefined;\r\n    var selectedInventoryConfigurationItems = new" +
" Array();\r\n\r\n");

            
            #line 211 "..\..\Views\ApprovalManagement\Approval.cshtml"
    
            

            
            #line default
            #line hidden
            
            #line 211 "..\..\Views\ApprovalManagement\Approval.cshtml"
     // Writes the assignment only for a non-null, non-empty list; otherwise the empty array
     // declared above remains.
     if (Model.SelectedInventoryConfigurationItems != null && Model.SelectedInventoryConfigurationItems.Any()) {
        
            
            #line default
            #line hidden
WriteLiteral("        ");

WriteLiteral("\r\n    selectedInventoryConfigurationItems =  ");

            
            #line 213 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                      // Json.Encode produces a JSON array, and Html.Raw keeps its
                                      // quotes unencoded, so the output is a valid JavaScript
                                      // literal.
                                      Write(Html.Raw(Json.Encode(Model.SelectedInventoryConfigurationItems)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n    ");

WriteLiteral("\r\n");

            
            #line 214 "..\..\Views\ApprovalManagement\Approval.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 216 "..\..\Views\ApprovalManagement\Approval.cshtml"
    
            
            #line default
            #line hidden
            
            #line 216 "..\..\Views\ApprovalManagement\Approval.cshtml"
      // Only null is checked. An empty list still writes [], which makes the ready handler clear
      // the box and then set an empty value.
      if (Model.SelectedWorkPositions != null) { 
        
            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("\r\n    workPositionsIds = ");

            
            #line 218 "..\..\Views\ApprovalManagement\Approval.cshtml"
                  // The ids keep their stored order, and the ready handler detaches each matching
                  // option and appends it in that order. For example, options ordered 3, 5, 7 with
                  // stored ids [7, 3] end up ordered 5, 7, 3, so the selection shows and posts 7
                  // before 3.
                  Write(Html.Raw(Json.Encode(Model.SelectedWorkPositions.Select(sl => sl))));

            
            #line default
            #line hidden
WriteLiteral(";\r\n    ");

WriteLiteral("\r\n");

            
            #line 219 "..\..\Views\ApprovalManagement\Approval.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 221 "..\..\Views\ApprovalManagement\Approval.cshtml"
    
            
            #line default
            #line hidden
            
            #line 221 "..\..\Views\ApprovalManagement\Approval.cshtml"
      // The same null-only check as for work positions.
      if (Model.SelectedConfigurationItemsApprovingItems != null) {
        
            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("\r\n    selectedConfigurationItemsApprovingItems = ");

            
            #line 223 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                         // Drives the same detach-and-append reordering for
                                         // listboxConfigurationItemsApprovingItems.
                                         Write(Html.Raw(Json.Encode(Model.SelectedConfigurationItemsApprovingItems.Select(sl => sl))));

            
            #line default
            #line hidden
WriteLiteral(";\r\n    ");

WriteLiteral("\r\n");

            
            #line 224 "..\..\Views\ApprovalManagement\Approval.cshtml"
    }

            
            #line default
            #line hidden
// The ready handler runs once the whole form exists. Its last step triggers change on the checked
// initiator radio, so that handler settles the rows and the configuration-item mode option. When
// no radio is checked, the jQuery set is empty and the server-rendered classes stay as they are.
WriteLiteral(@"
    $(document).ready(function () {
        $('#listboxServices').select2(
            {
                width: 'resolve',
                placeholder: """);

            
            #line 232 "..\..\Views\ApprovalManagement\Approval.cshtml"
                         // Placeholder shown by the services select2 while nothing is chosen.
                         Write(_Approval.AllServices);

            
            #line default
            #line hidden
// changeEventChange runs once at load and again whenever Changes toggles. The spinners clamp the
// percentage to 1 to 99 and the days to 0 to 9999. The users select2 queries
// Account/UsersForSelect2Ajax under RQ_URL by POST. It asks for ten results per page, active users
// only, and waits 250 ms after typing before sending.
WriteLiteral(@""",
            });

        changeEventChange();

        $(""input[name='Changes']"").change(function(){
            changeEventChange();
        });

        $('#tbApprovalPercentage').spinner({ min: 1, max: 99 });
        $('#tbDueInDays').spinner({ min: 0, max: 9999 });

        //$('#listboxUsers').select2Sortable();

        $(""#listboxUsers"").select2({
            minimumInputLength: 0,
            multiple: true,
            width: '100%',
            placeholder: """);

            
            #line 248 "..\..\Views\ApprovalManagement\Approval.cshtml"
                     // Placeholder text of the users box.
                     Write(GlobalResources.Global.Search);

            
            #line default
            #line hidden
// Paging: more is true while PageNum times PageSize is below Total. With Total 25, page 2 gives 20
// < 25, so another page loads; page 3 gives 30 and stops. escapeMarkup returns its input
// unchanged, so the formatter output is inserted as HTML. The initiator handler then hides all
// three row classes and reveals one, chosen by the radio's id. Any id other than the first two
// falls through to the inventory rows.
WriteLiteral(@""",
            ajax: {
                url: RQ_URL + '/Account/UsersForSelect2Ajax',
                type: ""POST"",
                dataType: 'json',
                delay: 250,
                data: function (params) {
                    return {
                        pageSize: 10,
                        pageNum: params.page || 1,
                        term: params.term,
                        activeOnly: true,
                    };
                },
                processResults: function (data, params) {
                    params.page = data.PageNum;

                    return {
                        results: data.Results,
                        pagination: {
                            more: (data.PageNum * data.PageSize) < data.Total
                        }
                    };
                },
                cache: true,
            },
            escapeMarkup: function (markup) { return markup; },
            templateResult: formatUsersForSelect2AjaxData,
            templateSelection: formatUsersForSelect2AjaxElement,
        });


        $('input[name=""Ap" +
"provalInitiator\"]:radio').change(function () {\r\n            $('tr.typeAndService, tr.customFormFieldItem, tr.inventoryConfigurationItem').addClass('hidden');\r\n            $(this.id == 'ApprovalInitiatorTypeAndService' ? 'tr.typeAndService' : this.id == 'ApprovalInitiatorCustomerFormFieldItem' ? 'tr.customFormFieldItem' : 'tr.inventoryConfigurationItem').removeClass('hidden');\r\n            if(this.value" +
@" == '");

            
            #line 287 "..\..\Views\ApprovalManagement\Approval.cshtml"
                    // The radio's value is the enum cast to int, and this writes the same int, so
                    // the string comparison matches.
                    Write((int)ApprovalInitiatorEnum.InventoryConfigurationItem);

            
            #line default
            #line hidden
// The initiator can leave InventoryConfigurationItem while the configuration-item mode is checked.
// In that case #ApproveMode resolves to the first radio with that id, which is AtLeastOne.
// Checking it and triggering change runs the mode handler, so the approver rows follow.
WriteLiteral(@"') {
                $(""#rbSequentialWorkPositionsInConfigurationItemAndWorkPositions"").closest(""div"").show();
            }
            else {
                $(""#rbSequentialWorkPositionsInConfigurationItemAndWorkPositions"").closest(""div"").hide();
                if($(""#rbSequentialWorkPositionsInConfigurationItemAndWorkPositions"").prop(""checked"")) {
                    $(""#ApproveMode"").prop(""checked"", true).trigger(""change"");
                }
            }
            if(this.value == '");

            
            #line 296 "..\..\Views\ApprovalManagement\Approval.cshtml"
                        // Only TypeAndService goes through changeEventChange; the other two
                        // initiators re-enable both checkboxes directly.
                        Write((int)ApprovalInitiatorEnum.TypeAndService);

            
            #line default
            #line hidden
WriteLiteral(@"') {
                changeEventChange();
            }
            else {
                $(""input[name='PreparationDone']"").prop(""disabled"",false);
                $(""input[name='Testing']"").prop(""disabled"",false);
            }
        });

        $('input[name=""ApproveMode""]:radio').change(function () {
            var sequential = this.value == '");

            
            #line 305 "..\..\Views\ApprovalManagement\Approval.cshtml"
                        // Write emits the enum name, which is also the radio's value text, so all
                        // three flags compare names.
                        Write(ApprovalModeEnum.Sequential);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n            var sequentialWorkPosition = this.value == \'");

            
            #line 306 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                         Write(ApprovalModeEnum.SequentialWorkPositions);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n            var sequentialWorkPositionsInConfigurationItemAndWorkPositions =" +
" this.value == \'");

            
            #line 307 "..\..\Views\ApprovalManagement\Approval.cshtml"
                                                                                                  Write(ApprovalModeEnum.SequentialWorkPositionsInConfigurationItemAndWorkPositions);

            
            #line default
            #line hidden
// Four branches. Sequential shows users and its info. SequentialWorkPositions shows work positions
// and its info. The configuration-item mode shows only its own row and info. Every other mode
// shows the group, customer, user and work-position rows and hides all info texts. On select, the
// users list moves the option found by its value, while the other two move the event's element;
// each is appended last. Restoration clears the selection, reorders the options, then sets val.
// changeEventChange enables PreparationDone and Testing when Changes or a non-TypeAndService
// initiator is checked; otherwise it unticks and disables them.
WriteLiteral(@"';
            if (sequential) {
                $('tr.notSequential').hide();
                $('tr.sequeentialWorkPositions').hide();
                $('tr.sequeentialUsers').show();
                $('#lbSequentialInfo').show();
                $('#lbSequentialWorkPositionInfo').hide();
                $(""#lbSequentialConfigurationItemsApprovingItems"").hide();
                $(""tr.sequentialWorkPositionsInConfigurationItemAndWorkPositions"").hide();
            }
            else if (sequentialWorkPosition) {
                $('tr.notSequential').hide();
                $('tr.sequeentialWorkPositions').show();
                $('tr.sequeentialUsers').hide();
                $('#lbSequentialWorkPositionInfo').show();
                $('#lbSequentialInfo').hide();
                $(""#lbSequentialConfigurationItemsApprovingItems"").hide();
                $(""tr.sequentialWorkPositionsInConfigurationItemAndWorkPositions"").hide();
            }
            else if(sequentialWorkPositio" +
@"nsInConfigurationItemAndWorkPositions) {
                $(""#lbSequentialConfigurationItemsApprovingItems"").show();
                $(""tr.sequentialWorkPositionsInConfigurationItemAndWorkPositions"").show();
                $('tr.notSequential').hide();
                $('tr.sequeentialWorkPositions').hide();
                $('tr.sequeentialUsers').hide();
                $('#lbSequentialWorkPositionInfo').hide();
                $('#lbSequentialInfo').hide();
            }
            else {
                $('tr.notSequential').show();
                $('tr.sequeentialWorkPositions').show();
                $('tr.sequeentialUsers').show();
                $('#lbSequentialInfo').hide();
                $('#lbSequentialWorkPositionInfo').hide();
                $(""#lbSequentialConfigurationItemsApprovingItems"").hide();
                $(""tr.sequentialWorkPositionsInConfigurationItemAndWorkPositions"").hide();
            }
        });

        $('#aRemoveUsersOrder').click(function () {
            $(""#listboxUsers"").empty().trigger('change');
        });

        $('#aRemoveWorkPositionsOrder').cli" +
@"ck(function () {
            $(""#listboxWorkPositions"").val(null).trigger(""change"");
        });

        $('#aRemoveConfigurationItemsApprovingItems').click(function () {
            $(""#listboxConfigurationItemsApprovingItems"").val(null).trigger(""change"");
        });

        $(""#listboxUsers"").on(""select2:select"", function (evt) {
            var $element = $('#listboxUsers option[value=""'+evt.params.data.id+'""]');

            $element.detach();
            $(this).append($element);
            $(this).trigger(""change"");
        });

        $(""#listboxWorkPositions"").on(""select2:select"", function (evt) {
            var element = evt.params.data.element;
            var $element = $(element);

            $element.detach();
            $(this).append($element);
            $(this).trigger(""change"");
        });

        $(""#listboxConfigurationItemsApprovingItems"").on(""select2:select"", function (evt) {
            var element = evt.params.data.element;
            var $element = $(element);

            $element.detach();
            $(this).append($element);
            $(this).trigger(""change"");
     " +
@"   });

        if (workPositionsIds != undefined) {
            $(""#listboxWorkPositions"").val(null).trigger(""change"");
            $.each(workPositionsIds, function (index, value) {
                var $element = $(""#listboxWorkPositions option[value='"" + value + ""']"");
                $element.detach();
                $(""#listboxWorkPositions"").append($element);
            });
            $(""#listboxWorkPositions"").val(workPositionsIds).trigger(""change"");
        }

        if (selectedConfigurationItemsApprovingItems != undefined) {
            $(""#listboxConfigurationItemsApprovingItems"").val(null).trigger(""change"");
            $.each(selectedConfigurationItemsApprovingItems, function (index, value) {
                var $element = $(""#listboxConfigurationItemsApprovingItems option[value='"" + value + ""']"");
                $element.detach();
                $(""#listboxConfigurationItemsApprovingItems"").append($element);
            });
            $(""#listboxConfigurationItemsApprovingItems"").val(selectedConfigur" +
@"ationItemsApprovingItems).trigger(""change"");
        }

        var approvalInitiator = $('input[name=""ApprovalInitiator""]:radio:checked');
        approvalInitiator.trigger(""change"");
    });

    function changeEventChange()
    {
        if($(""input[name='Changes']"").is("":checked"") || $(""#ApprovalInitiatorCustomerFormFieldItem"").is("":checked"") || $(""#ApprovalInitiatorInventoryConfigurationItem"").is("":checked"")) {
            $(""input[name='PreparationDone']"").prop(""disabled"",false);
            $(""input[name='Testing']"").prop(""disabled"",false);
        }
        else {
            $(""input[name='PreparationDone']"").prop(""checked"",false);
            $(""input[name='PreparationDone']"").prop(""disabled"",true);
            $(""input[name='Testing']"").prop(""checked"",false);
            $(""input[name='Testing']"").prop(""disabled"",true);
        }
    }

</script>");

        }
    }
}
#pragma warning restore 1591
