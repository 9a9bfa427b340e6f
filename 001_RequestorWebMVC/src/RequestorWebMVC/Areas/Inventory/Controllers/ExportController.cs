/*
 * Builds a semicolon-separated CSV of the configuration items in one inventory category, with the
 * columns chosen on a form. The GET Index fills the category drop-down, and LoadCategoryFields
 * renders a category's field checkboxes as a partial view. The POST Index writes a header row into
 * a memory stream and, while doing so, collects the chosen field items into a list. It then writes
 * one row per item, walking that list in the same order so that cells line up under their headers.
 * WriteValue formats every cell, putting quotes around any non-numeric value.
 */
using Requestor.Domain.Model.Entities;
using System.Web.Mvc;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Inventory.Models;
using Requestor.Application.Interfaces;
using System;
using RequestorWebMVC.Models.Attributes;
using System.IO;
using System.Text;

namespace RequestorWebMVC.Areas.Inventory.Controllers
{
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class ExportController : Controller
    {
        private readonly IInventoryService _inventoryService;

        public ExportController(IInventoryService inventoryService)
        {
            _inventoryService = inventoryService;
        }

        public ActionResult Index()
        {
            var model = new ExportModel();
            // Each option shows the category name and posts back its Id as a string; the
            // failed-validation path of the POST rebuilds the list the same way, since it is not
            // part of the posted model.
            model.Categories = _inventoryService.GetInventoryCategories().Select(sl => new SelectListItem() { Text = sl.Name, Value = sl.Id.ToString() }).ToList();

            return View(model);
        }

        [HttpPost]
        public ActionResult Index(ExportModel model)
        {
            // Every header cell and data cell is joined with this character rather than a comma.
            var separator = ';';
            if (ModelState.IsValid)
            {
                // This stays an unexecuted query until the row loop enumerates it, after the
                // header is complete.
                var query = _inventoryService.GetConfigurationItemsAsIQueryable().Where(wh => wh.CategoryId == model.CategoryId);
                using (var memoryStream = new MemoryStream())
                {
                    // Holds the chosen field items in header order; the row loop writes one cell
                    // group per entry. A ProductAndVendor item is added once even when it produces
                    // two columns.
                    var selecteds = new List<FieldItemValueExportModel>();
                    // Encoding.UTF8 makes the writer emit a byte-order mark at the start of the
                    // stream.
                    using (var writer = new StreamWriter(memoryStream, Encoding.UTF8))
                    {
                        // Tells whether a separator must come before the next cell, so no row
                        // starts with a separator.
                        var atLeastOneFieldWritten = false;
                        // The fixed columns come in the order Name, Impact, Location, Description,
                        // with labels taken from resources; the row loop must keep this order.
                        if (model.Name)
                        {
                            if (atLeastOneFieldWritten)
                            {
                                writer.Write(separator);
                            }
                            atLeastOneFieldWritten = true;
                            WriteValue(writer, LocalResources.Inventory.Export.Index.Name);
                        }
                        if (model.Impact)
                        {
                            if (atLeastOneFieldWritten)
                            {
                                writer.Write(separator);
                            }
                            atLeastOneFieldWritten = true;
                            WriteValue(writer, LocalResources.Inventory.Export.Index.Impact);
                        }
                        if (model.Location)
                        {
                            if (atLeastOneFieldWritten)
                            {
                                writer.Write(separator);
                            }
                            atLeastOneFieldWritten = true;
                            WriteValue(writer, LocalResources.Inventory.Export.Index.Location);
                        }

                        if (model.Description)
                        {
                            if (atLeastOneFieldWritten)
                            {
                                writer.Write(separator);
                            }
                            atLeastOneFieldWritten = true;
                            WriteValue(writer, LocalResources.Inventory.Export.Index.Description);
                        }

                        // Nested iteration order over categories and their items sets the order of
                        // the custom columns.
                        foreach (var category in model.FieldValues)
                        {
                            foreach (var fieldItem in category.Items)
                            {
                                // An ordinary field adds a single column, and only when its
                                // checkbox is ticked.
                                if (fieldItem.Type != TypeEnum.ProductAndVendor)
                                {
                                    if (fieldItem.Selected)
                                    {
                                        if (atLeastOneFieldWritten)
                                        {
                                            writer.Write(separator);
                                        }

                                        atLeastOneFieldWritten = true;
                                        WriteValue(writer, fieldItem.Name);
                                        selecteds.Add(fieldItem);
                                    }
                                }
                                else
                                {
                                    // A ProductAndVendor field can add a Product column, a Vendor
                                    // column or both, in that order. For example, Selected true
                                    // and SelectedVendor false gives only a Product header.
                                    if (fieldItem.Selected || fieldItem.SelectedVendor)
                                    {
                                        if (fieldItem.Selected)
                                        {
                                            if (atLeastOneFieldWritten)
                                            {
                                                writer.Write(separator);
                                            }
                                            atLeastOneFieldWritten = true;

                                            WriteValue(writer, LocalResources.Inventory.ConfigurationItem.New.Product);
                                        }

                                        if (fieldItem.SelectedVendor)
                                        {
                                            if (atLeastOneFieldWritten)
                                            {
                                                writer.Write(separator);
                                            }
                                            atLeastOneFieldWritten = true;

                                            WriteValue(writer, LocalResources.Inventory.ConfigurationItem.New.Vendor);
                                        }

                                        selecteds.Add(fieldItem);
                                    }
                                }
                            }
                        }

                        // Ends the header row; with nothing ticked, the header is an empty line.
                        writer.WriteLine();

                        atLeastOneFieldWritten = false;
                        foreach (var cnfgItem in query)
                        {
                            // Reset for each item so that every row starts without a leading
                            // separator.
                            atLeastOneFieldWritten = false;
                            if (model.Name)
                            {
                                if (atLeastOneFieldWritten)
                                {
                                    writer.Write(separator);
                                }
                                atLeastOneFieldWritten = true;
                                WriteValue(writer, cnfgItem.Name);
                            }
                            if (model.Impact)
                            {
                                if (atLeastOneFieldWritten)
                                {
                                    writer.Write(separator);
                                }
                                atLeastOneFieldWritten = true;
                                // The separator has already been written, so an item without an
                                // impact still keeps the column, as an empty cell with no quotes.
                                if (cnfgItem.ImpactId != null)
                                {
                                    WriteValue(writer, cnfgItem.Impact.Text);

                                }
                            }
                            if (model.Location)
                            {
                                if (atLeastOneFieldWritten)
                                {
                                    writer.Write(separator);
                                }
                                atLeastOneFieldWritten = true;
                                if (cnfgItem.LocationId != null)
                                {
                                    WriteValue(writer, cnfgItem.Location.Name);

                                }
                            }
                            if (model.Description)
                            {
                                if (atLeastOneFieldWritten)
                                {
                                    writer.Write(separator);
                                }
                                atLeastOneFieldWritten = true;
                                // A null description still goes through WriteValue and so becomes
                                // a pair of quote characters.
                                WriteValue(writer, cnfgItem.Description);

                            }


                            // Each chosen field gets a separator before its cells, matching the
                            // header built from the same list.
                            foreach (var select in selecteds)
                            {
                                if (atLeastOneFieldWritten)
                                {
                                    writer.Write(separator);
                                }

                                // If the item has no value stored for this field, nothing follows
                                // the separator and the cell stays empty.
                                var field = cnfgItem.Fields.FirstOrDefault(fr => fr.FieldId == select.Id);
                                if (field != null)
                                {
                                    // Formatting follows the type of the stored field, not the
                                    // Type on the posted item used for the header.
                                    switch (field.Field.Type)
                                    {
                                        case InventoryFieldTypeEnum.DateTime:
                                            {
                                                WriteValue(writer, field.ValueDateTime);
                                                break;
                                            }
                                        case InventoryFieldTypeEnum.Decimal:
                                            {
                                                WriteValue(writer, field.ValueDouble);
                                                break;
                                            }
                                        case InventoryFieldTypeEnum.Checkbox:
                                            {
                                                // A bool is not in WriteValue's numeric list, so it
                                                // is written quoted as "True" or "False".
                                                WriteValue(writer, field.ValueBool);
                                                break;
                                            }
                                        case InventoryFieldTypeEnum.Number:
                                            {
                                                // A nullable int that has a value boxes to a plain
                                                // int, so it is written unquoted; a null one boxes
                                                // to null and becomes "".
                                                WriteValue(writer, field.ValueInt);
                                                break;
                                            }
                                        case InventoryFieldTypeEnum.Textarea:
                                        case InventoryFieldTypeEnum.Text:
                                            {
                                                WriteValue(writer, field.ValueString);
                                                break;
                                            }
                                        case InventoryFieldTypeEnum.ProductAndVendor:
                                            {
                                                // The product name is looked up through the service
                                                // by the id held in ValueInt; an unknown id leaves
                                                // the cell empty.
                                                if (select.Selected)
                                                {
                                                    if (field.ValueInt != null)
                                                    {
                                                        var product = _inventoryService.GetProduct(field.ValueInt.Value);
                                                        if (product != null)
                                                        {
                                                            WriteValue(writer, product.Name);
                                                        }
                                                    }
                                                }

                                                // This inner separator is written only when both
                                                // columns were put in the header.
                                                if (select.Selected && select.SelectedVendor)
                                                {
                                                    writer.Write(separator);
                                                }

                                                if (select.SelectedVendor)
                                                {
                                                    if (field.ValueVendorId != null)
                                                    {
                                                        var vendor = _inventoryService.GetVendor(field.ValueVendorId.Value);
                                                        if (vendor != null)
                                                        {
                                                            WriteValue(writer, vendor.Name);
                                                        }
                                                    }
                                                }

                                                break;
                                            }
                                        case InventoryFieldTypeEnum.DropDown:
                                            {
                                                if (field.ValueInt != null)
                                                {
                                                    // For a drop-down, ValueInt holds the chosen ItemId,
                                                    // and the exported text is that item's Value.
                                                    var fItem = field.FieldItems.FirstOrDefault(fr => fr.ItemId == field.ValueInt);
                                                    if (fItem != null)
                                                    {
                                                        WriteValue(writer, fItem.Item.Value);
                                                    }
                                                }
                                                break;
                                            }
                                        default:
                                            break;
                                    }
                                }
                                // Set after every group, even one that wrote nothing, so the next
                                // group is still preceded by a separator.
                                atLeastOneFieldWritten = true;
                            }

                            writer.WriteLine();
                        }
                    }

                    // This runs after the writer's using block, whose dispose flushes the buffered
                    // text into the stream; MemoryStream.ToArray still works after the stream is
                    // closed.
                    return File(memoryStream.ToArray(), "text/csv", "Export.csv");
                }
            }
            // Invalid input: the drop-down is rebuilt and the form is shown again with the posted
            // choices.
            model.Categories = _inventoryService.GetInventoryCategories().Select(sl => new SelectListItem() { Text = sl.Name, Value = sl.Id.ToString() }).ToList();

            return View(model);
        }

        public PartialViewResult LoadCategoryFields(int id)
        {
            // This is null when no category has this id, and the partial receives that null as its
            // model.
            var category = _inventoryService.GetInventoryCategoriesAsIQueryable().FirstOrDefault(fr => fr.Id == id);
            return PartialView("_CategoryFields", category);
        }
        /// <summary>
        /// Writes one cell with no separator. Numeric boxed values are written bare, and everything
        /// else is wrapped in quotes with inner quotes doubled. For example, 5 gives 5, He said
        /// "hi" gives "He said ""hi""", and null gives "".
        /// </summary>
        void WriteValue(StreamWriter writer, object value)
        {
            bool isNumber = value is sbyte
                    || value is byte
                    || value is short
                    || value is ushort
                    || value is int
                    || value is uint
                    || value is long
                    || value is ulong
                    || value is float
                    || value is double
                    || value is decimal;

            if (isNumber == false)
            {
                writer.Write("\"");
            }

            if (value != null)
            {
                writer.Write(value.ToString().Replace("\"", "\"\""));
            }

            if (isNumber == false)
            {
                writer.Write("\"");
            }
        }
    }
}
