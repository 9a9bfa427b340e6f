/*
 * Renders the chat contact form as HTML that a client-side Knockout view model drives, and chooses
 * its layout from the "guestMode" view-data flag. Guests get a welcome heading, editable name,
 * email and telephone inputs, custom fields and a start button. Other users also get a read-only
 * table of the same values, shown while formEditMode is false, and Save and Cancel buttons that
 * appear only when getMyAttitude() returns true. The server supplies only labels and texts from
 * Model and resource classes. Which fields appear, whether they are required and their values all
 * come from the bound form object.
 */
using System;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;
using System.IO;

namespace ASP
{
    using RequestorWebMVC;
    /// <summary>
    /// Page typed to ChatModel; Model.Texts and Model.ChatBot supply the guest-facing strings.
    /// </summary>
    public class _Page_Views_Chat__ChatForm_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ChatModel>
    {
        public _Page_Views_Chat__ChatForm_cshtml()
        {
        }
        /// <summary>
        /// Casts the running application to global_asax; the cast throws InvalidCastException if
        /// the application is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }

        public override void Execute()
        {

// Convert.ToBoolean(null) returns false, so a missing "guestMode" entry selects the non-guest
// layout; a string value must parse as a boolean or FormatException is thrown.
bool GuestMode = Convert.ToBoolean(ViewData["guestMode"]);

WriteLiteral("\r\n\r\n<form");

// The Knockout "if: form" binding drops the whole form body while form is falsy, and submitting
// calls validateAndSaveForm instead of posting the page.
WriteLiteral(" data-bind=\"if: form, submit: validateAndSaveForm\"");

WriteLiteral(" class=\"chat-form\"");

WriteLiteral(">\r\n");

    if(GuestMode) {

WriteLiteral("    <h4");

WriteLiteral(" class=\"chat-form-title\"");

WriteLiteral(">");

                                             // The bot's FormWelcomeText wins only when ChatBot is
                                             // non-null and the text is non-empty; otherwise
                                             // Model.Texts.FormWelcome is shown, and Write
                                             // HTML-encodes either value.
                                             Write(!string.IsNullOrEmpty(Model.ChatBot?.FormWelcomeText) ? Model.ChatBot.FormWelcomeText : Model.Texts.FormWelcome);

WriteLiteral("</h4>\r\n");

    }
    else {

WriteLiteral("    <div");

// This summary is bound to the negation of formEditMode while the fieldset below is bound to
// formEditMode itself, so exactly one of the two is visible at a time.
WriteLiteral(" data-bind=\"visible: !formEditMode()\"");

WriteLiteral(">\r\n        <table>\r\n            <tbody>\r\n                <!-- ko with: form -->\r\n  " +
"              <!-- ko if: nameFormField.displayed -->\r\n                <tr>\r\n  " +
"                  <th>");

                   Write(LocalResources.Chat._ChatSession.Name);

WriteLiteral("</th>\r\n                    <td");

WriteLiteral(" data-bind=\"text: nameFormField.value\"");

WriteLiteral("></td>\r\n                </tr>\r\n                <!-- /ko -->\r\n                <!-- " +
"ko if: emailFormField.displayed -->\r\n                    <tr>\r\n                " +
"        <th>");

                       Write(LocalResources.Chat._ChatSession.Email);

WriteLiteral("</th>\r\n                        <td");

WriteLiteral(" data-bind=\"text: emailFormField.value\"");

WriteLiteral("></td>\r\n                    </tr>\r\n                <!-- /ko -->\r\n                <" +
"!-- ko if: telephoneFormField.displayed -->\r\n                    <tr>\r\n         " +
"               <th>");

                       Write(LocalResources.Chat._ChatSession.Phone);

WriteLiteral("</th>\r\n                        <td");

WriteLiteral(" data-bind=\"text: telephoneFormField.value\"");

// Custom fields are listed read-only through formFieldReadonlyTemplate, one rendering per entry of
// customFormFields.
WriteLiteral("></td>\r\n                    </tr>\r\n                <!-- /ko -->\r\n         " +
"       <!-- ko template: {name: \'formFieldReadonlyTemplate\', foreach: customF" +
"ormFields}-->\r\n                <!-- /ko -->\r\n                <!-- /ko -->\r\n"+
"            </tbody>\r\n        </table>\r\n    </div>\r\n");

    }

WriteLiteral("\r\n    <fieldset");

WriteLiteral(" data-bind=\"visible: formEditMode\"");

WriteLiteral(">\r\n        <!-- ko with: form -->\r\n        <!-- ko if: nameFormField.displayed " +
"-->\r\n        <div");

WriteLiteral(" class=\"span-title\"");

WriteLiteral(">\r\n            <strong><span>");

                     Write(LocalResources.Chat._ChatSession.Name);

WriteLiteral("</span><span");

// The asterisk marker shows only when the field's required flag is true.
WriteLiteral(" data-bind=\"visible: nameFormField.required\"");

WriteLiteral("> *</span></strong>\r\n        </div>\r\n        <input");

WriteLiteral(" type=\'text\'");

// Guests get autocomplete="name" so the browser can offer saved values; the email and telephone
// inputs follow the same pattern with "email" and "tel", and every input gets "off" when GuestMode
// is false.
WriteAttribute("autocomplete", Tuple.Create(" autocomplete=\"", 1991), Tuple.Create("\"", 2035)
, Tuple.Create(Tuple.Create("", 2006), Tuple.Create<System.Object, System.Int32>(GuestMode ? "name" : "off"
, 2006), false)
);

// $parent is needed because "with: form" changes the binding context, and formEditMode lives on
// the outer view model rather than on form.
WriteLiteral(" data-bind=\"textInput: nameFormField.value, enable: $parent.formEditMode\"");

WriteLiteral(" />\r\n        <!-- /ko -->\r\n        <!-- ko if: emailFormField.displayed -->\r\n  " +
"          <div");

WriteLiteral(" class=\"span-title\"");

WriteLiteral(">\r\n                <strong><span>");

                         Write(LocalResources.Chat._ChatSession.Email);

WriteLiteral("</span><span");

WriteLiteral(" data-bind=\"visible: emailFormField.required\"");

WriteLiteral("> *</span></strong>\r\n            </div>\r\n            <input");

WriteLiteral(" type=\'email\'");

WriteAttribute("autocomplete", Tuple.Create(" autocomplete=\"", 2422), Tuple.Create("\"", 2467)
, Tuple.Create(Tuple.Create("", 2437), Tuple.Create<System.Object, System.Int32>(GuestMode ? "email" : "off"
, 2437), false)
);

WriteLiteral(" data-bind=\"textInput: emailFormField.value, enable: $parent.formEditMode\"");

WriteLiteral(" />\r\n        <!-- /ko -->\r\n        <!-- ko if: telephoneFormField.displayed -" +
"->\r\n            <div");

WriteLiteral(" class=\"span-title\"");

WriteLiteral(">\r\n                <strong><span>");

                         Write(LocalResources.Chat._ChatSession.Phone);

WriteLiteral("</span><span");

WriteLiteral(" data-bind=\"visible: telephoneFormField.required\"");

WriteLiteral("> *</span></strong>\r\n            </div>\r\n            <input");

WriteLiteral(" type=\'tel\'");

WriteAttribute("autocomplete", Tuple.Create(" autocomplete=\"", 2861), Tuple.Create("\"", 2904)
, Tuple.Create(Tuple.Create("", 2876), Tuple.Create<System.Object, System.Int32>(GuestMode ? "tel" : "off"
, 2876), false)
);

WriteLiteral(" data-bind=\"textInput: telephoneFormField.value, enable: $parent.formEditMode" +
"\"");

WriteLiteral(" />\r\n        <!-- /ko -->\r\n\r\n        <ul");

// Editable custom fields are rendered into this list by formFieldTemplate, once per entry of
// customFormFields.
WriteLiteral(" data-bind=\"template: {name: \'formFieldTemplate\', foreach: customFormFields}\"");

WriteLiteral(" class=\"custom-form-fields\"");

WriteLiteral("></ul>\r\n        <!-- /ko -->\r\n\r\n");

        // Guests get only a start button labelled from Model.Texts; it submits the form, which
        // triggers validateAndSaveForm.
        if(GuestMode) {

WriteLiteral("            <input");

WriteLiteral(" type=\"submit\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3227), Tuple.Create("\"", 3269)
, Tuple.Create(Tuple.Create("", 3235), Tuple.Create<System.Object, System.Int32>(Model.Texts.FormButtonForStarting
, 3235), false)
);

WriteLiteral(" class=\"btn btn-default chat-profile-button chat-form-submit\"");

WriteLiteral(" />\r\n");

        } else {

// The strict === true comparison hides the buttons for any other value, including truthy ones such
// as 1 or "true".
WriteLiteral("            <!-- ko if: getMyAttitude() === true -->\r\n");

WriteLiteral("            <div");

WriteLiteral(" style=\"text-align: center;\"");

WriteLiteral(" data-bind=\"visible: formEditMode\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"submit\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3543), Tuple.Create("\"", 3579)
, Tuple.Create(Tuple.Create("", 3551), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Save
, 3551), false)
);

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" />\r\n                <input");

WriteLiteral(" type=\"button\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3645), Tuple.Create("\"", 3683)
, Tuple.Create(Tuple.Create("", 3653), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Cancel
, 3653), false)
);

WriteLiteral(" class=\"btn btn-default\"");

// Declared as type "button" so it does not submit the form; it only toggles edit mode back.
WriteLiteral(" data-bind=\"click: toggleFormEditMode\"");

WriteLiteral(" />\r\n            </div>\r\n");

WriteLiteral("            <!-- /ko -->\r\n");

        }

WriteLiteral("    </fieldset>\r\n</form>\r\n");

        }
    }
}
#pragma warning restore 1591
