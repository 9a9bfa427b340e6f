/*
 * Defines plain data classes describing imported products, companies, customers, custom forms,
 * groups and knowledge-base articles; several are shaped for XmlSerializer through array item
 * names and ignored members. The Import class manages the uploaded import file on disk.
 * UploadImportXmlAjax writes it chunk by chunk under App_Data/Imports, GetImportXml reads the
 * assembled bytes, and FinishImportXml either renames it to the next ImportXmlNNNN.xml name or
 * deletes it. All three resolve the client-supplied identifier through GetPathInFolder, which
 * rejects names that resolve outside the folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Application.Core.Utils;
using System.Xml.Serialization;
using System.IO;
using System.Web.UI;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq.Expressions;
using System.Web.Hosting;

namespace Requestor.Application.Core.Import
{
    public class ImportProduct
    {
        public string Name;
        public string Code;
        public int? CategoryId;
        public string Description;
        public string Color;
        public string FontIcon;
    }

    public class ImportCompany
    {
        public string Name;
        public string Phones;
        public string Emails;
        public string Web;

        public string StreetNo;
        public string City;
        public string PostalCode;
        public string CountryCode;
    }

    public class ImportCustomer
    {
        /// <summary>
        /// Fields starts as an empty dictionary, so callers can add entries without a null check.
        /// </summary>
        public ImportCustomer()
        {
            Fields = new Dictionary<int, string>();
        }

        public string Name;

        public string Description;

        public bool? Disabled;

        public string Location;

        public string City;

        public string EmailDomains;

        public List<string> Emails;

        public List<string> Telephones;

        public List<string> Tags;

        public string StreetNo;

        public string Www;

        public string TimeZoneId;

        public string PostalCode;

        public string CountryCode;

        public string IdentificationNumber;

        public string TaxIdentificationNumber;

        /// <summary>
        /// XmlSerializer cannot serialize a Dictionary, so this member is left out of the XML and
        /// exists only in memory.
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, string> Fields;
    }

    public class ImportCustomForm
    {
        public string Name;

        /// <summary>
        /// Each list entry is serialized as a CustomField element.
        /// </summary>
        [XmlArrayItem("CustomField")]
        public List<ImportCustomField> CustomFields;
    }

    public class Import
    {
        private const string IMPORT_AJAX_TEMP_FOLDER_WEB = "~/App_Data/Imports";
        
        /// <summary>
        /// The path is resolved through MapPath on every access, so it needs a running hosting
        /// environment.
        /// </summary>
        private static string IMPORT_AJAX_TEMP_FOLDER_DISK
        {
            get
            {
                return HostingEnvironment.MapPath(IMPORT_AJAX_TEMP_FOLDER_WEB);
            }
        }

        public static string UploadImportXmlAjax(int? chunk, string identifierForAsyncAttachments, HttpPostedFileBase fileUpload)
        {
            var uploadFolderInfo = new DirectoryInfo(IMPORT_AJAX_TEMP_FOLDER_DISK);
            if (!uploadFolderInfo.Exists)
            {
                uploadFolderInfo.Create();
            }
            string uploadfolder = uploadFolderInfo.FullName;

            // A missing chunk index counts as the first chunk. Chunk 0 creates or truncates the
            // file and every later chunk appends to it. Chunks must therefore arrive in order, and
            // a new first chunk resets an earlier upload with the same identifier.
            chunk = chunk ?? 0;
            string chunkFilePath = GetPathInFolder(uploadfolder, identifierForAsyncAttachments);
            using (FileStream fs = new FileStream(chunkFilePath, (chunk == 0) ? FileMode.Create : FileMode.Append))
            {
                // The whole posted chunk is buffered in memory at once, in a buffer sized by the
                // input stream's length.
                var buffer = new byte[fileUpload.InputStream.Length];
                fileUpload.InputStream.Read(buffer, 0, buffer.Length);
                fs.Write(buffer, 0, buffer.Length);
            }

            return "Chunk was uploaded successfully!";
        }

        public static byte[] GetImportXml(string identifierForAsyncAttachments)
        {
            FileInfo fileInfo = new FileInfo(GetPathInFolder(IMPORT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
            return File.ReadAllBytes(fileInfo.FullName);
        }

        public static void FinishImportXml(string identifierForAsyncAttachments, bool store)
        {
            FileInfo fileInfo = new FileInfo(GetPathInFolder(IMPORT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
            
            // When storing, the assembled file is moved to the next sequential name in the same
            // folder; otherwise it is deleted.
            if (store)
            {
                var newFileName = GetFileNameForNewImport();

                fileInfo.MoveTo(Path.Combine(IMPORT_AJAX_TEMP_FOLDER_DISK, newFileName));
            }
            else
            {
                fileInfo.Delete();
            }
        }

        /// <summary>
        /// Combines and normalizes the path, then requires the result to start with the folder path
        /// including a trailing separator. Without that separator, a folder ending in Imports would
        /// accept ..\Imports2\f, which resolves to a sibling folder sharing the same prefix. Any
        /// name resolving outside the folder raises ArgumentException.
        /// </summary>
        private static string GetPathInFolder(string folder, string fileName)
        {
            string folderPath = Path.GetFullPath(folder);
            if (!folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                folderPath += Path.DirectorySeparatorChar;
            }
            string filePath = Path.GetFullPath(Path.Combine(folderPath, fileName));
            if (!filePath.StartsWith(folderPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid import file name.", "fileName");
            }
            return filePath;
        }

        /// <summary>
        /// Takes the stored import with the highest name, parses the digits after the ImportXml
        /// prefix and adds one; with no stored imports the sequence starts at 1. For example,
        /// ImportXml0007.xml yields ImportXml0008.xml. The four-digit zero padding keeps name order
        /// in step with numeric order.
        /// </summary>
        private static string GetFileNameForNewImport()
        {
            DirectoryInfo info = new DirectoryInfo(IMPORT_AJAX_TEMP_FOLDER_DISK);

            if (!info.Exists)
            {
                info.Create();
            }

            int sequenceNumber = 1;
            FileInfo[] files = info.GetFiles("ImportXml*.xml");
            if (files.Length > 0)
            {
                sequenceNumber = int.Parse(Path.GetFileNameWithoutExtension(files.OrderByDescending(x => x.Name).First().Name).Substring("ImportXml".Length)) + 1;
            }

            return string.Format("ImportXml{0:0000}.xml", sequenceNumber);
        }
    }

    public class ImportCustomField
    {
        public string Name;

        public string DropDownListValue;

        public string TextValue;

        public string MultilineTextValue;

        public string RegularExpressionValue;

        public bool? CheckboxValue;

        public int? NumericValue;

        public double? DecimalValue;

        public DateTime? DateValue;
    }

    public class ImportCustomFormDefinition
    {
        public string Name;

        public string Description;

        public bool Disabled;

        public bool OperatorsOnly;

        [XmlArrayItem("CustomFormFieldDefinition")]
        public List<ImportCustomFormFieldDefinition> CustomFormFieldDefinitions;
    }

    public class ImportCustomFormFieldDefinition
    {
        public int Type;

        public string Title;

        public string Description;

        public bool Disabled;

        public bool Required;

        public bool RequiredWhenFinished;

        public string PlaceHolderText;

        public bool AddPleaseSelect;

        public string RegularExpression;

        [XmlArrayItem("CustomFormFieldItemDefinition")]
        public List<ImportCustomFormFieldItemDefinition> CustomFormFieldItemDefinitions { get; set; }
    }

    public class ImportCustomFormFieldItemDefinition
    {
        public string Title;

        public bool Disabled;
    }

    public class ImportInternalGroup
    {
        public string Name;

        public string Description;

        public bool Disabled;

        public string Location;
    }

    public class ImportKbArticleFile
    {
        public int Id;
        public string FileName;

        public string FilePath;
    }

    public class ImportKbArticle
    {
        public string CategoryName;

        public string Title;

        public string TitleForTree;

        public string Description;

        public string TextHtml;

        public DateTime CreatedUTC;

        [XmlArrayItem("File")]
        public List<ImportKbArticleFile> Files;

        public bool IsKbPritenor;

        public int OldId;
    }

    public class ImportKbCategory
    {
        public string Name;
    }

    public class ImportOperatorGroup
    {
        public string Name;

        public string Description;
    }
}
