/*
 * Renders the markup for a view dialog form: a name field with a hidden error message, a group
 * drop-down, and a color input followed by clickable swatches. Execute writes the markup in
 * document order, using WriteLiteral for fixed markup and Write for localized labels, model values
 * and the MVC drop-down helper. WriteValueAttribute adds the optional value attributes. The hidden
 * id input appears only when Model.Id has a value, so the same markup serves both a new view and
 * an existing one. Only the drop-down gets a name attribute, from its bound expression; the text
 * inputs carry ids only.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using RequestorWebMVC.Models;

namespace ASP
{
    public class _Page_Views_View__NewOrUpdateView_cshtml : WebViewPage<NewOrUpdateViewModel>
    {
        /// <summary>
        /// There are eleven swatch values, each rendered as one box in this order; they are written
        /// unencoded as literal constants.
        /// </summary>
        private static readonly string[] SwatchColors =
        {
            "#808080", "#FF9900", "#FECB6F", "#910A19", "#55ABE5", "#5FBE7D",
            "#E48BB5", "#A895E2", "#F07D88", "#FFF100", "#CC0066"
        };

        public override void Execute()
        {
            WriteLiteral("<form class=\"form-horizontal form-border\" style=\"min-width: 400px;\">\r\n");
            WriteLiteral("    <div class=\"form-group\">\r\n");
            WriteLiteral("        <label class=\"control-label col-md-2\">");
            Write(LocalResources.Tickets.List.Name);
            WriteLiteral("</label>\r\n");
            WriteLiteral("        <div class=\"col-md-10\">\r\n");
            // When Id is null, the DialogViewId element is left out entirely rather than written
            // with no value. Markup that looks for it must expect it to be absent for a new view.
            if (Model.Id.HasValue)
            {
                WriteLiteral("            <input type=\"hidden\" class=\"form-control\" id=\"DialogViewId\"");
                WriteValueAttribute('"', Model.Id);
                WriteLiteral(" style=\"width:100%\" />\r\n");
            }
            WriteLiteral("            <input type=\"text\" class=\"required form-control\" id=\"DialogViewName\" maxlength=\"50\"");
            WriteValueAttribute('"', Model.Name);
            WriteLiteral(" style=\"width:100%\" />\r\n");
            WriteLiteral("            <div class=\"hidden valid-error\" id=\"DialogViewNameErrorMessage\">\r\n");
            WriteLiteral("                <strong>");
            Write(LocalResources.Tickets.List.EnterTheName);
            WriteLiteral("</strong>\r\n            </div>\r\n        </div>\r\n    </div>\r\n");
            WriteLiteral("    <div class=\"form-group\">\r\n");
            WriteLiteral("        <label class=\"control-label col-md-2\">");
            Write(LocalResources.Views.Index.Group);
            WriteLiteral("</label>\r\n");
            WriteLiteral("        <div class=\"col-md-10\">\r\n");
            WriteLiteral("            ");
            // The drop-down is bound to GroupId, so MVC names it "GroupId" and selects the option
            // whose value matches the model's GroupId. The anonymous object overrides the
            // generated id with DialogViewGroup and sets its CSS classes. Model.Groups must hold
            // SelectListItem entries for the cast to succeed.
            Write(Html.DropDownListFor(x => x.GroupId, (IEnumerable<SelectListItem>)Model.Groups, new { @class = "searchable form-control", id = "DialogViewGroup" }));
            WriteLiteral("\r\n        </div>\r\n    </div>\r\n");
            WriteLiteral("    <div class=\"form-group\">\r\n");
            WriteLiteral("        <label class=\"control-label col-md-2\">");
            Write(GlobalResources.Global.Color);
            WriteLiteral("</label>\r\n");
            WriteLiteral("        <div class=\"col-md-10\">\r\n");
            WriteLiteral("            <div class='table-color-change'><input type='text' class='required input-text radius colorSelector-input' id=\"DialogViewColor\" maxlength='32'");
            // A single quote is passed because this input's attributes are single-quoted.
            WriteValueAttribute('\'', Model.Color);
            WriteLiteral(" /><div class='colorSelector'><div></div></div></div>\r\n");
            WriteLiteral("            <div class=\"margin-top-small\">\r\n");
            foreach (string color in SwatchColors)
            {
                WriteLiteral("                <div class=\"color-small-box cursor_pointer inline\" data-color=\"" + color + "\" style=\"background-color:" + color + "\"></div>\r\n");
            }
            WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n</form>");
        }

        /// <summary>
        /// Writes " value=", then the value through Write, then the matching closing quote. A null
        /// value, including an Id with no value, writes nothing.
        /// </summary>
        private void WriteValueAttribute(char quote, object value)
        {
            if (value == null)
            {
                return;
            }
            WriteLiteral(" value=" + quote);
            Write(value);
            WriteLiteral(quote.ToString());
        }
    }
}
