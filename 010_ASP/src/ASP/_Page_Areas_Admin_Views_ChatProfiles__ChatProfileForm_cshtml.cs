/*
 * Renders the admin editor for a chat profile from a ChatProfileModel. It covers a switch for the
 * pre-chat form with its missed-chat email recipients, a designer for that form's fields, a switch
 * for the offline form with email and ticket options, hidden field templates, an edit dialog and
 * the script that drives them. Execute writes all markup and script in one top-to-bottom pass, and
 * uses model flags only to set starting visibility, classes and selected values. After that the
 * page state lives in the DOM: each field row keeps hidden required, displayed, type and
 * localization inputs. The script functions show, saveField and getCustomFormFieldData read and
 * rewrite those inputs through the shared global actualEditElement.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Linq;
    using Requestor.Domain.Model.Entities;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using Requestor.Application.Core.Localization;
    using RequestorWebMVC.Areas.Admin.Models;
    using RequestorWebMVC.Models.Extensions;
    using GlobalResources;
    using ModelResources;
    
    
    /// <summary>
    /// Page typed on ChatProfileModel, so Model and the expression-based Html helpers below are
    /// bound to that model. Every value the markup needs is read from it during a single Execute
    /// call.
    /// </summary>
    public class _Page_Areas_Admin_Views_ChatProfiles__ChatProfileForm_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.ChatProfileModel> {
        
        public _Page_Areas_Admin_Views_ChatProfiles__ChatProfileForm_cshtml() {
        }
        
        /// <summary>
        /// Casts the running HttpApplication to global_asax; the cast throws InvalidCastException
        /// if the application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Emits the page in document order. WriteLiteral copies fixed markup unchanged, while
        /// Write HTML-encodes plain strings and passes helper results, which are already HTML,
        /// through as they are. Moving a call therefore moves its markup. The script text near the
        /// end relies on element ids and classes written earlier, so renaming one side alone breaks
        /// the page's behaviour.
        /// </summary>
        public override void Execute() {
WriteLiteral("<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 7 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
// Label text comes from the display-name metadata of EnableForm; the col-md-2 class lines it up
// with the col-md-10 block that holds the radios.
Write(Html.LabelFor(m => m.EnableForm, new { @class = "col-md-2 control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"radio\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"radio-inline\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 10 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
            // Renders a radio whose value is true, checked when Model.EnableForm is true. Both
            // radios bind the same property and would otherwise share the id the helper derives
            // from its name, so each gets its own id here (EnableForm and DisableForm).
            Write(Html.RadioButtonFor(m => m.EnableForm, true, new { id = "EnableForm" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 10 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                                        // The resource text sits inside the same label as
                                                                                        // the radio, so clicking the word also picks the
                                                                                        // radio.
                                                                                        Write(Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n            <label");

WriteLiteral(" class=\"radio-inline\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 12 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
            Write(Html.RadioButtonFor(m => m.EnableForm, false, new { id = "DisableForm" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 12 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                                         Write(Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("            ");

            
            #line 15 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
       Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.TheFormWillBeShownBeforeChatWillStart);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

// This panel holds the missed-chat email settings; the script's EmailShow change handler shows or
// hides it by this id.
WriteLiteral(" id=\"MissedChatUserProviderKeysAndEmailsPanel\"");

// Starting visibility needs both flags. With EnableForm true and EmailShow false the expression
// yields none, so the element starts with display: none. The display: part is written as literal
// text; the computed part is encoded. On the client only the EmailShow handler changes it later,
// and that handler does not look at EnableForm.
WriteAttribute("style", Tuple.Create(" style=\"", 944), Tuple.Create("\"", 1018)
, Tuple.Create(Tuple.Create("", 952), Tuple.Create("display:", 952), true)
, Tuple.Create(Tuple.Create(" ", 960), Tuple.Create<System.Object, System.Int32>((Model.EnableForm && Model.EmailShow ? "block" : "none")
, 961), false)
);

WriteLiteral(">\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 18 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
           // CheckBoxFor writes the checkbox plus a hidden false input with the same name, so an
           // unchecked box still posts a value. The fixed id is what the script uses to enable or
           // disable the recipient select below.
           Write(Html.CheckBoxFor(m => m.MissedChatEnableSendEmail, new { id = "chbMissedChatEnableSendEmail" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <label");

WriteLiteral(" class=\"control-label\"");

WriteLiteral(" for=\"chbMissedChatEnableSendEmail\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 20 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
               Write(ModelResources.ChatProfileModels.MissedChatEnableSendEmail);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"margin-left-big\"");

WriteLiteral(">\r\n                <select");

WriteLiteral(" class=\"select2-user\"");

WriteLiteral(" multiple=\"multiple\"");

// This select has an id but no name attribute, so a plain form post would not carry it. The
// select2-user class makes the startup script turn it into a tagging box that searches users over
// AJAX and also accepts typed email addresses.
WriteLiteral(" id=\"MissedChatUserProviderKeysAndEmails\"");

WriteLiteral(">\r\n");

            
            #line 23 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                    
            
            #line default
            #line hidden
            
            #line 23 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                     // Each current recipient becomes an option with Value as its value and Text
                     // as its label. None is marked selected here; the startup script selects all
                     // listed options afterwards. MissedChatEmails must not be null, because
                     // foreach over null throws. CustomFormFields below, by contrast, is checked
                     // first.
                     foreach (var item in Model.MissedChatEmails)
                    {
            
            #line default
            #line hidden
WriteLiteral("                        <option");

WriteAttribute("value", Tuple.Create(" value=\"", 1633), Tuple.Create("\"", 1649)
            , Tuple.Create(Tuple.Create("", 1641), Tuple.Create<System.Object, System.Int32>(item.Value, 1641), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 25 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                       Write(item.Text);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </option>\r\n");

            
            #line 27 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                    }
            
            #line default
            #line hidden
WriteLiteral("                </select>\r\n                <div");

// Validation message for an empty recipient list; it starts hidden through the hidden class and
// its text is encoded on write.
WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 29 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
               Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.InsertAtLeastOneEmail);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                    ");

            
            #line 31 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
               Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.MissedChatEmailDescription);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n" +
"</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(" id=\"chatProfileForm\"");

// The designer group's visibility follows EnableForm alone. For example, EnableForm false gives
// display: none and hides the whole designer, including its nested form element.
WriteAttribute("style", Tuple.Create(" style=\"", 2302), Tuple.Create("\"", 2357)
, Tuple.Create(Tuple.Create("", 2310), Tuple.Create("display:", 2310), true)
, Tuple.Create(Tuple.Create(" ", 2318), Tuple.Create<System.Object, System.Int32>((Model.EnableForm ? "block" : "none")
, 2319), false)
);

WriteLiteral(">\r\n    <form");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"col-md-6\"");

WriteLiteral(">\r\n            <div");

// The left box lists the chat form's fields: three fixed system rows (name, email, phone),
// followed by the sortable list of custom rows.
WriteLiteral(" class=\"user-fields-left-box\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"title\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 42 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
               Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.DesignChatForm);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"content\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"form-group user-field\"");

WriteLiteral(">\r\n                        <input");

// Hidden state of the Name row. The required and displayed classes are how show and saveField find
// these inputs. bool.ToString writes True or False with a capital letter, which is why show
// lowercases the value before comparing it with true. saveField later writes lowercase true or
// false.
WriteLiteral(" id=\"NameRequired\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"required\"");

WriteAttribute("value", Tuple.Create(" value=\"", 2810), Tuple.Create("\"", 2848)
, Tuple.Create(Tuple.Create("", 2818), Tuple.Create<System.Object, System.Int32>(Model.NameRequired.ToString()
, 2818), false)
);

WriteLiteral(" />\r\n                        <input");

WriteLiteral(" id=\"NameShow\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"displayed\"");

WriteAttribute("value", Tuple.Create(" value=\"", 2930), Tuple.Create("\"", 2964)
, Tuple.Create(Tuple.Create("", 2938), Tuple.Create<System.Object, System.Int32>(Model.NameShow.ToString()
, 2938), false)
);

WriteLiteral(" />\r\n                        <label");

WriteLiteral(" class=\"control-label col-md-4\"");

WriteLiteral(">");

            
            #line 46 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                  // The label text is a localized resource; the
                                                                  // disabled text box beside it only previews the
                                                                  // field and takes no input.
                                                                  Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.Name);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                        <div");

WriteLiteral(" class=\"col-md-6\"");

WriteLiteral(">\r\n                            <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" disabled=\"disabled\"");

// Adds the required class when NameRequired is true; for false only form-control applies.
// saveField adds or removes the same class on this row's visible inputs when the dialog is saved.
WriteAttribute("class", Tuple.Create(" class=\"", 3221), Tuple.Create("\"", 3281)
, Tuple.Create(Tuple.Create("", 3229), Tuple.Create("form-control", 3229), true)
, Tuple.Create(Tuple.Create(" ", 3241), Tuple.Create<System.Object, System.Int32>((Model.NameRequired ? "required" : "")
, 3242), false)
);

WriteLiteral(" style=\"width:100%\"");

WriteLiteral(" />\r\n                            <span");

WriteLiteral(" class=\"form-control-feedback\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(">\r\n                                <i");

WriteLiteral(" class=\"fa fa-fw fa-eye-slash\"");

// The crossed-eye icon is visible only while the field is not shown; for example, NameShow false
// gives display: inline. saveField hides or shows it to match the dialog's Show checkbox.
WriteAttribute("style", Tuple.Create(" style=\"", 3455), Tuple.Create("\"", 3510)
, Tuple.Create(Tuple.Create("", 3463), Tuple.Create("display:", 3463), true)
, Tuple.Create(Tuple.Create(" ", 3471), Tuple.Create<System.Object, System.Int32>((!Model.NameShow ? "inline" : "none")
, 3472), false)
);

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                                <i");

// The lock icon and the lack of a trash icon set system rows apart from custom rows, which can be
// deleted. System rows also carry no type input, which is how show and saveField tell the two
// kinds apart.
WriteLiteral(" class=\"fa fa-fw fa-lock\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                            </span>\r\n                        </div>\r\n               " +
"         <div");

WriteLiteral(" class=\"col-md-2 icons\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-cog\"");

// Opens the edit dialog for the enclosing div.user-field. show stores that row in
// actualEditElement and copies its required state into the dialog. For system rows it also copies
// the displayed state, and then it opens the dialog.
WriteLiteral(" onclick=\"show(this);\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                        </div>\r\n                    </div>\r\n               " +
"     <div");

WriteLiteral(" class=\"form-group user-field\"");

WriteLiteral(">\r\n                        <input");

// The Email row follows the Name row's pattern. Its EmailShow input also has a change handler that
// shows or hides the missed-chat email panel. That handler compares the value with lowercase true;
// it only fires when saveField triggers change after writing a lowercase value, so the
// server-written True never reaches that comparison.
WriteLiteral(" id=\"EmailRequired\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"required\"");

WriteAttribute("value", Tuple.Create(" value=\"", 4038), Tuple.Create("\"", 4077)
, Tuple.Create(Tuple.Create("", 4046), Tuple.Create<System.Object, System.Int32>(Model.EmailRequired.ToString()
, 4046), false)
);

WriteLiteral(" />\r\n                        <input");

WriteLiteral(" id=\"EmailShow\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"displayed\"");

WriteAttribute("value", Tuple.Create(" value=\"", 4160), Tuple.Create("\"", 4195)
, Tuple.Create(Tuple.Create("", 4168), Tuple.Create<System.Object, System.Int32>(Model.EmailShow.ToString()
, 4168), false)
);

WriteLiteral(" />\r\n                        <label");

WriteLiteral(" class=\"control-label col-md-4\"");

WriteLiteral(">");

            
            #line 61 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                  Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.Email);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                        <div");

WriteLiteral(" class=\"col-md-6\"");

WriteLiteral(">\r\n                            <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" disabled=\"disabled\"");

WriteAttribute("class", Tuple.Create(" class=\"", 4453), Tuple.Create("\"", 4514)
, Tuple.Create(Tuple.Create("", 4461), Tuple.Create("form-control", 4461), true)
, Tuple.Create(Tuple.Create(" ", 4473), Tuple.Create<System.Object, System.Int32>((Model.EmailRequired ? "required" : "")
, 4474), false)
);

WriteLiteral(" style=\"width:100%\"");

WriteLiteral(" />\r\n                            <span");

WriteLiteral(" class=\"form-control-feedback\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(">\r\n                                <i");

WriteLiteral(" class=\"fa fa-fw fa-eye-slash\"");

WriteAttribute("style", Tuple.Create(" style=\"", 4688), Tuple.Create("\"", 4744)
, Tuple.Create(Tuple.Create("", 4696), Tuple.Create("display:", 4696), true)
, Tuple.Create(Tuple.Create(" ", 4704), Tuple.Create<System.Object, System.Int32>((!Model.EmailShow ? "inline" : "none")
, 4705), false)
);

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                                <i");

WriteLiteral(" class=\"fa fa-fw fa-lock\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                            </span>\r\n                        </div>\r\n               " +
"         <div");

WriteLiteral(" class=\"col-md-2 icons\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-cog\"");

WriteLiteral(" onclick=\"show(this);\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                        </div>\r\n                    </div>\r\n               " +
"     <div");

WriteLiteral(" class=\"form-group user-field\"");

WriteLiteral(">\r\n                        <input");

// The Telephone row repeats the same hidden inputs, classes and icons. Apart from EmailShow, the
// script finds row inputs by class, not by these ids.
WriteLiteral(" id=\"TelephoneRequired\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"required\"");

WriteAttribute("value", Tuple.Create(" value=\"", 5276), Tuple.Create("\"", 5319)
, Tuple.Create(Tuple.Create("", 5284), Tuple.Create<System.Object, System.Int32>(Model.TelephoneRequired.ToString()
, 5284), false)
);

WriteLiteral(" />\r\n                        <input");

WriteLiteral(" id=\"TelephoneShow\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"displayed\"");

WriteAttribute("value", Tuple.Create(" value=\"", 5406), Tuple.Create("\"", 5445)
, Tuple.Create(Tuple.Create("", 5414), Tuple.Create<System.Object, System.Int32>(Model.TelephoneShow.ToString()
, 5414), false)
);

WriteLiteral(" />\r\n                        <label");

WriteLiteral(" class=\"control-label col-md-4\"");

WriteLiteral(">");

            
            #line 76 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                  Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.Phone);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                        <div");

WriteLiteral(" class=\"col-md-6\"");

WriteLiteral(">\r\n                            <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" disabled=\"disabled\"");

WriteAttribute("class", Tuple.Create(" class=\"", 5703), Tuple.Create("\"", 5767)
, Tuple.Create(Tuple.Create("", 5711), Tuple.Create("form-control", 5711), true)
, Tuple.Create(Tuple.Create(" ", 5723), Tuple.Create<System.Object, System.Int32>((Model.TelephoneRequired ? "required" : "")
, 5724), false)
);

WriteLiteral(" style=\"width:100%\"");

WriteLiteral(" />\r\n                            <span");

WriteLiteral(" class=\"form-control-feedback\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(">\r\n                                <i");

WriteLiteral(" class=\"fa fa-fw fa-eye-slash\"");

WriteAttribute("style", Tuple.Create(" style=\"", 5941), Tuple.Create("\"", 6001)
, Tuple.Create(Tuple.Create("", 5949), Tuple.Create("display:", 5949), true)
, Tuple.Create(Tuple.Create(" ", 5957), Tuple.Create<System.Object, System.Int32>((!Model.TelephoneShow ? "inline" : "none")
, 5958), false)
);

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                                <i");

WriteLiteral(" class=\"fa fa-fw fa-lock\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                            </span>\r\n                        </div>\r\n               " +
"         <div");

WriteLiteral(" class=\"col-md-2 icons\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-cog\"");

WriteLiteral(" onclick=\"show(this);\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                        </div>\r\n                    </div>\r\n\r\n          " +
"          <div");

// Holds the custom rows and is the drop target for palette items; min-height keeps an empty list
// tall enough to drop onto. getCustomFormFieldData walks its div.user-field children in order and
// builds one object per row. Each object has Index (position from 0), Required and Type as the
// hidden inputs' strings, and {LangTag, Title, HelpText null} for every localization input. A row
// dragged from position 2 to the top therefore gets Index 0.
WriteLiteral(" id=\"sortable\"");

WriteLiteral(" style=\"min-height: 20px;\"");

WriteLiteral(">\r\n");

            
            #line 94 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                         // A null or empty CustomFormFields renders no rows, leaving only the
                         // empty drop target.
                         if (Model.CustomFormFields != null && Model.CustomFormFields.Any())
                        {

                        
            
            #line default
            #line hidden
            
            #line 96 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                         foreach (var item in Model.CustomFormFields)
                        {

            
            #line default
            #line hidden
// Each custom field gets a row shaped like the system rows, but with a type input, a drag handle
// and a delete icon, which is what the script relies on to treat it as custom.
WriteLiteral("                                <div");

WriteLiteral(" class=\"form-group user-field\"");

WriteLiteral(">\r\n");

            
            #line 98 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                
            
            #line default
            #line hidden
            
            #line 98 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                           // langTag starts as the current culture's two-letter code, for example
                           // en for an English culture. It is then replaced through the out
                           // parameter of SingleOrDefaultLang, so the row label shows the tag the
                           // helper returned, not necessarily the culture's.
                           var langTag = Languages.GetCurrentCultureInfo().TwoLetterISOLanguageName;
                                // Without a localization list, or when the helper returns none,
                                // customFormFieldLocalization stays null. In that case no
                                // localization inputs are written and the label text stays empty.
                                var customFormFieldLocalization = item.CustomFormFieldLocalizations != null ? item.CustomFormFieldLocalizations.SingleOrDefaultLang(langTag, out langTag) : null;
                                if (customFormFieldLocalization != null)
                                {
                                    // When one localization matches, every localization of the
                                    // field is written as one hidden input per language, not only
                                    // the matched one, and getCustomFormFieldData sends them all
                                    // back. When none matches, the row gets no localization inputs
                                    // at all. Its entry in the collected data then has an empty
                                    // CustomFormFieldLocalizations list, even if the stored list
                                    // had entries.
                                    foreach (var customFormFieldLocalizationItem in item.CustomFormFieldLocalizations)
                                    {

            
            #line default
            #line hidden
WriteLiteral("                                                <input");

WriteLiteral(" type='hidden'");

WriteLiteral(" class=\"localization\"");

// Title goes into an encoded value attribute and LangTag into data-langtag. show and saveField use
// that attribute to find the input for the language chosen in the dialog.
WriteAttribute("value", Tuple.Create(" value=\"", 7476), Tuple.Create("\"", 7494)
            , Tuple.Create(Tuple.Create("", 7484), Tuple.Create<System.Object, System.Int32>(customFormFieldLocalizationItem.Title
            , 7484), false)
);

WriteLiteral(" data-langtag=\"");

            
            #line 104 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                                                                                       Write(customFormFieldLocalizationItem.LangTag);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" />\r\n");

            
            #line 105 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                    }
                                }
            
            #line default
            #line hidden
WriteLiteral("\r\n                                    <input");

WriteLiteral(" type=\"hidden\"");

// Required is written as True or False. An untouched row sends that capitalised string back
// through getCustomFormFieldData, while a row saved in the dialog sends true or false.
WriteLiteral(" class=\"required\"");

WriteAttribute("value", Tuple.Create(" value=\"", 7730), Tuple.Create("\"", 7760)
            , Tuple.Create(Tuple.Create("", 7738), Tuple.Create<System.Object, System.Int32>(item.Required.ToString()
            , 7738), false)
);

WriteLiteral(" />\r\n                                    <input");

WriteLiteral(" type='hidden'");

WriteLiteral(" class=\"type\"");

// Type is written as its number, e.g. 1 or 2. The presence of this input marks the row as custom
// for show and saveField, and saveField parses it with parseInt to pick which label to update.
WriteAttribute("value", Tuple.Create(" value=\"", 7835), Tuple.Create("\"", 7870)
            , Tuple.Create(Tuple.Create("", 7843), Tuple.Create<System.Object, System.Int32>(item.Type.ToString()
            , 7843), false)
);

WriteLiteral(" />\r\n\r\n");

            
            #line 111 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                
            
            #line default
            #line hidden
            
            #line 111 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                 // Type 1 renders a disabled text box and type 2 a disabled
                                 // checkbox with the title beside it. Any other value renders
                                 // neither, leaving only the hidden inputs and the icons.
                                 if (item.Type == 1)
                                {

            
            #line default
            #line hidden
WriteLiteral("                                        <label");

WriteLiteral(" class=\"control-label col-md-4\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-arrows left handle\"");

WriteLiteral("></i>");

            
            #line 113 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                                                         // The label text is the title plus the tag in
                                                                                                         // brackets; a title Company with tag en gives
                                                                                                         // Company (en), the same format saveField writes.
                                                                                                         // The arrows icon carries the handle class, the only
                                                                                                         // grip the sortable list accepts for moving rows.
                                                                                                         Write(customFormFieldLocalization != null ? (customFormFieldLocalization.Title + " (" + langTag + ")") : string.Empty);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n");

WriteLiteral("                                        <div");

WriteLiteral(" class=\"col-md-6\"");

WriteLiteral(">\r\n                                            <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" disabled=\"disabled\"");

// Required custom rows get the required class on their preview text box, as system rows do.
WriteAttribute("class", Tuple.Create(" class=\"", 8411), Tuple.Create("\"", 8463)
            , Tuple.Create(Tuple.Create("", 8419), Tuple.Create("form-control", 8419), true)
            , Tuple.Create(Tuple.Create(" ", 8431), Tuple.Create<System.Object, System.Int32>((item.Required ? "required" : "")
            , 8432), false)
);

WriteLiteral(" style=\"width:100%\"");

WriteLiteral(" />\r\n                                            <span");

WriteLiteral(" class=\"form-control-feedback\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></span>\r\n                                        </div>\r\n");

            
            #line 118 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                }
                                else if (item.Type == 2)
                                {
            
            #line default
            #line hidden
WriteLiteral("                                        <label");

WriteLiteral(" class=\"control-label col-md-4\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-arrows left handle\"");

WriteLiteral("></i></label>\r\n");

WriteLiteral("                                        <div");

WriteLiteral(" class=\"col-md-6\"");

WriteLiteral(">\r\n                                            <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\r\n                                                <label>\r\n                                                    <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" disabled=\"disabled\"");

WriteAttribute("class", Tuple.Create(" class=\"", 9279), Tuple.Create("\"", 9318)
            , Tuple.Create(Tuple.Create("", 9287), Tuple.Create<System.Object, System.Int32>((item.Required ? "required" : "")
            , 9287), false)
);

WriteLiteral(" />\r\n                                                    <span>");

            
            #line 137 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                     // Same title format as the text row, placed in the
                                                     // span right after the checkbox, which is the
                                                     // element saveField rewrites for type 2 rows.
                                                     Write(customFormFieldLocalization != null ? (customFormFieldLocalization.Title+ " (" + langTag +")"): string.Empty);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                                                </label>\r\n                                            </div>\r\n                                        </div>\r\n");

            
            #line 141 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    <div");

WriteLiteral(" class=\"col-md-2 icons\"");

WriteLiteral(">\r\n                                        <i");

WriteLiteral(" class=\"fa fa-cog\"");

WriteLiteral(" onclick=\"show(this);\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                                        <i");

WriteLiteral(" class=\"fa fa-trash\"");

// deleteItem first hides the icon's tooltip, then removes the whole div.user-field; the row then
// simply drops out of what getCustomFormFieldData collects.
WriteLiteral(" onclick=\"deleteItem(this);\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                                    </div>\r\n                               " +
" </div>\r\n");

            
            #line 150 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                        }

            
            #line default
            #line hidden
            
            #line 151 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                         }
            
            #line default
            #line hidden
WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n      " +
"  </div>\r\n        <div");

WriteLiteral(" class=\"col-md-6\"");

WriteLiteral(">\r\n            <div");

// The right box is the palette. Its two draggable items are cloned while dragged and, once dropped
// into the sortable list, swapped for a copy of the matching hidden template.
WriteLiteral(" class=\"user-fields-right-box\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"title\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 157 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
               Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.DragAndDrop);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"content\"");

WriteLiteral(">\r\n                    <div");

// text-drag marks the palette item that the draggable stop handler replaces with the templateText
// markup.
WriteLiteral(" class=\"draggable text-drag\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"fa fa-fw fa-font\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 161 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                   Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.Text);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div");

// checkbox-drag is swapped for the templateCheckbox markup in the same way.
WriteLiteral(" class=\"draggable checkbox-drag\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"fa fa-fw fa-check-square-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 164 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                   Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.Checkbox);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n    " +
"        <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

            
            #line 168 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
           Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.DragAndDropDescription);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 174 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
   // Offline form switch; the label again comes from display-name metadata.
   Write(Html.LabelFor(m => m.EnableOffLineForm, new { @class = "col-md-2 control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\r\n                <label");

WriteLiteral(" class=\"radio-inline\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 178 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
               // Checked when EnableOffLineForm is true. This first radio gets an explicit id; the
               // second keeps the id the helper derives from the property name.
               Write(Html.RadioButtonFor(m => m.EnableOffLineForm, true, new { id = "ChatProfileOffLineEnabled" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 178 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                                                               Write(Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n                <label");

WriteLiteral(" class=\"radio-inline\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 180 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
               Write(Html.RadioButtonFor(m => m.EnableOffLineForm, false));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 180 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                          Write(Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

            
            #line 183 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
           Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.OffLineFormDescription);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n            <div");

WriteLiteral(" id=\"chatProfileOfflineForm\"");

// The offline options start visible only when EnableOffLineForm is true.
WriteAttribute("style", Tuple.Create(" style=\"", 12180), Tuple.Create("\"", 12242)
, Tuple.Create(Tuple.Create("", 12188), Tuple.Create("display:", 12188), true)
, Tuple.Create(Tuple.Create(" ", 12196), Tuple.Create<System.Object, System.Int32>((Model.EnableOffLineForm ? "block" : "none")
, 12197), false)
);

WriteLiteral(">\r\n                <div>\r\n");

WriteLiteral("                    ");

            
            #line 186 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
               // Its id ties it to the script, which disables the UserProviderKeysAndEmails select
               // while this box is unchecked, both on change and once at startup.
               Write(Html.CheckBoxFor(m => m.EnableSendEmail, new { id = "chbEnableSendEmail" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <label");

WriteLiteral(" class=\"control-label\"");

WriteLiteral(" for=\"chbEnableSendEmail\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 188 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                   Write(ModelResources.ChatProfileModels.EnableSendEmail);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </label>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"margin-left-big\"");

WriteLiteral(">\r\n                    <select");

WriteLiteral(" class=\"select2-user\"");

WriteLiteral(" multiple=\"multiple\"");

// Offline-form recipients. This select uses the same select2-user setup as the missed-chat select
// and likewise has no name attribute.
WriteLiteral(" id=\"UserProviderKeysAndEmails\"");

WriteLiteral(">\r\n");

            
            #line 191 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                        
            
            #line default
            #line hidden
            
            #line 191 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                         // Same option pattern as the missed-chat list; OfflineFormEmails must be
                         // non-null for the loop to run.
                         foreach (var item in Model.OfflineFormEmails)
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <option");

WriteAttribute("value", Tuple.Create(" value=\"", 12852), Tuple.Create("\"", 12868)
            , Tuple.Create(Tuple.Create("", 12860), Tuple.Create<System.Object, System.Int32>(item.Value, 12860), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                                ");

            
            #line 193 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                           Write(item.Text);

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </option>\r\n");

            
            #line 195 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                        }
            
            #line default
            #line hidden
WriteLiteral("                    </select>\r\n                    <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 197 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                   Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.InsertAtLeastOneEmail);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 199 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                   Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.FormEmailDescription);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                </div>\r\n\r\n                <div>" +
"\r\n");

WriteLiteral("                    ");

            
            #line 204 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
               // Checking or unchecking this box enables or disables the service, ticket type and
               // mailbox dropdowns together, on change and at startup.
               Write(Html.CheckBoxFor(m => m.EnableCreateTicket, new { id = "chbEnableCreateTicket" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <label");

WriteLiteral(" class=\"control-label\"");

WriteLiteral(" for=\"chbEnableCreateTicket\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 206 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                   Write(ModelResources.ChatProfileModels.EnableCreateTicket);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </label>\r\n                </div>\r\n                <table");

// Ticket options sit in an indented table with service, ticket type and mailbox rows; the service
// and mailbox rows each carry their own hidden validation message.
WriteLiteral(" class=\"body-form margin-left-big\"");

WriteLiteral(">\r\n                    <tr>\r\n                        <th>");

            
            #line 210 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                       // DisplayNameFor gives only the metadata display name for the header cell,
                       // without a label element.
                       Write(Html.DisplayNameFor(m => m.ServiceTreeId));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                        <td>\r\n");

WriteLiteral("                            ");

            
            #line 212 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                       // Service picker built by the DropDownServiceTreeFor extension from
                       // Model.ServiceTree. The script clears it when ServiceTreeId is null and
                       // then turns it into a select2 box with a clearable placeholder.
                       Write(Html.DropDownServiceTreeFor(m => m.ServiceTreeId, Model.ServiceTree, new { id = "ddlServices" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                                ");

            
            #line 214 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                           Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.SelectService);

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </td>\r\n       " +
"             </tr>\r\n                    <tr>\r\n                        <th>");

            
            #line 219 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                       Write(Html.DisplayNameFor(m => m.TicketTypeValue));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                        <td>\r\n");

WriteLiteral("                            ");

            
            #line 221 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                       // SelectList reads each TicketTypesDDL entry's Key as the option value and
                       // Value as the text; the selected option follows TicketTypeValue.
                       Write(Html.DropDownListFor(m => m.TicketTypeValue, new SelectList(Model.TicketTypesDDL, "Key", "Value"), new { id = "ddlTicketTypes", @class = "select2-100 form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </td>\r\n                    </tr>\r\n                    <t" +
"r>\r\n                        <th>\r\n");

WriteLiteral("                            ");

            
            #line 225 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                       Write(Html.DisplayNameFor(m => m.MailboxId));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </th>\r\n                        <td>\r\n");

WriteLiteral("                            ");

            
            #line 227 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                       // Mailboxes is passed as the option list. When none of its options is
                       // marked selected, the startup script first inserts an empty selected
                       // option, so the select2 placeholder shows instead of the first mailbox.
                       Write(Html.DropDownListFor(m => m.MailboxId, Model.Mailboxes, new {@class = "select2-100 form-control", id = "ddlMailboxes"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                                ");

            
            #line 229 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                           Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.InsertMailbox);

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </td>\r\n       " +
"             </tr>\r\n                    <tr>\r\n                        <th></th>\r\n" +
"                        <td");

WriteLiteral(" style=\"padding-top: 0;\"");

WriteLiteral(">\r\n                            <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(" style=\"margin-top: 0;\"");

WriteLiteral(">\r\n                                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                                ");

            
            #line 234 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                           // The hint under the mailbox row reuses a resource from the service
                           // mailbox models.
                           Write(ModelResources.Administration.ServiceMailboxModels.EmailAddressFrom);

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </td>\r\n       " +
"             </tr>\r\n                </table>\r\n            </div>\r\n            <" +
"div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 239 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
           // Message for the case where no offline action is chosen; starts hidden.
           Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.SelectAtLeastOneOfflineFormAction);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"col-md-offset-2 col-md-10\"");

WriteLiteral(">\r\n            <input");

WriteLiteral(" type=\"button\"");

// A plain button, not a submit, so pressing it only runs the Save function; the label is the
// encoded Global.Save text.
WriteAttribute("value", Tuple.Create(" value=\"", 16203), Tuple.Create("\"", 16239)
, Tuple.Create(Tuple.Create("", 16211), Tuple.Create<System.Object, System.Int32>(Global.Save
, 16211), false)
);

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" onclick=\"Save();\"");

WriteLiteral(" />\r\n        </div>\r\n    </div>\r\n\r\n    <div");

// Hidden templates for new custom rows. The draggable stop handler copies the inner HTML of
// templateText or templateCheckbox into the sortable list. Their markup must therefore keep the
// classes that show, saveField and getCustomFormFieldData look for.
WriteLiteral(" id=\"templates\"");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" id=\"templateText\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"form-group user-field\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\"localization\"");

// A new row starts with one localization: the FieldTitle resource tagged with the current
// culture's two-letter code.
WriteAttribute("value", Tuple.Create(" value=\"", 16504), Tuple.Create("\"", 16583)
, Tuple.Create(Tuple.Create("", 16512), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.ChatProfiles._ChatProfileForm.FieldTitle
, 16512), false)
);

WriteLiteral(" data-langtag=\"");

            
            #line 251 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                                                                                                Write(Languages.GetCurrentCultureInfo().TwoLetterISOLanguageName);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" />\r\n                <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"required\"");

// Lowercase false, the same form saveField writes, so show reads it correctly without any
// server-side casing.
WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n                <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\"type\"");

// Type 1 is the value the server-side row loop treats as a text field.
WriteLiteral(" value=\"1\"");

WriteLiteral(" />\r\n                <label");

WriteLiteral(" class=\"control-label col-md-4\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-arrows left handle\"");

WriteLiteral("></i>");

            
            #line 254 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                                                         // The template label shows the plain FieldTitle
                                                                                                         // without a tag; saveField rewrites it as title plus
                                                                                                         // tag once the field is edited.
                                                                                                         Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.FieldTitle);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                <div");

WriteLiteral(" class=\"col-md-6\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" disabled=\"disabled\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" style=\"width:100%\"");

WriteLiteral(" />\r\n                    <span");

WriteLiteral(" class=\"form-control-feedback\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(">  </span>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-2 icons\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-cog\"");

WriteLiteral(" onclick=\"show(this);\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                    <i");

WriteLiteral(" class=\"fa fa-trash\"");

WriteLiteral(" onclick=\"deleteItem(this);\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <d" +
"iv");

// Checkbox template: same as the text template, but with type 2 and the title in the span after
// the checkbox.
WriteLiteral(" id=\"templateCheckbox\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"form-group user-field\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\"localization\"");

WriteAttribute("value", Tuple.Create(" value=\"", 17707), Tuple.Create("\"", 17786)
, Tuple.Create(Tuple.Create("", 17715), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.ChatProfiles._ChatProfileForm.FieldTitle
, 17715), false)
);

WriteLiteral(" data-langtag=\"");

            
            #line 270 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                                                                                           Write(Languages.GetCurrentCultureInfo().TwoLetterISOLanguageName);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" />\r\n                <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"required\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(" />\r\n                <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\"type\"");

WriteLiteral(" value=\"2\"");

WriteLiteral(" />\r\n                <label");

WriteLiteral(" class=\"control-label col-md-4\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-arrows left handle\"");

WriteLiteral("></i></label>\r\n                <div");

WriteLiteral(" class=\"col-md-6\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\r\n                        <label>\r\n                            <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" disabled=\"disabled\"");

// The template checkbox has no required class; saveField adds it when the dialog marks the field
// required.
WriteLiteral(" />\r\n                            <span> ");

            
            #line 275 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                              Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.FieldTitle);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                        </label>\r\n                    </div>\r\n          " +
"      </div>\r\n                <div");

WriteLiteral(" class=\"col-md-2 icons\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-cog\"");

WriteLiteral(" onclick=\"show(this);\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                    <i");

WriteLiteral(" class=\"fa fa-trash\"");

WriteLiteral(" onclick=\"deleteItem(this);\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>" +
"\r\n\r\n    <div");

// Edit dialog, created at startup as a modal jQuery UI dialog that stays closed until show opens
// it; its title is the encoded EditField resource.
WriteLiteral(" id=\"dialog-form\"");

WriteAttribute("title", Tuple.Create(" title=\"", 18875), Tuple.Create("\"", 18953)
, Tuple.Create(Tuple.Create("", 18883), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.ChatProfiles._ChatProfileForm.EditField
, 18883), false)
);

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 285 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
       // Language dropdown for the title being edited. When SelectedLangTag is set, Enum.Parse
       // turns it into one LanguageEnum value, passed as the only preselected entry. A string that
       // is neither a member name nor a number makes Enum.Parse throw ArgumentException. A null
       // tag passes an empty list. show and saveField read this select's value as the language
       // tag.
       Write(RequestorWebMVC.Models.Extensions.DropDownRequestorLanguagesHtmlHelper.DropDownReqeustorLanguages(this.Html, Model.SelectedLangTag != null ? new System.Collections.Generic.List<Requestor.Domain.Model.Enumerations.LanguageEnum> { (Requestor.Domain.Model.Enumerations.LanguageEnum)Enum.Parse(typeof(Requestor.Domain.Model.Enumerations.LanguageEnum), Model.SelectedLangTag) } : new System.Collections.Generic.List<Requestor.Domain.Model.Enumerations.LanguageEnum>(), false, new { id = "SelectedFieldLanguage", @class = "form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <input");

// Title box. show fills it from the row's localization input for the selected language; if the row
// has none for that language, jQuery sets it to empty. saveField reads it back. Both show and hide
// it together with the language select, depending on the row kind.
WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" />\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\r\n            <label>\r\n                <input");

WriteLiteral(" type=\"checkbox\"");

// Required checkbox, used for every row kind. show sets it from the row's required input;
// saveField writes it back and adds or removes the required class.
WriteLiteral(" class=\"dialog-form-required\"");

WriteLiteral(" /> ");

            
            #line 290 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                              Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.FieldRequire);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\r\n            <label>\r\n                <input");

WriteLiteral(" type=\"checkbox\"");

// Show checkbox, offered only for system rows; show hides its label when a custom row is edited.
WriteLiteral(" class=\"dialog-form-displayed\"");

WriteLiteral(" /> ");

            
            #line 293 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                                                Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.ShowField);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n    </div>\r\n\r\n\r\n    <script>\r\n");

// dialog holds the jQuery UI dialog and actualEditElement the row being edited, set by show or by
// a drop. Both recipient selects become select2 tag boxes, and a typed term becomes a tag only if
// isValidEmailAddress accepts it. User search pages through a POST with pageSize 10, and
// processResults reports more while PageNum*PageSize < Total. For example, page 2 with 25 users
// gives 20 < 25, so a third page is fetched. Finally every server-rendered option is selected, so
// the initial recipients show as chosen tags.
WriteLiteral("        var dialog, actualEditElement;\r\n        $(document).ready(function () {\r\n  " +
"          $(\".select2-user\").select2({\r\n                placeholder: Localiz" +
"ation_Search,\r\n                minimumInputLength: 0,\r\n                allowCle" +
"ar: false,\r\n                multiple: true,\r\n                tags: true,\r\n    " +
"            width: \'100%\',\r\n                dropdownAutoWidth: true,\r\n          " +
"      tokenSeparators: [\',\', \';\', \' \'],\r\n                createTag: function (tag" +
") { //pro vlastni tagy\r\n                    if (isValidEmailAddress(tag.term)) " +
"{ //kontrola validni email adresy\r\n                        return {\r\n           " +
"                 id: tag.term,\r\n                            text: tag.term\r\n     " +
"                   };\r\n                    }\r\n                    else return nul" +
"l;\r\n                },\r\n                ajax: {\r\n                    url: RQ_UR" +
"L + \'/Account/UsersForSelect2Ajax\',\r\n                    type: \"POST\",\r\n           " +
"         dataType: \'json\',\r\n                    delay: 250,\r\n                    da" +
"ta: function (params) {\r\n                        return {\r\n                    " +
"        pageSize: 10,\r\n                            pageNum: params.page || 1,\r\n   " +
"                         term: params.term,\r\n                            showEmail: tru" +
"e\r\n                        };\r\n                    },\r\n                    proce" +
"ssResults: function (data, params) {\r\n                        params.page = data.Pa" +
"geNum;\r\n\r\n                        return {\r\n                            results: data.Results,\r\n                            pagination: {\r\n                                more: (data.PageNum * data.PageSize) < data.Total\r\n                            }\r\n                        };\r\n                    },\r\n                    c" +
"ache: true,\r\n                },\r\n                escapeMarkup: function (markup) " +
"{ return markup; },\r\n                templateResult: formatUsersForSelect2AjaxDat" +
"a,\r\n                templateSelection: formatUsersForSelect2AjaxElement,\r\n        " +
"    });\r\n\r\n            $(\".select2-user\").val($(\"select.select2-user>option\").ma" +
"p(function () { return $(this).val(); })).trigger(\"change\");\r\n\r\n");

WriteLiteral("            ");

// On drop, the stop handler finds the clone inside #sortable, notes its index, removes it and
// inserts the template there. Index 0 prepends; index 2 inserts after the second row, making the
// new row the third. actualEditElement then points to child index+1, and an en localization with a
// fixed title is added if missing. position is function-scoped, so the last branch that ran wins.
// When the drop missed the list, position is undefined, the selector matches nothing and nothing
// changes.
WriteLiteral("$(\".draggable\").draggable({\r\n                connectToSortable: \'#sortab" +
"le\',\r\n                helper: \"clone\",\r\n                stop: function (event, ui" +
") {\r\n                    var fieldTemplate;\r\n                    if ($(\"#sortable\"" +
").find(\".draggable.text-drag\").length > 0) {\r\n                        var positio" +
"n = $(\"#sortable\").find(\".draggable.text-drag\").index();\r\n                      " +
"  $(\"#sortable\").find(\".draggable.text-drag\").detach();\r\n                       " +
" fieldTemplate = $(\"#templateText\").html();\r\n                        if (position =" +
"= 0) {\r\n                            $(\"#sortable\").prepend(fieldTemplate);\r\n        " +
"                } else {\r\n                            $(\"#sortable > div.user-field" +
":nth-child(\" + (position) + \")\").after(fieldTemplate);\r\n                        }" +
"\r\n                    }\r\n                    if ($(\"#sortable\").find(\".draggabl" +
"e.checkbox-drag\").length > 0) {\r\n                        var position = $(\"#sorta" +
"ble\").find(\".draggable.checkbox-drag\").index();\r\n                        $(\"#sorta" +
"ble\").find(\".draggable.checkbox-drag\").detach();\r\n                        fieldTem" +
"plate = $(\"#templateCheckbox\").html();\r\n                        if (position == 0) {" +
"\r\n                            $(\"#sortable\").prepend(fieldTemplate);\r\n               " +
"         } else {\r\n                            $(\"#sortable > div.user-field:nth-ch" +
"ild(\" + (position) + \")\").after(fieldTemplate);\r\n                        }\r\n       " +
"             }\r\n\r\n                    actualEditElement = $(\"#sortable > div.user-" +
"field:nth-child(\" + (position + 1) + \")\");\r\n                    if (actualEditEl" +
"ement.find(\"input[data-langtag=\'en\'].localization\").length === 0) {\r\n           " +
"             $(actualEditElement).prepend($(\"<input/>\", {\r\n                       " +
"         type: \'hidden\',\r\n                            \'class\': \'localization\',\r\n   " +
"                         \'data-langtag\': \"en\",\r\n                            value: \"Fi" +
"eld title\"\r\n                        }));\r\n                    }\r\n                  " +
"  initBsTooltip();\r\n                }\r\n            });\r\n\r\n            $(\"#sortable," +
" div.user-field\").disableSelection();\r\n            $(\"#sortable\").droppable({\r\n" +
"                accept: \"div.draggable\",\r\n                drop: function (event, " +
"ui) {\r\n                },\r\n            }).sortable({\r\n                items: \"> d" +
"iv.user-field\",\r\n                handle: \".handle\",\r\n                placeholder:" +
" \"ui-state-highlight-chat-form\"\r\n            });\r\n            ");

WriteLiteral("dialog = $(\"#dialog-form\").dialog({\r\n                autoOpen: false,\r\n   " +
"             modal: true,\r\n                width: 450,\r\n                buttons:" +
" {\r\n                    \"");

            
            #line 372 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
          // The dialog's Save button runs saveField on actualEditElement. For a custom row it
          // reads language and title, sets the label (text row) or the span after the checkbox
          // (checkbox row) to title plus tag, and updates or prepends that tag's localization
          // input. For a system row it writes the Show checkbox into the displayed input, fires
          // change and toggles the crossed-eye icon. For both kinds it stores Required, toggles
          // the required class on visible inputs and closes the dialog.
          Write(Global.Save);

            
            #line default
            #line hidden
WriteLiteral("\": saveField,\r\n                    \"");

            
            #line 373 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
          // Cancel only closes the dialog; nothing is written back, so the row keeps its previous
          // values.
          Write(Global.Cancel);

            
            #line default
            #line hidden
// Each enable checkbox disables its dependent controls while unchecked. The same rules run once at
// startup further down, so the initial disabled state matches the server-rendered boxes. The
// EmailShow handler shows the missed-chat panel only for the exact string true, which saveField
// writes. The empty selected option is added before select2 runs on the mailbox list, so with no
// saved mailbox the list starts blank with its placeholder.
WriteLiteral("\": function () {\r\n                        dialog.dialog(\"close\");\r\n            " +
"        }\r\n                },\r\n                close: close,\r\n            });" +
"\r\n\r\n            $(\"#chbEnableSendEmail\").change(function () {\r\n                $(" +
"\"#UserProviderKeysAndEmails\").prop(\"disabled\", !this.checked);\r\n            });" +
"\r\n\r\n            $(\"#chbMissedChatEnableSendEmail\").change(function () {\r\n         " +
"       $(\"#MissedChatUserProviderKeysAndEmails\").prop(\"disabled\", !this.checked);" +
"\r\n            });\r\n\r\n            $(\"#EmailShow\").change(function () {\r\n        " +
"        if (this.value === \'true\')\r\n                    $(\"#MissedChatUserProvid" +
"erKeysAndEmailsPanel\").show();\r\n                else\r\n                    $(\"#Mi" +
"ssedChatUserProviderKeysAndEmailsPanel\").hide();\r\n            });\r\n\r\n            " +
"$(\"#chbEnableCreateTicket\").change(function () {\r\n                $(\"#ddlTicketTy" +
"pes\").prop(\"disabled\", !this.checked);\r\n                $(\"#ddlServices\").prop(\"" +
"disabled\", !this.checked);\r\n                $(\"#ddlMailboxes\").prop(\"disabled\"" +
", !this.checked);\r\n            });\r\n\r\n            //INIT\r\n            if ($(\"#dd" +
"lMailboxes > option[selected]\").length === 0) {\r\n                $(\"#ddlMailbox" +
"es\").prepend(\"<option selected></option>\");\r\n            }\r\n\r\n            $(" +
"\"#ddlMailboxes\").select2({\r\n                dropdownAutoWidth: true,\r\n           " +
"     width: \'260px\',\r\n                placeholder: htmlDecode(\"");

            
            #line 402 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
                                    // The resource text is HTML-encoded inside a JavaScript
                                    // string, and htmlDecode turns the entities back into plain
                                    // characters for the placeholder.
                                    Write(LocalResources.Administration.ChatProfiles._ChatProfileForm.InsertMailbox);

            
            #line default
            #line hidden
WriteLiteral("\"),\r\n                allowClear: false\r\n            });\r\n\r\n");

            
            #line 405 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
              
            
            #line default
            #line hidden
            
            #line 405 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
               // With no saved service, a line is written that clears the service select before
               // select2 runs, so the clearable placeholder shows rather than the first service.
               if (Model.ServiceTreeId == null)
              {
            
            #line default
            #line hidden
WriteLiteral("                ");
WriteLiteral("$(\"#ddlServices\").val(\"\");\r\n");

            
            #line 407 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileForm.cshtml"
              }
            
            #line default
            #line hidden
// show fills the dialog before opening it and always sets Required from the row, comparing
// lowercased text with true. A row with exactly one type input counts as custom: it gets its title
// for the selected language and sees the language select and title box. A system row gets its
// displayed state and sees only the Show checkbox.
WriteLiteral("            $(\"#ddlServices\").select2({\r\n                width: \'100%\',\r\n       " +
"         allowClear: true,\r\n                dropdownAutoWidth: true,\r\n         " +
"       placeholder: Localization_AllServices\r\n            });\r\n\r\n            $" +
"(\"#UserProviderKeysAndEmails\").prop(\"disabled\", !$(\"#chbEnableSendEmail\").is(\':c" +
"hecked\'));\r\n            $(\"#MissedChatUserProviderKeysAndEmails\").prop(\"disable" +
"d\", !$(\"#chbMissedChatEnableSendEmail\").is(\':checked\'));\r\n            var chbE" +
"nableCreateTicketChecked = $(\"#chbEnableCreateTicket\").is(\':checked\');\r\n       " +
"     $(\"#ddlTicketTypes\").prop(\"disabled\", !chbEnableCreateTicketChecked);\r\n    " +
"        $(\"#ddlServices\").prop(\"disabled\", !chbEnableCreateTicketChecked);\r\n     " +
"       $(\"#ddlMailboxes\").prop(\"disabled\", !chbEnableCreateTicketChecked);\r\n     " +
"   });\r\n\r\n        function saveField() {\r\n            var $actualEditElementTy" +
"pe = $(actualEditElement).find(\"input[type=\'hidden\'].type\");\r\n\r\n            if" +
" ($actualEditElementType.length > 0) { // custom field\r\n                var actu" +
"alEditElementType = parseInt($actualEditElementType[0].value);\r\n                v" +
"ar langTag = $(\"#dialog-form\").find(\"select\").val();\r\n                var langVa" +
"lue = $(\"#dialog-form\").find(\"input[type=\'text\']\").val();\r\n                $(ac" +
"tualEditElement).find(\"input[type=\'hidden\'].title\").val(langValue);\r\n          " +
"      if (actualEditElementType === 1) { //textbox\r\n                    $(actua" +
"lEditElement).find(\"> label\").text(langValue + \" (\" + langTag + \")\");\r\n         " +
"       }\r\n                else if (actualEditElementType === 2) { //checkbox\r\n   " +
"                 $(actualEditElement).find(\"input[type=\'checkbox\'] + span\").text" +
"(langValue + \" (\" + langTag + \")\");\r\n                }\r\n\r\n                var" +
" $inputLangTag = $(actualEditElement).find(\"input[data-langtag=\'\" + langTag + \"\'" +
"].localization\");\r\n                if ($inputLangTag.length > 0)\r\n               " +
"     $inputLangTag.val(langValue);\r\n                else {\r\n                   " +
" $(actualEditElement).prepend($(\"<input/>\", {\r\n                        type: \'hidde" +
"n\',\r\n                        \'class\': \'localization\',\r\n                       " +
" \'data-langtag\': langTag,\r\n                        value: langValue\r\n             " +
"       }));\r\n                }\r\n            }\r\n            else { // system field\r" +
"\n                $(actualEditElement).find(\"input[type=\'hidden\'].displayed\").val(" +
"$(\"#dialog-form .dialog-form-displayed\").prop(\"checked\")).trigger(\'change\');\r\n  " +
"              var $eyeSlash = $(actualEditElement).find(\"i.fa-eye-slash\");\r\n      " +
"          if ($(\"#dialog-form .dialog-form-displayed\").prop(\"checked\"))\r\n         " +
"           $eyeSlash.hide();\r\n                else\r\n                    $eyeSlash." +
"show();\r\n            }\r\n\r\n            $(actualEditElement).find(\"input[type=\'hi" +
"dden\'].required\").val($(\"#dialog-form .dialog-form-required\").prop(\"checked\")).t" +
"rigger(\'change\');\r\n            if ($(\"#dialog-form .dialog-form-required\").prop(\"c" +
"hecked\"))\r\n                $(actualEditElement).find(\"input[type!=\'hidden\']\").ad" +
"dClass(\"required\");\r\n            else\r\n                $(actualEditElement).fin" +
"d(\"input[type!=\'hidden\']\").removeClass(\"required\");\r\n\r\n            dialog.dial" +
"og(\"close\");\r\n        }\r\n\r\n        function getCustomFormFieldData() {\r\n      " +
"      //set index for array\r\n            var dataForSend = Array();\r\n            " +
"$(\"#sortable\").find(\"div.user-field\").each(function (index) {\r\n                " +
"var customFormFieldLocalizations = [];\r\n\r\n                $(this).find(\"input" +
"[data-langtag].localization\").each(function () {\r\n                    customForm" +
"FieldLocalizations.push({\r\n                        LangTag: $(this).data(\"langtag" +
"\"),\r\n                        Title: $(this).val(),\r\n                        HelpT" +
"ext: null\r\n                    });\r\n                });\r\n\r\n                dataFor" +
"Send.push({\r\n                    Index: index,\r\n                    Required: $(th" +
"is).find(\"input[type=\'hidden\'].required\").val(),\r\n                    Type: $(thi" +
"s).find(\"input[type=\'hidden\'].type\").val(),\r\n                    CustomFormFieldLoc" +
"alizations: customFormFieldLocalizations\r\n                });\r\n            });\r" +
"\n            return dataForSend;\r\n        }\r\n\r\n        function close() {\r\n     " +
"       dialog.dialog(\"close\");\r\n        }\r\n\r\n        function show(element) {\r" +
"\n            actualEditElement = $(element).closest(\"div.user-field\");\r\n         " +
"   var actualEditElementIsCustom = $(actualEditElement).find(\"input[type=\'hidden\'" +
"].type\").length === 1;\r\n\r\n            var valueRequired = $($(actualEditElement)." +
"find(\"input[type=\'hidden\'].required\")).val();\r\n            $(\"#dialog-form .dia" +
"log-form-required\").prop(\"checked\", valueRequired.toLowerCase() === \"true\");\r\n\r\n" +
"            if (actualEditElementIsCustom) {\r\n                var $titleLocalizat" +
"ion = $(actualEditElement).find(\"input[data-langtag=\'\" + $(\"#dialog-form\").find(\"" +
"select\").val() + \"\']\")\r\n                $(\"#dialog-form\").find(\"input[type=\'text" +
"\']:not(\'.tbItemText\')\").val($titleLocalization.val());\r\n\r\n                $(\"#d" +
"ialog-form select\").show();\r\n                $(\"#dialog-form select + span\").sh" +
"ow();\r\n                $(\"#dialog-form input[type=\'text\']\").show();\r\n           " +
"     $(\"#dialog-form .dialog-form-displayed\").parent().hide();\r\n            }\r\n" +
"            else {\r\n                var valueDisplayed = $($(actualEditElement)." +
"find(\"input[type=\'hidden\'].displayed\")).val();\r\n                $(\"#dialog-form " +
".dialog-form-displayed\").prop(\"checked\", valueDisplayed.toLowerCase() === \"true" +
"\");\r\n\r\n                $(\"#dialog-form select\").hide();\r\n                $(\"#di" +
"alog-form select + span\").hide();\r\n                $(\"#dialog-form input[type=" +
"\'text\']\").hide();\r\n                $(\"#dialog-form .dialog-form-displayed\").pare" +
"nt().show();\r\n            }\r\n\r\n            dialog.dialog(\"open\");\r\n        }\r\n" +
"\r\n        function deleteItem(element) {\r\n            $(element).tooltipBS(\'hid" +
"e\');\r\n            $(element).closest(\"div.user-field\").remove();\r\n        }\r\n  " +
"  </script>\r\n");

        }
    }
}
#pragma warning restore 1591
