/*
 * Imports configuration items from an uploaded CSV file in batches, creating or updating one item
 * per record. A file is first written in chunks by UploadAttachmentAjax into the App_Data import
 * folder; GetHeader then reads its column names, and SaveData is called repeatedly with a start
 * index and batch size. SaveData returns a ResultContainer whose LastIndex is the start index for
 * the next call and whose Result turns -1 once the file runs out. Every file access goes through
 * ResolveInsideFolder, so a name that resolves outside the import folder throws instead of
 * reaching the disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using HtmlAgilityPack;
using Requestor.Application.Core.Log;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using Requestor.Application.Interfaces;
using System.Globalization;
using LumenWorks.Framework.IO.Csv;

namespace Requestor.Application.Core.Inventory
{
    public static class InventoryImport
    {
        /// <summary>
        /// The temporary and final folders share one path, so an uploaded file is read in place by
        /// GetHeader and SaveData with no copy step.
        /// </summary>
        private const string ATTACHMENT_AJAX_TEMP_FOLDER_WEB = ("~/App_Data/InventoryImports");
        private const string ATTACHMENT_AJAX_FOLDER_WEB = ("~/App_Data/InventoryImports");
        private static string ATTACHMENT_AJAX_TEMP_FOLDER_DISK { get { return HostingEnvironment.MapPath(ATTACHMENT_AJAX_TEMP_FOLDER_WEB); } }
        private static string ATTACHMENT_AJAX_FOLDER_DISK { get { return HostingEnvironment.MapPath(ATTACHMENT_AJAX_FOLDER_WEB); } }

        /// <summary>
        /// Combines and normalises the path, then requires it to start with the base folder plus a
        /// trailing separator, so a sibling such as "Imports2" does not match "Imports" and "..\x"
        /// is rejected. The comparison ignores case.
        /// </summary>
        private static string ResolveInsideFolder(string baseFolder, string relativePath)
        {
            var basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(Path.Combine(baseFolder, relativePath));
            // A trailing separator is added to the candidate too, so passing the base folder
            // itself (an empty relative path) still passes the check.
            if (!(fullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar).StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("The path is outside of the folder.");
            }

            return fullPath;
        }

        public static void DeleteFile(string fileName)
        {
            var file = new FileInfo(ResolveInsideFolder(ATTACHMENT_AJAX_FOLDER_DISK, fileName));
            file.Delete();
        }

        public static bool FileExist(string identifierForAsyncAttachments)
        {
            return File.Exists(ResolveInsideFolder(ATTACHMENT_AJAX_FOLDER_DISK, identifierForAsyncAttachments));
        }

        /// <summary>
        /// Returns an empty list when the file does not exist.
        /// </summary>
        public static List<string> GetHeader(string identifierForAsyncAttachments, bool haveHeader, char separator)
        {
            List<string> fieldNames = new List<string>();
            var filePath = ResolveInsideFolder(ATTACHMENT_AJAX_FOLDER_DISK, identifierForAsyncAttachments);
            if (File.Exists(filePath))
            {
                using (CsvReader csv = new CsvReader(new StreamReader(filePath), haveHeader, separator))
                {
                    fieldNames.AddRange(csv.GetFieldHeaders());
                }
            }

            return fieldNames;
        }

        /// <summary>
        /// Reads records from startIndex onward and upserts each one as a configuration item in
        /// categoryId, matched by the name in column ciNameIndex. Optional columns set description,
        /// impact and location, and each selected column becomes one custom field value. A record
        /// that throws anywhere is counted in Failed and skipped, so one bad value does not stop
        /// the batch.
        /// </summary>
        public static ResultContainer SaveData(string identifierForAsyncAttachments, int startIndex, int count, int ciNameIndex, int? ciLocationIndex, int? ciImpactIndex, int? ciDescriptionIndex, IEnumerable<SelectedColumnContainer> selectedColumns, int categoryId, string dateFormat, bool haveHeader, char separator)
        {
            ResultContainer resultContainer = new ResultContainer();
            var _srvC = IoCWorker.Resolve<IInventoryService>();
            var _uow = IoCWorker.Resolve<IUnitOfWork>();
            // i counts records handled in this call minus one. With count 2, i takes the values 0,
            // 1 and 2 inside the loop, so up to three records are handled before i equals count.
            int i = -1;
            using (CsvReader reader = new CsvReader(new StreamReader(ResolveInsideFolder(ATTACHMENT_AJAX_FOLDER_DISK, identifierForAsyncAttachments)), haveHeader, separator))
            {
                reader.MoveTo(startIndex);
                // ReadNextRecord is evaluated before the count check, so it advances the reader
                // even on the pass where the loop stops.
                while (reader.ReadNextRecord() && i != count)
                {
                    i++;
                    try
                    {
                        // An existing item is one with the same name in the same category;
                        // otherwise a fresh entity is used.
                        var existingCI = _srvC.GetConfigurationItems(-1).FirstOrDefault(fr => fr.Name == reader[ciNameIndex] && fr.CategoryId == categoryId);
                        var ci = new ConfigurationItem();
                        if (existingCI != null)
                        {
                            ci = existingCI;
                        }

                        // Id 0 marks an entity not yet stored, which also chooses Add or Edit at
                        // the end.
                        if (ci.Id == 0)
                        {
                            ci.CreatedUTC = DateTime.UtcNow;
                            ci.From = ConfigurationItemFromEnum.Import;
                        }
                        else
                        {
                            ci.LastUpdatedAtUTC = DateTime.UtcNow;
                        }

                        if (ci.Fields == null)
                        {
                            ci.Fields = new List<ConfigurationItemField>();
                        }

                        // All existing field values are deleted and rebuilt from the selected
                        // columns. The list copy is taken so the deletions do not change the
                        // collection being walked.
                        var fields = ci.Fields.ToList();
                        if (fields.Count > 0)
                        {
                            for (var j = fields.Count - 1; j >= 0; j--)
                            {
                                _srvC.DeleteConfigurationItemField(fields[j]);
                            }
                        }

                        ci.CategoryId = categoryId;
                        ci.Name = reader[ciNameIndex];
                        // A missing description column clears any stored description rather than
                        // keeping it.
                        if (ciDescriptionIndex != null)
                        {
                            ci.Description = reader[ciDescriptionIndex.Value];
                        }
                        else
                        {
                            ci.Description = null;
                        }

                        if (ciImpactIndex != null)
                        {
                            var value = 0;
                            var strImpact = reader[ciImpactIndex.Value].ToString();
                            // A numeric cell is taken as an impact id and used only when that
                            // impact exists; an unknown id leaves ImpactId unchanged.
                            if (int.TryParse(strImpact, out value))
                            {
                                var impact = _srvC.GetImpact(value);
                                if (impact != null)
                                {
                                    ci.ImpactId = value;
                                }
                            }
                            else
                            {
                                var impact = _srvC.GetImpacts().FirstOrDefault(fr => fr.Text == strImpact);
                                if (impact != null)
                                {
                                    ci.ImpactId = impact.Id;
                                }
                                else
                                {
                                    // Unknown impact text creates a new impact placed after the
                                    // existing ones, its Position being the current impact count.
                                    ci.Impact = new InventoryImpact() { Text = strImpact, Position = _srvC.GetImpacts().Count() };
                                }
                            }
                        }
                        else
                        {
                            ci.ImpactId = null;
                        }

                        if (ciLocationIndex != null)
                        {
                            var value = 0;
                            var strImpact = reader[ciLocationIndex.Value].ToString();
                            // Same id-or-name lookup as for impact, but an unknown location name
                            // is not created and leaves LocationId unchanged.
                            if (int.TryParse(strImpact, out value))
                            {
                                var loc = _srvC.GetLocation(value);
                                if (loc != null)
                                {
                                    ci.LocationId = value;
                                }
                            }
                            else
                            {
                                var loc = _srvC.GetLocations().FirstOrDefault(fr => fr.Name == strImpact);
                                if (loc != null)
                                {
                                    ci.LocationId = loc.Id;
                                }
                            }
                        }
                        else
                        {
                            ci.LocationId = null;
                        }

                        // Columns with a null ColumnIndex are skipped. A conversion error in any
                        // typed case throws and marks the whole record as failed.
                        if (selectedColumns != null)
                        {
                            foreach (var selectedColumn in selectedColumns)
                            {
                                if (selectedColumn.ColumnIndex != null)
                                {
                                    var field = _srvC.GetInventoryField(selectedColumn.FieldId);
                                    if (field != null)
                                    {
                                        var tempField = new ConfigurationItemField() { FieldId = field.Id };
                                        switch (field.Type)
                                        {
                                            case InventoryFieldTypeEnum.Text: //string
                                                tempField.ValueString = reader[selectedColumn.ColumnIndex.Value].ToString();
                                                break;
                                            case InventoryFieldTypeEnum.Number: //integer
                                                tempField.ValueInt = Convert.ToInt32(reader[selectedColumn.ColumnIndex.Value].ToString());
                                                break;
                                            case InventoryFieldTypeEnum.Decimal: //float
                                                tempField.ValueDouble = Convert.ToDouble(reader[selectedColumn.ColumnIndex.Value].ToString());
                                                break;
                                            case InventoryFieldTypeEnum.Checkbox: //boolean
                                                tempField.ValueBool = Convert.ToBoolean(reader[selectedColumn.ColumnIndex.Value].ToString());
                                                break;
                                            case InventoryFieldTypeEnum.DateTime: //datetime
                                                // The date must match dateFormat exactly, parsed
                                                // with the invariant culture.
                                                tempField.ValueDateTime = DateTime.ParseExact(reader[selectedColumn.ColumnIndex.Value].ToString(), dateFormat, System.Globalization.CultureInfo.InvariantCulture);
                                                break;
                                            case InventoryFieldTypeEnum.DropDown: //list item
                                                var item = field.Items.FirstOrDefault(fr => fr.Value == reader[selectedColumn.ColumnIndex.Value].ToString());
                                                // A value not yet in the drop-down list is appended
                                                // with Index equal to the current item count and
                                                // saved at once, so it has an Id before the
                                                // selection entries below are built.
                                                if (item == null)
                                                {
                                                    if (field.Items == null)
                                                    {
                                                        field.Items = new List<InventoryFieldItem>();
                                                    }

                                                    item = new InventoryFieldItem() { Value = reader[selectedColumn.ColumnIndex.Value].ToString(), Index = field.Items.Count };
                                                    field.Items.Add(item);
                                                    _uow.SaveChanges();
                                                }

                                                if (tempField.FieldItems == null)
                                                {
                                                    tempField.FieldItems = new List<ConfigurationItemFieldItem>();
                                                }

                                                // One selection entry is written per list item, with
                                                // CheckBoxValue true only for the matched item, and
                                                // ValueInt stores that item's Id.
                                                foreach (InventoryFieldItem fi in field.Items)
                                                {
                                                    tempField.FieldItems.Add(new ConfigurationItemFieldItem()
                                                    {
                                                        ItemId = fi.Id,
                                                        CheckBoxValue = fi.Id == item.Id
                                                    });
                                                }

                                                tempField.ValueInt = item.Id;
                                                break;
                                        }

                                        ci.Fields.Add(tempField);
                                    }
                                }
                            }
                        }

                        if (ci.Id != 0)
                        {
                            resultContainer.Updated++;
                            _srvC.EditConfigurationItem(ci);
                        }
                        else
                        {
                            resultContainer.Inserted++;
                            _srvC.AddConfigurationItem(ci);
                        }
                    }
                    catch (Exception)
                    {
                        resultContainer.Failed++;
                    }
                }

                // Count is the number of records handled and LastIndex is the start index for the
                // next batch, for example startIndex 10 with i 2 gives Count 3 and LastIndex 13.
                resultContainer.Count = i + 1;
                resultContainer.LastIndex = startIndex + i + 1;
                // Result becomes -1 when no further record can be read and the batch stopped
                // before reaching count, telling the caller the file is done; otherwise it stays
                // 0.
                if (!reader.ReadNextRecord() && i != count)
                {
                    resultContainer.Result = -1;
                }
            }

            return resultContainer;
        }

        public static byte[] LoadFile(string fileName)
        {
            return File.ReadAllBytes(new FileInfo(ResolveInsideFolder(ATTACHMENT_AJAX_FOLDER_DISK, fileName)).FullName);
        }
        /// <summary>
        /// Chunk null or 0 creates or truncates the file; any later chunk is appended to it. The
        /// stored name is the identifier plus the uploaded file's extension.
        /// </summary>
        public static string UploadAttachmentAjax(int? chunk, string identifierForAsyncAttachments, HttpPostedFileBase fileUpload)
        {
            var tempDirInfo = new DirectoryInfo(ATTACHMENT_AJAX_TEMP_FOLDER_DISK);
            if (!tempDirInfo.Exists)
            {
                tempDirInfo.Create();
            }

            string directoryPath = (tempDirInfo.FullName);
            chunk = chunk ?? 0;
            using (var fs = new FileStream(ResolveInsideFolder(directoryPath, identifierForAsyncAttachments + Path.GetExtension(fileUpload.FileName)), chunk == 0 ? FileMode.Create : FileMode.Append))
            {
                // The whole chunk is read into one buffer sized to the input stream's length with
                // a single Read call.
                var buffer = new byte[fileUpload.InputStream.Length];
                fileUpload.InputStream.Read(buffer, 0, buffer.Length);
                fs.Write(buffer, 0, buffer.Length);
            }

            return "Files were uploaded successfully!";
        }
    }

    /// <summary>
    /// Batch outcome of SaveData: Result is -1 at end of file and 0 otherwise, and Updated,
    /// Inserted and Failed count per record.
    /// </summary>
    public class ResultContainer
    {
        public int Result { get; set; }
        public int Count { get; set; }
        public int LastIndex { get; set; }
        public int Updated { get; set; }
        public int Inserted { get; set; }
        public int Failed { get; set; }
    }

    /// <summary>
    /// Maps an inventory field to a CSV column index; a null index means the field is not imported.
    /// </summary>
    public class SelectedColumnContainer
    {
        public int FieldId { get; set; }
        public int? ColumnIndex { get; set; }
    }
}
