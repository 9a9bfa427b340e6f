/*
 * Renders the page section where a user picks and orders the forms for a service, from a strongly
 * typed ServiceRelationshipModels. On the left it writes two hidden ids, a subject box and a
 * sortable list built from Model.CustomForms. An entry whose Id is -1 becomes a message slot, and
 * every other entry becomes a form row with four type checkboxes. On the right it writes a
 * searchable list of available forms from Model.Forms. An inline jQuery UI script turns available
 * forms into draggables and the left list into a drop target. Every drop, reorder or checkbox
 * change sets alertSave and calls prepareDataToSend.
 */
#region Using Directives

using System.Linq;
using System.Web.Mvc;
using System.Web.Mvc.Html;

using GlobalResources;

using LocalResources;
using ManageShowForService = LocalResources.ManageShowForService;

using RequestorWebMVC.Models;

#endregion

namespace ASP {
    using RequestorWebMVC;
	/// <summary>
	/// The Model property is typed as ServiceRelationshipModels, so the Razor expressions below
	/// read its members directly without casts.
	/// </summary>
	public class _Page_Views_ManageShowForService__ServiceRelationship_cshtml : System.Web.Mvc.WebViewPage<ServiceRelationshipModels> {
public _Page_Views_ManageShowForService__ServiceRelationship_cshtml() {
}
/// <summary>
/// Casts the running HttpApplication to global_asax; the cast throws InvalidCastException if the
/// application is of any other type.
/// </summary>
protected global_asax ApplicationInstance {
    get {
        return ((global_asax)(this.Context.ApplicationInstance));
    }
}
/// <summary>
/// Emits markup strictly top to bottom. The script at the end selects elements by the ids written
/// earlier, such as sortable, CustomForm{Key}, Types and the Validation* blocks.
/// </summary>
public override void Execute() {
WriteLiteral("    ");
// Hidden inputs make ServiceId and CategoryItemId post back unchanged with the rest of the form.
Write(Html.HiddenFor(h => h.ServiceId));

WriteLiteral("\r\n");

WriteLiteral("    ");
Write(Html.HiddenFor(h => h.CategoryItemId));

WriteLiteral("\r\n    <div class=\"left-service-relationship\">\r\n        <div class=\"draggaableItems" +
"\" style=\"width:100%;\">\r\n            <div class=\"subject\">\r\n                <div>");
Write(ManageShowForService._ServiceRelationship.Subject);

WriteLiteral("</div>\r\n");

WriteLiteral("                ");
Write(Html.TextBoxFor(m => m.SubjectText));

WriteLiteral("\r\n");

WriteLiteral("                ");
Write(Html.EditorFor(m => m.DisableEdit));

WriteLiteral("\r\n");

WriteLiteral("                                ");
// Html.Label with the expression "DisableEdit" produces a label whose for attribute targets the
// editor rendered just above.
Write(Html.Label("DisableEdit", ManageShowForService._ServiceRelationship.DisableEditing));

// The subject validation message is written into the page visible, and the ready handler hides it
// on load.
WriteLiteral("\r\n                                <div id=\"ValidationSubject\">\r\n                                " +
"    <strong class=\"valid-error\">\r\n");

WriteLiteral("                                        ");
Write(ManageShowForService._ServiceRelationship.IfEditingIsDisabled);

WriteLiteral("\r\n                                    </strong>\r\n                                </div>" +
"\r\n            </div>\r\n            \r\n            <ul id=\"sortable\" style=\"min-height:200px" +
";min-width:100px;\">\r\n");

            // A null CustomForms throws NullReferenceException here. Id -1 selects the message
            // slot, whose inputs bind to the model's single Message and DontShow rather than to
            // the item.
            foreach(var item in Model.CustomForms){
                if (item.Id == -1) {
WriteLiteral("                        <li>\r\n                            <div class=\"message-drag\">\r\n" +
"                                <div>");
Write(ManageShowForService._ServiceRelationship.Message);

// The slot keeps the same trailing pair of hidden inputs as a form row: an empty "indexes" input
// followed by the id, here the literal -1.
WriteLiteral("</div>\r\n                                <div>\r\n                                    <in" +
"put type=\"hidden\" class=\"indexes\" />\r\n                                    <input type=\'hidde" +
"n\' value=\'-1\' />\r\n                                </div>\r\n");

WriteLiteral("                                ");
Write(Html.TextBoxFor(m => m.Message));

WriteLiteral("\r\n");

WriteLiteral("                                ");
Write(Html.EditorFor(m => m.DontShow));

WriteLiteral("\r\n");

WriteLiteral("                                ");
Write(Html.Label("DontShow", ManageShowForService._ServiceRelationship.DoNotShow));

WriteLiteral("\r\n                                <div id=\"ValidationMessage\">\r\n                     " +
"               <strong class=\"valid-error\">\r\n");

WriteLiteral("                                        ");
Write(ManageShowForService._ServiceRelationship.IfIsMessageHidden);

WriteLiteral("\r\n                                    </strong>\r\n                                </div>" +
"\r\n                            </div>\r\n                        </li>\r\n");

                } else {
// The element id sortItem{Id} and the deleteItem({Id}) argument use the same number. For Id 7 they
// give sortItem7 and deleteItem(7).
WriteLiteral("                        <li>\r\n                            <div class=\"sortItem\" id=\"sortItem");
Write(item.Id);

WriteLiteral("\">\r\n                                <div>                        \r\n                  " +
"                  <a href=\"javascript:void(0);\" class=\"delete-customform\" onclick=\"deleteItem(" +
"");
Write(item.Id);

WriteLiteral(@");""></a>            
                                    <h2 class='custom-form-name' style=""background-color:transparent"">");
// Write HTML-encodes the form name, so markup characters in it show as text.
Write(item.Name);

WriteLiteral("</h2>\r\n                                </div>\r\n                                <div>" +
"\r\n                                    <input type=\"checkbox\" ");
// Html.Raw writes the checked attribute only when the flag is true. Inc true yields
// checked='checked', and false writes nothing, leaving the box unchecked.
Write(Html.Raw(item.Inc ? "checked=\'checked\'":""));

WriteLiteral("><label for=\"CustomFormsInc1\">INC</label>\r\n                                    <inpu" +
"t type=\"checkbox\" ");
Write(Html.Raw(item.Sr ? "checked=\'checked\'":""));

WriteLiteral("><label for=\"CustomFormsSr1\">REQ</label>\r\n                                    <inpu" +
"t type=\"checkbox\" ");
Write(Html.Raw(item.Pr ? "checked=\'checked\'":""));

WriteLiteral("><label for=\"CustomFormsPr1\">PRO</label>\r\n                                    <inpu" +
"t type=\"checkbox\" ");
Write(Html.Raw(item.Chm ? "checked=\'checked\'":""));

// Four hidden checkbox-for-submit inputs follow the four checkboxes in the same order. They are
// rendered with no name or value.
WriteLiteral("><label for=\"CustomFormsChm1\">CHG</label>\r\n                                    <inpu" +
"t type=\"hidden\" class=\"checkbox-for-submit\">\r\n                                    <input" +
" type=\"hidden\" class=\"checkbox-for-submit\">\r\n                                    <input" +
" type=\"hidden\" class=\"checkbox-for-submit\">\r\n                                    <input" +
" type=\"hidden\" class=\"checkbox-for-submit\">\r\n                                    <input" +
" type=\"hidden\" class=\"indexes\" value=\"");
// The stored position goes into the "indexes" input, and the form id into the last hidden input.
Write(item.Index);

WriteLiteral("\">\r\n                                    <input type=\"hidden\" value=\"");
Write(item.Id);

WriteLiteral("\">\r\n                                </div>\r\n                            </div>\r\n  " +
"                      </li>\r\n");

                }
            }
// The "at least one form" message is rendered here and hidden on load. A drop hides it again.
WriteLiteral("            </ul>\r\n            <div id=\"ValidationCountForms\">\r\n               " +
" <strong class=\"valid-error\" style=\"margin-left:5px;\">\r\n");

WriteLiteral("                    ");
Write(ManageShowForService._ServiceRelationship.YouMustEnterAtLeastOneForm);

WriteLiteral("\r\n                </strong>\r\n            </div>\r\n        </div>\r\n    </div>\r\n " +
"   <div class=\"right-forms\">\r\n        <div class=\"draggaableItems\" style=\"width:100%;\">\r\n " +
"           <div class=\"custom-forms\">\r\n                <h2>");
Write(ManageShowForService._ServiceRelationship.Form);

WriteLiteral("</h2>\r\n                <input type=\"text\" id=\"Search\" onkeyup=\"searchForm();\" placeh" +
"older=\"");
Write(Global.Search);

WriteLiteral("\" />\r\n                <ul id=\"CustomForms\">\r\n");

                // Each entry's Key becomes both the id suffix CustomForm{Key} and data-id. The
                // drop handler reads data-id back and hides this element by that id. Value is
                // written encoded as the visible name.
                foreach (var item in Model.Forms) {
WriteLiteral("                        <li class=\"ui-state-highlight draggable ui-draggable ui-dragg" +
"able-handle\" id=\"CustomForm");
Write(item.Key);

WriteLiteral("\" data-id=\"");
Write(item.Key);

WriteLiteral("\">\r\n");

WriteLiteral("                            ");
Write(item.Value);

WriteLiteral("\r\n                        </li>\r\n");

                }
WriteLiteral("                </ul>\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <div " +
"class=\"clear\"></div>\r\n<div class=\"down-button\">\r\n    <input type=\"submit\" value=\"");
Write(Global.Save);

// The hidden #Types block is the template of four checked boxes and four hidden inputs copied into
// each dropped row, so a newly added form starts with all four types on. On drop, the handler
// reads data-id, hides the source item and appends a row with an empty "indexes" input. The
// sortable list reorders only items without the draggable class, so unplaced source clones are
// excluded. The checkbox change handler is delegated on #sortable, so rows appended later are
// covered too.
WriteLiteral("\" class=\"button-orange\" />\r\n</div>\r\n<div style=\"display:none;\">\r\n    <div id=" +
"\"Types\">\r\n        <input type=\"checkbox\" checked=\"checked\" /><label>INC</label>\r\n        " +
"<input type=\"checkbox\" checked=\"checked\" /><label>REQ</label>\r\n        <input type=\"chec" +
"kbox\" checked=\"checked\" /><label>PRO</label>\r\n        <input type=\"checkbox\" checked=\"che" +
"cked\" /><label>CHG</label>\r\n        <input type=\"hidden\" class=\"checkbox-for-submit\" />\r\n  " +
"      <input type=\"hidden\" class=\"checkbox-for-submit\" />\r\n        <input type=\"hidden\" " +
"class=\"checkbox-for-submit\" />\r\n        <input type=\"hidden\" class=\"checkbox-for-submit\" " +
"/>\r\n    </div>\r\n</div>\r\n    <script type=\"text/javascript\">\r\n        alertSave = false;\r\n " +
"       $(document).ready(function () {\r\n            $(\"#ValidationSubject\").hide();\r\n      " +
"      $(\"#ValidationMessage\").hide(); \r\n            $(\"#ValidationCountForms\").hide();\r\n  " +
"          searchForm();\r\n            prepareDataToSend();\r\n            $(\"#sortable\").dropp" +
"able({\r\n                accept: \"li.draggable\",\r\n                drop: function (event, ui)" +
" {\r\n                    alertSave = true;\r\n                    $(\"#ValidationCountForms\").h" +
"ide();\r\n                    var id = $(ui.draggable).data(\"id\");\r\n                    $(\"#Cu" +
"stomForm\" + id).hide();\r\n                    $(\"<li ><div class=\\\"sortItem\\\" id=\'sortItem" +
"\" + id + \"\'><div><a href=\'javascript:void(0);\' class=\'delete-customform\' onclick=\'deleteIte" +
"m(\" + id + \");\'></a><h2 class=\'custom-form-name\' style=\'background-color:transparent\'>\" + ui" +
".draggable.html() + \"</h2></div><div><input type=\'hidden\' class=\'indexes\' /><input type=\'hidd" +
"en\' value=\'\" + id + \"\' />\" + $(\"#Types\").html() + \"</div></li>\").appendTo(this);\r\n       " +
"             prepareDataToSend();\r\n                }\r\n            }).sortable({\r\n              " +
"  items: \"li:not(.draggable)\",\r\n                stop: function(event,ui){ \r\n                  " +
"  alertSave = true;\r\n                    prepareDataToSend(); }\r\n            });\r\n\r\n           " +
" $(\".draggable\").draggable({\r\n                helper: \"clone\",\r\n            });\r\n\r\n           " +
" $(\"#sortable\").on(\"change\", \'input[type=\"checkbox\"]\', function () { prepareDataToSend();\r\n" +
"                alertSave = true; });\r\n        });\r\n    </script>");

}
}
}
