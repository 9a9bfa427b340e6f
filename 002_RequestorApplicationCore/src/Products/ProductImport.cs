/*
 * Turns an uploaded CSV file into a list of products for import. The constructor points the upload
 * base class at its own product folders. GetData then reads the named file from the base class's
 * disk folder, applies the caller's column mapping to each data row, and returns one ImportProduct
 * per row. Name, code, description and color come from CSV columns chosen by index, while category
 * and font icon are fixed values from the settings copied into every product. A name that resolves
 * outside the folder, or a missing file, gives an empty product list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;

using Requestor.Application.Core.UploadHelper;
using CsvHelper;
using CsvHelper.Configuration;
using CsvConfiguration = CsvHelper.Configuration.Configuration;

namespace Requestor.Application.Core.Products
{
    public class ProductImport : BaseFileAttachment
    {

        public ProductImport()
        {
            ATTACHMENT_AJAX_FOLDER_WEB = "~/App_Data/product-import-ajax";
            ATTACHMENT_AJAX_TEMP_FOLDER_WEB = "~/App_Data/product-import-ajax-temp";
        }

        // Product

        public enum ProductImportFieldTypeEnum
        {
            Name,
            Code,
            Category,
            Description,
            Color,
            FontIcon
        }

        /// <summary>
        /// One mapping entry. SelectedHeaderId is the zero-based CSV column for the text fields,
        /// while CategoryId and FontIconName carry the fixed value for the Category and FontIcon
        /// types.
        /// </summary>
        public class ProductSelectedColumnContainer
        {
            public ProductImportFieldTypeEnum FieldType { get; set; }
            public int? SelectedHeaderId { get; set; }
            public int? CategoryId { get; set; }
            public string FontIconName { get; set; }
        }

        public Import.ImportXml GetData(string fileName, bool haveHeader, char separator, List<ProductSelectedColumnContainer> settings)
        {
            Import.ImportXml importXml = new Import.ImportXml();
            importXml.Products = new List<Import.ImportProduct>();

            string filePath = GetPathInFolder(ATTACHMENT_AJAX_FOLDER_DISK, fileName);

            if (filePath != null && File.Exists(filePath))
            {
                // A separator of '\0' means none was chosen, so CsvHelper's default delimiter
                // applies; otherwise the given character is the delimiter.
                using (var csv = new CsvReader((separator.ToString() != "\0") ? new CsvParser(new StreamReader(filePath), new CsvConfiguration()
                {
                    Delimiter = separator.ToString(),
                    HasHeaderRecord = haveHeader
                }) : new CsvParser(new StreamReader(filePath), new CsvConfiguration()
                {
                    HasHeaderRecord = haveHeader
                })))
                {
                    // CsvHelper reads the header line only when asked to.
                    if (haveHeader) { csv.Read(); csv.ReadHeader(); }
                    // When haveHeader is set, the header row has already been consumed, so this
                    // loop sees data rows only. Each row yields one product even if no mapping
                    // fills any of its fields.
                    while (csv.Read())
                    {
                        var product = new Import.ImportProduct();

                        // Mappings are applied in list order, so a later entry of the same type
                        // overwrites an earlier one. Entries missing the value they need are
                        // skipped: Category without CategoryId, FontIcon without a name, and any
                        // other type without a column index.
                        foreach (ProductSelectedColumnContainer column in settings)
                        {
                            if (column.FieldType == ProductImportFieldTypeEnum.Category)
                            {
                                if (!column.CategoryId.HasValue)
                                {
                                    continue;
                                }
                            }
                            if (column.FieldType == ProductImportFieldTypeEnum.FontIcon)
                            {
                                if (string.IsNullOrEmpty(column.FontIconName)) 
                                {
                                    continue;
                                }
                            }

                            if (column.FieldType != ProductImportFieldTypeEnum.FontIcon && column.FieldType != ProductImportFieldTypeEnum.Category)
                            {
                                if (!column.SelectedHeaderId.HasValue)
                                {
                                    continue;
                                }
                            }

                            switch (column.FieldType)
                            {
                                case ProductImportFieldTypeEnum.Name:
                                    // Only the name is trimmed; the other CSV values are copied as
                                    // read.
                                    product.Name = csv[column.SelectedHeaderId.Value].Trim();
                                    break;
                                case ProductImportFieldTypeEnum.Code:
                                    product.Code = csv[column.SelectedHeaderId.Value];
                                    break;
                                case ProductImportFieldTypeEnum.Category:
                                    product.CategoryId = column.CategoryId;
                                    break;
                                case ProductImportFieldTypeEnum.Description:
                                    product.Description = csv[column.SelectedHeaderId.Value];
                                    break;
                                case ProductImportFieldTypeEnum.Color:
                                    product.Color = csv[column.SelectedHeaderId.Value];
                                    break;
                                case ProductImportFieldTypeEnum.FontIcon:
                                    product.FontIcon = column.FontIconName;
                                    break;
                            }
                        }

                        importXml.Products.Add(product);
                    }
                }
            }

            return importXml;
        }

        /// <summary>
        /// Uses the same containment check as the import folder helper, but returns null instead of
        /// throwing when the name resolves outside the folder. GetData treats that null as a
        /// missing file.
        /// </summary>
        private static string GetPathInFolder(string folder, string fileName)
        {
            string folderPath = Path.GetFullPath(folder);
            if (!folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                folderPath += Path.DirectorySeparatorChar;
            }
            string filePath = Path.GetFullPath(Path.Combine(folderPath, fileName));
            return filePath.StartsWith(folderPath, StringComparison.OrdinalIgnoreCase) ? filePath : null;
        }
    }
}
