/*
 * Renders the markup for a group dialog form: a hidden id, a name field with a hidden error
 * message, and a color input followed by clickable swatches. Execute writes the markup in document
 * order, using WriteLiteral for fixed markup and Write for localized labels and model values.
 * WriteValueAttribute adds the value attributes, leaving an input empty when its model value is
 * null. The form has no action, and its inputs have ids but no name attributes, so a plain browser
 * submit would post nothing.
 */
using System.Web.Mvc;
using RequestorWebMVC.Models;

namespace ASP
{
    public class _Page_Views_View__NewOrUpdateViewGroup_cshtml : WebViewPage<NewOrUpdateViewGroupModel>
    {
        /// <summary>
        /// Each of the eleven entries becomes one swatch box, in this order; as constants they are
        /// concatenated into WriteLiteral without encoding.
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
            WriteLiteral("            <input type=\"hidden\" class=\"form-control\" id=\"DialogGroupId\"");
            WriteValueAttribute('"', Model.Id);
            WriteLiteral(" style=\"width:100%\" />\r\n");
            WriteLiteral("            <input type=\"text\" class=\"required form-control\" id=\"DialogGroupName\" maxlength=\"50\"");
            WriteValueAttribute('"', Model.Name);
            WriteLiteral(" style=\"width:100%\" />\r\n");
            WriteLiteral("            <div class=\"hidden valid-error\" id=\"DialogGroupNameErrorMessage\">\r\n");
            WriteLiteral("                <strong>");
            Write(LocalResources.Tickets.List.EnterTheName);
            WriteLiteral("</strong>\r\n            </div>\r\n        </div>\r\n    </div>\r\n");
            WriteLiteral("    <div class=\"form-group\">\r\n");
            WriteLiteral("        <label class=\"control-label col-md-2\">");
            Write(GlobalResources.Global.Color);
            WriteLiteral("</label>\r\n");
            WriteLiteral("        <div class=\"col-md-10\">\r\n");
            WriteLiteral("            <div class='table-color-change'><input type='text' class='required input-text radius colorSelector-input' id=\"DialogGroupColor\" maxlength='32'");
            // A single quote is passed because this input's other attributes are single-quoted;
            // the quote must match the markup around it.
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
        /// Writes " value=", then the value through Write, then the closing quote; a null value
        /// writes nothing. For example, '\'' with "#FF9900" gives value='#FF9900'.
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
