/*
 * Turns an uploaded delimited file into an ImportXml of customers, using column mappings chosen by
 * the user. The constructor points the inherited upload folders at the customer import locations.
 * CombineInside keeps the requested file inside that folder. GetData reads every data row through
 * CsvHelper and applies each CustomerSelectedColumnContainer to fill one ImportCustomer per row.
 * Single-value fields copy one cell, while Email, Phone and Tags collect cells from several
 * columns. TimeZone takes its value from the mapping rather than the file.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvConfiguration = CsvHelper.Configuration.Configuration;
using Requestor.Application.Core.Import;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Requestor.Application.Core.Customers
{
    public class CustomerImport : UploadHelper.BaseFileAttachment
    {
        public CustomerImport()
        {
            ATTACHMENT_AJAX_FOLDER_WEB = "~/App_Data/customer-import-ajax";
            ATTACHMENT_AJAX_TEMP_FOLDER_WEB = "~/App_Data/customer-import-ajax-temp";
        }

        /// <summary>
        /// Rejects any relativePath that resolves outside baseFolder plus a trailing separator, for
        /// example "..\other.csv".
        /// </summary>
        private static string CombineInside(string baseFolder, string relativePath)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Path is outside of the expected folder.", nameof(relativePath));
            }

            return fullPath;
        }

        /// <summary>
        /// Builds one ImportCustomer per data row. If the file does not exist, the result holds an
        /// empty Customers list rather than null.
        /// </summary>
        public ImportXml GetData(string fileName, bool haveHeader, char separator, List<CustomerSelectedColumnContainer> settings)
        {
            ImportXml toReturn = new ImportXml();
            toReturn.Customers = new List<ImportCustomer>();
            string filePath = CombineInside(ATTACHMENT_AJAX_FOLDER_DISK, fileName);
            if (File.Exists(filePath))
            {
                // A separator of '\0' keeps CsvHelper's default delimiter; any other character
                // becomes the delimiter.
                CsvReader csvReader = new CsvReader(separator == '\0' ? new CsvParser(new StreamReader(filePath), new CsvConfiguration() { HasHeaderRecord = haveHeader }) : new CsvParser(new StreamReader(filePath), new CsvConfiguration() { Delimiter = separator.ToString(), HasHeaderRecord = haveHeader }));
                using (csvReader)
                {
                    // Every row produces one ImportCustomer, even when no setting maps a value
                    // into it.
                    // CsvHelper reads the header line only when asked to.
                    if (haveHeader) { csvReader.Read(); csvReader.ReadHeader(); }
                    while (csvReader.Read())
                    {
                        ImportCustomer importCustomer = new ImportCustomer();

                        foreach (CustomerSelectedColumnContainer setting in settings)
                        {
                            // A setting is applied only when it selects at least one column. This
                            // holds even for TimeZone, whose value does not come from a cell.
                            if (setting.SelectedHeaderId != null || (setting.SelectedHeaderIds != null && setting.SelectedHeaderIds.Any()))
                            {
                                switch (setting.FieldType)
                                {
                                    // Single-value fields read SelectedHeaderId.Value, so for
                                    // these types the single index must be set, not just
                                    // SelectedHeaderIds.
                                    case CustomerFieldTypeEnum.City:
                                        importCustomer.City = csvReader[setting.SelectedHeaderId.Value];
                                        break;
                                    case CustomerFieldTypeEnum.Description:

                                        importCustomer.Description = csvReader[setting.SelectedHeaderId.Value];
                                        break;
                                    case CustomerFieldTypeEnum.Domain:
                                        importCustomer.EmailDomains = csvReader[setting.SelectedHeaderId.Value];
                                        break;
                                    case CustomerFieldTypeEnum.Email:
                                        importCustomer.Emails = new List<string>();
                                        foreach (int item in setting.SelectedHeaderIds)
                                        {
                                            foreach (string item2 in csvReader[item].Split(' '))
                                            {
                                                importCustomer.Emails.Add(item2);
                                            }
                                        }
                                        break;
                                    case CustomerFieldTypeEnum.Name:
                                        importCustomer.Name = csvReader[setting.SelectedHeaderId.Value];
                                        break;
                                    case CustomerFieldTypeEnum.Phone:
                                        // Adds one unsplit entry per selected column. As with
                                        // Email, a later Phone setting replaces the list.
                                        importCustomer.Telephones = new List<string>();
                                        foreach (int item in setting.SelectedHeaderIds)
                                        {
                                            importCustomer.Telephones.Add(csvReader[item]);
                                        }
                                        break;
                                    case CustomerFieldTypeEnum.Tags:
                                        importCustomer.Tags = new List<string>();
                                        foreach (int item in setting.SelectedHeaderIds)
                                        {
                                            importCustomer.Tags.Add(csvReader[item]);
                                        }
                                        break;
                                    case CustomerFieldTypeEnum.TimeZone:
                                        // Uses the Id of the mapping's TimeZone, not any cell of
                                        // the row.
                                        importCustomer.TimeZoneId = setting.TimeZone.Id;
                                        break;
                                    case CustomerFieldTypeEnum.Custom:
                                        // Custom values are keyed by the setting's Id and need a
                                        // single column. A setting that fills only
                                        // SelectedHeaderIds adds nothing here.
                                        if (setting.SelectedHeaderId != null)
                                        {
                                            importCustomer.Fields.Add(setting.Id, csvReader[setting.SelectedHeaderId.Value]);
                                        }
                                        break;
                                    case CustomerFieldTypeEnum.PostalCode:
                                        importCustomer.PostalCode = csvReader[setting.SelectedHeaderId.Value];
                                        break;
                                    case CustomerFieldTypeEnum.StreetNumber:
                                        importCustomer.StreetNo = csvReader[setting.SelectedHeaderId.Value];
                                        break;
                                    case CustomerFieldTypeEnum.Www:
                                        importCustomer.Www = csvReader[setting.SelectedHeaderId.Value];
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                        toReturn.Customers.Add(importCustomer);

                    }
                }
            }

            return toReturn;

        }


        /// <summary>
        /// One user mapping from a customer field to CSV column positions. GetData reads FieldType,
        /// Id, the column indexes and TimeZone from it.
        /// </summary>
        public class CustomerSelectedColumnContainer
        {
            public int Id { get; set; }
            public CustomerFieldTypeEnum FieldType { get; set; }
            public CustomFieldTypeEnum? CustomFieldType { get; set; }
            /// <summary>
            /// Zero-based column position for single-value fields and Custom.
            /// </summary>
            public int? SelectedHeaderId { get; set; }
            /// <summary>
            /// Column positions for Email, Phone and Tags, read in list order.
            /// </summary>
            public List<int> SelectedHeaderIds { get; set; }
            public TimeZoneInfo TimeZone { get; set; }
        }

    }
}
