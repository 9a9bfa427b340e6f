/*
 * Merges the values of one column of an uploaded delimited file into a list of custom form field
 * items. The constructor points the inherited upload folders at the customer import locations.
 * CombineInside keeps the requested file inside the upload folder. SaveData appends new titles
 * with rising indexes and, when duplicity checking is on, re-enables matched items and disables
 * those the file no longer names.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvConfiguration = CsvHelper.Configuration.Configuration;
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Requestor.Application.Core.CustomerForm
{
    public class CustomerFormAttachment : UploadHelper.BaseFileAttachment
    {
        public CustomerFormAttachment()
        {
            ATTACHMENT_AJAX_FOLDER_WEB = "~/App_Data/customer-import-ajax";
            ATTACHMENT_AJAX_TEMP_FOLDER_WEB = "~/App_Data/customer-import-ajax-temp";
        }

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
        /// fieldItems is passed by ref, so a caller passing null gets back the new list created
        /// below.
        /// </summary>
        public void SaveData(string fileName, int nameIndex, bool haveHeader, bool checkDuplicity, char separator, ref List<CustomFormFieldItem> fieldItems)
        {
            if (fieldItems == null)
            {
                fieldItems = new List<CustomFormFieldItem>();
            }

            // New items continue after the highest existing Index, not after Count, so indexes 0
            // and 3 make the next one 4.
            int custFieldItemIndex = fieldItems == null || fieldItems.Count == 0 ? 0 : fieldItems.Max(mx => mx.Index) + 1;

            HashSet<string> existingTitle = new HashSet<string>();

            string filePath = CombineInside(ATTACHMENT_AJAX_FOLDER_DISK, fileName);
            // A separator of '\0' leaves CsvHelper's default delimiter in place; any other
            // character becomes the delimiter.
            CsvReader csvReader = new CsvReader(separator == '\0' ? new CsvParser(new StreamReader(filePath), new CsvConfiguration() { HasHeaderRecord = haveHeader }) : new CsvParser(new StreamReader(filePath), new CsvConfiguration() { Delimiter = separator.ToString(), HasHeaderRecord = haveHeader }));
            using (csvReader)
            {
                // CsvHelper reads the header line only when asked to.
                if (haveHeader) { csvReader.Read(); csvReader.ReadHeader(); }
                while (csvReader.Read())
                {
                    // nameIndex is a zero-based column position. Empty cells are skipped, but a
                    // cell of spaces passes this check and is trimmed to an empty title.
                    if (!string.IsNullOrEmpty(csvReader[nameIndex]))
                    {
                        // Titles match by exact, case-sensitive comparison after trimming. Without
                        // checkDuplicity, every non-empty cell is appended, repeats included, and
                        // no Disabled flag is touched.
                        if (!fieldItems.Any(an => an.Title == csvReader[nameIndex].Trim()) || !checkDuplicity)
                        {
                            fieldItems.Add(new CustomFormFieldItem() { Title = csvReader[nameIndex].Trim(), Index = custFieldItemIndex });
                            custFieldItemIndex++;
                        }
                        else
                        {
                            // A title already in the list is re-enabled instead of being added
                            // again.
                            fieldItems.First(an => an.Title == csvReader[nameIndex].Trim()).Disabled = false;
                        }

                        if (checkDuplicity && !existingTitle.Contains(csvReader[nameIndex].Trim()))
                        {
                            existingTitle.Add(csvReader[nameIndex].Trim());
                        }
                    }
                }

                // With checkDuplicity, items whose titles were not found in the file are disabled;
                // without it, no item is disabled.
                foreach (CustomFormFieldItem toDisable in fieldItems.Where(cffi => checkDuplicity && !existingTitle.Contains(cffi.Title)))
                {
                    toDisable.Disabled = true;
                }
            }
        }
    }
}
