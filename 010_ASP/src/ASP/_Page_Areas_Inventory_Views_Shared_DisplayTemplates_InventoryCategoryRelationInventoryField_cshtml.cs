/*
 * Renders one inventory field of a configuration item as read-only HTML, choosing the markup by
 * the field's type. Execute reads the field definition from Model and the stored value from
 * ViewData["data"], plus ViewData["Product"] and ViewData["Vendor"] for the product-and-vendor
 * type. Scalar types are written as text inside a fieldValue block. Attachments and pictures
 * become per-file panels whose links come from MakeAttachmentHyperlink. Every rendering ends with
 * a script that binds a Fancybox image viewer to the picture links.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace ASP
{
    public class _Page_Areas_Inventory_Views_Shared_DisplayTemplates_InventoryCategoryRelationInventoryField_cshtml : WebViewPage<InventoryCategoryRelationInventoryField>
    {
        /// <summary>
        /// Builds a span holding a download link to ConfigurationItem/GetAttachment for the
        /// attachment's Id, plus a readable size; the caller inserts the result through Html.Raw,
        /// so only the file name is HTML-encoded here.
        /// </summary>
        public string MakeAttachmentHyperlink(ConfigurationItemAttachment att)
        {
            // Picks the unit by threshold: below 1024 the size is shown in B, below 1048576 in kB,
            // otherwise in MB, e.g. 512 gives "512&nbsp;B" and 2048 gives "2&nbsp;kB".
            string strLength = (att.ContentLength < 1024)
                ? string.Format("{0}&nbsp;B", att.ContentLength)
                : (att.ContentLength < 1048576)
                    ? string.Format("{0}&nbsp;kB", (att.ContentLength / 1024))
                    : string.Format("{0}&nbsp;MB", (att.ContentLength / 1048576));
            string displayNameWithSize = string.Format("({0})", strLength);
            string strDeleteUrl = "javascript:void(0)";

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The span id is "file" followed by the Id, the link text is the encoded real file
            // name, and the tooltip repeats that name with the exact byte count.
            sb.Append(string.Format(
                "<span id=\"{7}\" class=\"file\"><a href=\"{0}\" title=\"{1} ({2} B)\">{1}</a>&nbsp;<span class=\"size\">{3}</span></span>",
                Url.Action("GetAttachment", new { controller = "ConfigurationItem", area = "Inventory", id = att.Id }),
                System.Web.HttpUtility.HtmlEncode(att.RealFileName),
                att.ContentLength,
                displayNameWithSize,
                strDeleteUrl,
                att.Id,
                GlobalResources.Global.Delete,
                string.Format("file{0}", att.Id)));
            return sb.ToString();
        }

        public override void Execute()
        {
            // Pictures and Attachments go to the else branch; every other type gets the labelled
            // fieldValue block, and a type the switch below does not match leaves its span empty.
            if (Model.Field.Type != InventoryFieldTypeEnum.Pictures && Model.Field.Type != InventoryFieldTypeEnum.Attachments)
            {
                WriteLiteral("    <div class=\"fieldValue\">\r\n        <div><strong>");
                // ProductAndVendor is labelled with the localized Product caption rather than the
                // field name, because it renders a second Vendor row further down.
                if (Model.Field.Type == InventoryFieldTypeEnum.ProductAndVendor)
                {
                    Write(LocalResources.Inventory.ConfigurationItem.New.Product);
                }
                else
                {
                    Write(Model.Field.Name);
                }
                WriteLiteral(" :</strong></div>\r\n        <span>\r\n");
                switch (Model.Field.Type)
                {
                    case InventoryFieldTypeEnum.DateTime:
                        // Each case casts ViewData["data"] with "as", so a missing value or one of
                        // another type writes nothing instead of throwing.
                        if (ViewData["data"] as ConfigurationItemField != null)
                        {
                            Write((ViewData["data"] as ConfigurationItemField).ValueDateTime);
                        }
                        break;
                    case InventoryFieldTypeEnum.Decimal:
                        if (ViewData["data"] as ConfigurationItemField != null)
                        {
                            Write((ViewData["data"] as ConfigurationItemField).ValueDouble);
                        }
                        break;
                    case InventoryFieldTypeEnum.Checkbox:
                        if (ViewData["data"] as ConfigurationItemField != null)
                        {
                            // ValueBool is passed through Convert.ToBoolean and shown as the
                            // localized yes or no text.
                            Write(Convert.ToBoolean((ViewData["data"] as ConfigurationItemField).ValueBool) ? GlobalResources.Global.yes : GlobalResources.Global.no);
                        }
                        break;
                    case InventoryFieldTypeEnum.DropDown:
                        if (ViewData["data"] as ConfigurationItemField != null)
                        {
                            // For drop-downs the stored ValueInt is an item id; the first
                            // FieldItems entry with that ItemId supplies the displayed Item.Value,
                            // and no match writes nothing.
                            var listItem = (ViewData["data"] as ConfigurationItemField).FieldItems.FirstOrDefault(fr => fr.ItemId == ((ViewData["data"] as ConfigurationItemField).ValueInt));
                            if (listItem != null)
                            {
                                Write(listItem.Item.Value);
                            }
                        }
                        break;
                    case InventoryFieldTypeEnum.Number:
                        if (ViewData["data"] as ConfigurationItemField != null)
                        {
                            Write((ViewData["data"] as ConfigurationItemField).ValueInt);
                        }
                        break;
                    case InventoryFieldTypeEnum.Text:
                        if (ViewData["data"] as ConfigurationItemField != null)
                        {
                            Write((ViewData["data"] as ConfigurationItemField).ValueString);
                        }
                        break;
                    case InventoryFieldTypeEnum.Email:
                        if (ViewData["data"] as ConfigurationItemField != null)
                        {
                            Write((ViewData["data"] as ConfigurationItemField).ValueString);
                        }
                        break;
                    case InventoryFieldTypeEnum.ProductAndVendor:
                        // Writes the product name only when both the stored field value and a
                        // Product entry in ViewData are present.
                        if (ViewData["data"] as ConfigurationItemField != null && ViewData["Product"] != null)
                        {
                            Write((ViewData["Product"] as InventoryProduct).Name);
                        }
                        break;
                }
                WriteLiteral("        </span>\r\n    </div>\r\n");
                // ProductAndVendor needs a second block for the vendor after the product block has
                // been closed.
                if (Model.Field.Type == InventoryFieldTypeEnum.ProductAndVendor)
                {
                    WriteLiteral("        <div class=\"fieldValue\">\r\n            <div><strong>");
                    Write(LocalResources.Inventory.ConfigurationItem.New.Vendor);
                    WriteLiteral(" :</strong></div>\r\n            <span>\r\n");
                    // The vendor name is taken from ViewData["Vendor"] only when the stored field
                    // has a ValueVendorId.
                    if (ViewData["data"] as ConfigurationItemField != null && (ViewData["data"] as ConfigurationItemField).ValueVendorId.HasValue)
                    {
                        Write((ViewData["Vendor"] as InventoryVendor).Name);
                    }
                    WriteLiteral("            </span>\r\n        </div>\r\n");
                }
            }
            else
            {
                // File-type fields use a plain div without the fieldValue class, since their
                // content is a list of panels rather than a single value.
                WriteLiteral("    <div>\r\n        <div><strong>");
                Write(Model.Field.Name);
                WriteLiteral(" :</strong></div>\r\n        <span>\r\n");
                switch (Model.Field.Type)
                {
                    case InventoryFieldTypeEnum.Attachments:
                        if (ViewData["data"] as ConfigurationItemField != null)
                        {
                            WriteLiteral("                        <div style=\"clear:both;\"></div>\r\n");
                            WriteLiteral("                        <div class=\"image-line-knowledgebase\">\r\n");
                            // Emits one panel per attachment; the panel id is "attachment-guid"
                            // followed by the stored FileName, and the inner span reuses that same
                            // id.
                            foreach (ConfigurationItemAttachment cs in (ViewData["data"] as ConfigurationItemField).Attachments)
                            {
                                WriteLiteral("                            <div id=\"attachment-guid");
                                Write(cs.FileName);
                                WriteLiteral("\" class=\"panel-image\">\r\n                                <span id=\"attachment-guid");
                                Write(cs.FileName);
                                WriteLiteral("\" class=\"ticket-message-file\">");
                                // Html.Raw keeps the prebuilt link markup from being encoded a
                                // second time.
                                Write(Html.Raw(MakeAttachmentHyperlink(cs)));
                                WriteLiteral("</span>\r\n                            </div>\r\n");
                            }
                            WriteLiteral("\r\n                        </div>\r\n");
                        }
                        break;
                    case InventoryFieldTypeEnum.Pictures:
                        if (ViewData["data"] as ConfigurationItemField != null)
                        {
                            WriteLiteral("                        <div style=\"clear:both;\"></div>\r\n");
                            WriteLiteral("                        <div class=\"image-line-knowledgebase\">\r\n");
                            // Each picture gets the same download link as an attachment, plus a
                            // clickable thumbnail.
                            foreach (ConfigurationItemAttachment cs in (ViewData["data"] as ConfigurationItemField).Attachments)
                            {
                                WriteLiteral("                          <div id=\"attachment-guid");
                                Write(cs.FileName);
                                WriteLiteral("\" class=\"panel-image\">\r\n                                <div>\r\n");
                                WriteLiteral("                                    ");
                                Write(Html.Raw(MakeAttachmentHyperlink(cs)));
                                WriteLiteral("\r\n                                </div>\r\n                                <a href=\"");
                                // The anchor points at the full image and carries the
                                // fancybox-image class that the script below selects; the img tag
                                // loads the thumbnail action instead.
                                Write(Url.Action("GetAttachmentImage", new { controller = "ConfigurationItem", area = "Inventory", id = cs.Id }));
                                WriteLiteral("\" class=\"fancybox-image\"><img src=\"");
                                Write(Url.Action("GetAttachmentImageThumbnail", new { controller = "ConfigurationItem", area = "Inventory", id = cs.Id }));
                                WriteLiteral("\" alt=\"\" title=\"");
                                Write(cs.FileName);
                                WriteLiteral(" (");
                                Write(cs.ContentLength);
                                WriteLiteral(" B)\" class=\"image\" /></a>\r\n                            </div>\r\n");
                            }
                            WriteLiteral("\r\n                        </div>\r\n");
                        }
                        break;
                }
                WriteLiteral("        </span>\r\n    </div>\r\n");
            }
            WriteLiteral("\r\n");
            // The script is written after either branch, so it appears once per rendering of this
            // template. It binds Fancybox in image mode to every a.fancybox-image on the page, and
            // replaces the close, next and previous button templates.
            WriteLiteral("\r\n\r\n\r\n<script>\r\n    $(document).ready(function () {\r\n        /* Fancybox */\r\n        $(\"a.fancybox-image\").fancybox({\r\n            \"type\": \"image\",\r\n            tpl: {\r\n                closeBtn: '<a title=\"");
            // The button titles come from global resources, so the viewer controls follow the
            // current culture.
            Write(GlobalResources.Global.Close);
            WriteLiteral("\" class=\"fancybox-item fancybox-close\" href=\"javascript:;\"></a>',\r\n                next: '<a title=\"");
            Write(GlobalResources.Global.Next);
            WriteLiteral("\" class=\"fancybox-nav fancybox-next\" href=\"javascript:;\"><span></span></a>',\r\n                prev: '<a title=\"");
            Write(GlobalResources.Global.Previous);
            WriteLiteral("\" class=\"fancybox-nav fancybox-prev\" href=\"javascript:;\"><span></span></a>',\r\n            },\r\n        });\r\n    });\r\n</script>\r\n\r\n\r\n");
        }
    }
}
