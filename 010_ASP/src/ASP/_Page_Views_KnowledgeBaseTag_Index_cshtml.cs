/*
 * Renders the knowledge-base tag management page. The page has a New button, an empty TableTags
 * container, a hidden delete-confirmation dialog, a hidden create/edit dialog and inline jQuery
 * that drives them. On document ready the script wires the color inputs and pickers, builds both
 * jQuery UI dialogs, attaches delegated edit and delete click handlers to the table, and then
 * fills the table from ReloadTable. Create and edit share one dialog, and the page-level variables
 * newTag and deleteId carry the active mode and the row to remove from the click that opens a
 * dialog to the button that posts. After each successful save or delete, the table is reloaded
 * from the server rather than patched.
 */
using System;
using System.Web;
using System.Web.Helpers;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;
using GlobalResources;
using LocalResources;

namespace ASP {
    using RequestorWebMVC;
/// <summary>
/// Razor view page typed to object; the page body never reads Model.
/// </summary>
public class _Page_Views_KnowledgeBaseTag_Index_cshtml : System.Web.Mvc.WebViewPage<object> {
public _Page_Views_KnowledgeBaseTag_Index_cshtml() {
}
/// <summary>
/// Returns the running application object cast to global_asax; the cast throws InvalidCastException
/// if it is of any other type, and nothing in this page reads it.
/// </summary>
protected global_asax ApplicationInstance {
	get {
		return ((global_asax)(Context.ApplicationInstance));
	}
}
/// <summary>
/// Write HTML-encodes its argument while WriteLiteral emits text verbatim, so URLs and resource
/// strings below are encoded unless wrapped in Html.Raw.
/// </summary>
public override void Execute() {
// Registers the head section as a callback, so its content is written when the layout renders that
// section, not at this point in Execute.
DefineSection("head", new System.Web.WebPages.SectionWriter(delegate() {
WriteLiteral(@"
    <style type=""text/css"">
        .colorSelector div { width: 28px; height: 28px; background: url(""");

// Url.Content resolves the ~ path against the application's virtual root, so the image URL stays
// correct when the site runs under a sub-path.
Write(Url.Content("~/Images/Colorpicker/select2.png"));

// The nth-child rules give the fourth cell of each table.colors row the full remaining width and
// push the second cell right by 100px.
WriteLiteral(@""") center; cursor: pointer; }
        table.colors
        {
            border-collapse: collapse;
            width: 100%;
        }
        table.colors tr td
        {
            padding: 10px;
            border-top: 1px solid silver;
            border-bottom: 1px solid silver;
            white-space: nowrap;
        }

        table.colors tr td:nth-child(4)
        {
            width: 100%;
        }

        table.colors tr td:nth-child(2)
        {
            padding-left: 100px;
        }
        .colorpicker{
            z-index:102;
        }
    </style>

    <link rel=""stylesheet"" href=""");

Write(Url.Content("~/Content/jquery.colorpicker.css"));

WriteLiteral(@""" type=""text/css"" />
    <script src=""");

// The colorpicker plugin has to be loaded before the document-ready code calls .ColorPicker on the
// swatch divs.
Write(Url.Content("~/Scripts/jquery.colorpicker.js"));

WriteLiteral(@""" type=""text/javascript""></script>
    <script src=""");

// The script below also calls RGBColor and GetFontColor, which must be in global scope by the time
// document ready fires.
Write(Url.Content("~/Scripts/functions-Colors.js"));

WriteLiteral(@""" type=""text/javascript""></script>
");

}
));

// The New button calls insertNewTag, which resets the shared dialog into create mode before
// opening it.
WriteLiteral("\r\n\r\n<div>\r\n    <button class=\"button-orange\" onclick=\"insertNewTag();\">");

Write(LocalResources.KnowledgeBaseTag.Index.New);

// TableTags starts empty and reloadTable fills it with server-rendered rows; the edit and delete
// handlers are delegated from this container, so they keep working after each reload replaces the
// rows.
WriteLiteral("</button>\r\n</div>\r\n\r\n<div id=\"TableTags\">\r\n\r\n</div>\r\n\r\n<div id=\"dialog-confirm-delete-tag\" title=\"");

Write(LocalResources.KnowledgeBaseTag.Index.RemoveFlag);

WriteLiteral("\" class=\"hidden\">\r\n    <p><span class=\"ui-icon ui-icon-alert\" style=\"float:left; margin:" +
"0 7px 20px 0;\"></span>");

Write(LocalResources.KnowledgeBaseTag.Index.ReallyWantDeleteSelectedFlag);

WriteLiteral("</p>\r\n</div>\r\n\r\n<div id=\"dialog-new-tag\" title=\"");

Write(LocalResources.KnowledgeBaseTag.Index.NewFlag);

// TagId holds the tag being edited: insertNewTag sets it to 0, the edit handler sets it from the
// row's data-id, and Save posts it as id.
WriteLiteral("\" class=\"hidden\">\r\n    <input type=\"hidden\" id=\"TagId\" />\r\n    <table style=\"wid" +
"th:100%;\">\r\n        <tr>\r\n            <td>");

Write(LocalResources.KnowledgeBaseTag.Index.Name);

WriteLiteral("</td>\r\n            <td><input type=\"text\" id=\"TagName\" /></td>\r\n            <td><" +
"span class=\"valid-error hidden\" id=\"TagNameValid\">");

Write(LocalResources.KnowledgeBaseTag.Index.NameIsRequired);

// Checking MyOwnColor shows the two my-own-color rows; unchecking only hides them, so the color
// inputs keep their values and are still posted.
WriteLiteral("</span></td>\r\n        </tr>\r\n        <tr>\r\n            <td></td>\r\n            <td" +
"><input type=\"checkbox\" id=\"MyOwnColor\" />");

Write(LocalResources.KnowledgeBaseTag.Index.ChooseMyOwnColor);

WriteLiteral("</td>\r\n            <td><span class=\"valid-error hidden\" id=\"TagColorRequired\">");

Write(LocalResources.KnowledgeBaseTag.Index.YouMustChooseColors);

WriteLiteral("</span></td>\r\n        </tr>\r\n        <tr class=\"my-own-color\">\r\n            <td>" +
"");

Write(LocalResources.KnowledgeBaseTag.Index.BackgroundColor);

// Each color input pairs with a swatch div whose id is colorSelector plus the input id, for
// example Color with colorSelectorColor; the script builds these selectors by concatenation, so
// both ids must change together.
WriteLiteral("</td>\r\n            <td><input type=\"text\" id=\"Color\" class=\"colorSelector-input\" />" +
"</td>\r\n            <td>\r\n                <div id=\"colorSelectorColor\" class=\"colorSelect" +
"or\"><div></div></div>\r\n            </td>\r\n        </tr>\r\n        <tr class=\"my-own" +
"-color\">\r\n            <td>");

Write(LocalResources.KnowledgeBaseTag.Index.TextColor);

// The class-wide change handler turns an empty value into #909090, paints the swatch and the input
// with that color, and sets the input's text color from GetFontColor on its RGB parts.
// InitColorPicker2, which runs per input right after, binds a second change handler that calls
// ColorChanged, so each change runs both handlers.
WriteLiteral("</td>\r\n            <td><input type=\"text\" id=\"TextColor\" class=\"colorSelector-inpu" +
"t\" /></td>\r\n            <td>\r\n                <div id=\"colorSelectorTextColor\" class=\"co" +
"lorSelector\"><div></div></div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</d" +
"iv>\r\n\r\n<script type=\"text/javascript\">\r\n    var deleteId = 0;\r\n    var newTag = false;" +
"\r\n\r\n    $(document).ready(function () {\r\n\r\n        $(\".colorSelector-input\").change(fu" +
"nction () {\r\n            var color = $(this).val();\r\n            if (color == \"\")\r\n     " +
"           color = \"#909090\";\r\n\r\n            $(this).val(color);\r\n\r\n            var id " +
"= $(this).attr(\"id\");\r\n            var rgb = new RGBColor(color);\r\n\r\n            $(\'#col" +
"orSelector\' + id + \' div\').css(\'backgroundColor\', color);\r\n            $(\'#\' + id).css" +
"(\'backgroundColor\', color);\r\n            $(\'#\' + id).val(color);\r\n            $(\'#\' + id" +
").css(\"color\", GetFontColor(rgb.r, rgb.g, rgb.b));\r\n        });\r\n\r\n        $(\".colorS" +
"elector-input\").each(function () {\r\n            InitColorPicker2($(this).attr(\"id\"));\r\n        " +
"});\r\n\r\n        $(\"#MyOwnColor\").change(function () {\r\n            if ($(\"#MyOwnColor\").prop" +
"(\"checked\")) {\r\n                $(\".my-own-color\").show();\r\n            }\r\n            else {" +
"\r\n                $(\".my-own-color\").hide();\r\n            }\r\n        });\r\n\r\n        $(" +
"\"#dialog-new-tag\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n    " +
"        resizable: false,\r\n            width: \'auto\',\r\n            buttons: [\r\n             " +
"   {\r\n                    text: \'");

// Button labels are written through Html.Raw, so the resource text goes unencoded into
// single-quoted script strings.
Write(Html.Raw(GlobalResources.Global.Save));

// Save checks the color rule before the name rule, so only one message shows at a time. For
// example, with MyOwnColor checked, Color '#ff0000' and TextColor '' it shows TagColorRequired and
// posts nothing, even when the name is also empty.
WriteLiteral("\',\r\n                    click: function () {\r\n                        HideAllMessag" +
"eTypes();\r\n                        if ($(\"#MyOwnColor\").prop(\"checked\") && ($(\"#Color\").val()" +
" == \"\" || $(\"#TextColor\").val() == \"\")) {\r\n                            $(\"#TagColorRequire" +
"d\").show();\r\n                        }\r\n                        else {\r\n                     " +
"       if ($(\"#TagName\").val() == \"\") {\r\n                                $(\"#TagNameValid\").sh" +
"ow();\r\n                            }\r\n                            else {\r\n                  " +
"              $.ajax({\r\n                                    url: \'");

// Url.Action with only an action name resolves against the current route's controller, so
// ManageTag is posted to the controller that served this page.
Write(Url.Action("ManageTag"));

// newTag travels with id so the server can tell create from edit, and the colors are sent even
// when myOwnColor is false. The reply is read as an object with Success and Message; on failure
// the dialog still closes but the table is not reloaded.
WriteLiteral("\',\r\n                                    type: \"POST\",\r\n                          " +
"          dataType: \"json\",\r\n                                    contentType: \"application/j" +
"son; charset=utf-8\",\r\n                                    data: JSON.stringify({\r\n            " +
"                            id: $(\"#TagId\").val(),\r\n                                        name" +
": $(\"#TagName\").val(),\r\n                                        myOwnColor: $(\"#MyOwnColor\")." +
"prop(\"checked\"),\r\n                                        backgroundColor: $(\"#Color\").val()," +
"\r\n                                        textColor: $(\"#TextColor\").val(),\r\n                  " +
"                      newTag: newTag,\r\n                                    }),\r\n              " +
"                      success: function (g) {\r\n                                        if (g." +
"Success) {\r\n                                            ShowSuccess(g.Message);\r\n              " +
"                              $(\"#dialog-new-tag\").dialog(\"close\");\r\n                        " +
"                    reloadTable();\r\n                                        }\r\n               " +
"                         else {\r\n                                            ShowError(g.Messag" +
"e);\r\n                                            $(\"#dialog-new-tag\").dialog(\"close\");\r\n          " +
"                              }\r\n                                    },\r\n                      " +
"          });\r\n                            }\r\n                        }\r\n                   " +
" }\r\n                },\r\n                {\r\n                    text: \'");

Write(Html.Raw(GlobalResources.Global.Close));

// The delete dialog's Yes and No labels come from Localization_Yes and Localization_No, which must
// exist as global script variables.
WriteLiteral("\',\r\n                    click: function () {\r\n                        $(this).dialog(" +
"\"close\");\r\n                    }\r\n                }\r\n            ]\r\n        });\r\n\r\n  " +
"      $(\"#dialog-confirm-delete-tag\").dialog({\r\n            autoOpen: false,\r\n            mod" +
"al: true,\r\n            resizable: false,\r\n            buttons: [\r\n                {\r\n      " +
"              text: Localization_Yes,\r\n                    click: function () {\r\n          " +
"              HideAllMessageTypes();\r\n                        $.ajax({\r\n                         " +
"   url: \'");

// Yes posts deleteId, which the delegated deleteConfirm click handler set from the link's data-id
// before opening this dialog. On success the whole response is passed to ShowSuccess and the table
// reloads.
Write(Url.Action("Delete"));

WriteLiteral("\',\r\n                            type: \"POST\",\r\n                            dataTyp" +
"e: \"json\",\r\n                            contentType: \"application/json; charset=utf-8\",\r\n     " +
"                       data: JSON.stringify({ id: deleteId }),\r\n                            suc" +
"cess: function (g) {\r\n                                ShowSuccess(g);\r\n                            " +
"    $(\"#dialog-confirm-delete-tag\").dialog(\"close\");\r\n                                reloadTab" +
"le();\r\n                            },\r\n                        });\r\n                    }\r\n " +
"               },\r\n                {\r\n                    text: Localization_No,\r\n             " +
"       click: function () {\r\n                        $(this).dialog(\"close\");\r\n                " +
"    }\r\n                }\r\n            ]\r\n        });\r\n\r\n        $(\"#TableTags\").on(\"click\"" +
", \".deleteConfirm\", function (e) {\r\n            e.preventDefault();\r\n            deleteId = " +
"$(this).data(\"id\");\r\n            $(\"#dialog-confirm-delete-tag\").dialog(\"open\");\r\n        });\r" +
"\n\r\n        $(\"#TableTags\").on(\"click\", \".edit-field\", function (e) {\r\n            $(\"#TagName" +
"Valid\").hide();\r\n            $(\"#TagColorRequired\").hide();\r\n            e.preventDefault();" +
"\r\n            $(\"#TagId\").val($(this).data(\"id\"));\r\n            $(\"#TagName\").val($(this).data" +
"(\"name\"));\r\n            $(\"#Color\").val($(this).data(\"backgroundcolor\"));\r\n            $(\"#T" +
"extColor\").val($(this).data(\"textcolor\"));\r\n            if ($(\"#Color\").val() == \"\") {\r\n      " +
"          $(\"#MyOwnColor\").prop(\"checked\", false);\r\n                $(\".my-own-color\").hide();\r" +
"\n                $(\"#Color\").val(\"#909090\");\r\n                $(\"#TextColor\").val(\"#909090\");\r\n" +
"            }\r\n            else {\r\n                $(\"#MyOwnColor\").prop(\"checked\", true);\r\n" +
"                $(\".my-own-color\").show();\r\n            }\r\n\r\n            $(\"#Color\").trigger" +
"(\"change\");\r\n            $(\"#TextColor\").trigger(\"change\");\r\n            newTag = false;\r\n" +
"            $(\"#dialog-new-tag\").dialog(\"option\", \"title\", \"Editace štítku\");\r\n            $" +
"(\"#dialog-new-tag\").dialog(\"open\");\r\n        });\r\n\r\n        reloadTable();\r\n    });\r\n\r\n  " +
"  function reloadTable() {\r\n        $(\"#TableTags\").empty();\r\n        $(\"#TableTags\").add" +
"Class(\"loading-32\");\r\n        $(\"#TableTags\").load(RQ_URL + \"/KnowledgeBaseTag/ReloadTable" +
"\", null, function () {\r\n            $(\"#TableTags\").removeClass(\"loading-32\");\r\n        }" +
");\r\n    }\r\n\r\n    function insertNewTag() {\r\n        $(\"#TagNameValid\").hide();\r\n        " +
"$(\"#TagColorRequired\").hide();\r\n        $(\"#TagId\").val(0);\r\n        newTag = true;\r\n      " +
"  $(\"#TagName\").val(\"\");\r\n        $(\"#Color\").val(\"#909090\");\r\n        $(\"#TextColor\").va" +
"l(\"#909090\");\r\n        $(\"#Color\").trigger(\"change\");\r\n        $(\"#TextColor\").trigger(\"cha" +
"nge\");\r\n        $(\"#MyOwnColor\").prop(\"checked\", false);\r\n        $(\".my-own-color\").hide();\r" +
"\n        $(\"#dialog-new-tag\").dialog(\"option\", \"title\", \"Nový štítek\");\r\n        $(\"#dialog" +
"-new-tag\").dialog(\"open\");\r\n    }\r\n\r\n    function InitColorPicker2(id) {\r\n\r\n        var" +
" color = $(\"#\" + id).val();\r\n\r\n        $(\"#\" + id).change(function () {\r\n         " +
"   ColorChanged($(\"#\" + id));\r\n        });\r\n\r\n        if (color == \"\") {\r\n            col" +
"or = \"#909090\";\r\n        }\r\n\r\n        var rgb = new RGBColor(color);\r\n\r\n        // set" +
"ting selected color\r\n        $(\'#colorSelector\' + id + \' div\').css(\'backgroundColor\', colo" +
"r);\r\n        $(\'#\' + id).css(\'backgroundColor\', color);\r\n        $(\'#\' + id).val(color);\r\n" +
"        $(\'#\' + id).css(\"color\", GetFontColor(rgb.r, rgb.g, rgb.b));\r\n\r\n        $(\'#colorSel" +
"ector\' + id).ColorPicker({\r\n            color: color,\r\n            onShow: function (colpkr" +
") {\r\n                $(colpkr).fadeIn(500);\r\n                return false;\r\n            },\r" +
"\n            onHide: function (colpkr) {\r\n                $(colpkr).fadeOut(500);\r\n            " +
"    $(\'#colorSelector\' + id + \' div\').css(\'backgroundColor\', $(\"#\" + id).val());\r\n               " +
" return false;\r\n            },\r\n            onChange: function (hsb, hex, rgb) {\r\n           " +
"     $(\'#colorSelector\' + id + \' div\').css(\'backgroundColor\', \'#\' + hex);\r\n            },\r" +
"\n\r\n            onSubmit: function (hsb, hex, rgb, el) {\r\n                $(\'#colorSelector\' + " +
"id + \' div\').css(\'backgroundColor\', \'#\' + hex);\r\n                $(\'#\' + id).css(\'backgroun" +
"dColor\', \'#\' + hex);\r\n                $(\'#\' + id).val(\'#\' + hex);\r\n                $(\'#\' +" +
" id).css(\"color\", GetFontColor(rgb.r, rgb.g, rgb.b));\r\n            }\r\n        });\r\n    }\r\n" +
"</script>");

}
}
}
