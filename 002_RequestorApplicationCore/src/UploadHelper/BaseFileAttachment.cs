/*
 * Manages uploaded delimited-text files across two folders: a temporary folder with one subfolder
 * per upload identifier, and a main folder where files are kept. UploadAttachmentAjax writes
 * chunks into the temporary subfolder, and CopyFile moves a file from there into the main folder
 * under a new name. GetSeparator, GetHeader, LoadFile and DeleteFile then work on the main-folder
 * file. Both folder paths are mapped from the protected web-path fields, which start empty here,
 * so they use whatever value is assigned before these methods run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using CsvHelper;
using CsvHelper.Configuration;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Mime;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.UploadHelper
{
    public abstract class BaseFileAttachment
    {
        /// <summary>
        /// Web-relative path of the temporary upload folder; the matching _DISK property maps it to
        /// a physical path on each read.
        /// </summary>
        protected string ATTACHMENT_AJAX_TEMP_FOLDER_WEB = "";
        protected string ATTACHMENT_AJAX_TEMP_FOLDER_DISK
        {
            get
            {
                return HostingEnvironment.MapPath(ATTACHMENT_AJAX_TEMP_FOLDER_WEB);
            }
        }
        /// <summary>
        /// Web-relative path of the main folder. FileExist, GetSeparator, GetHeader, LoadFile,
        /// DeleteFile, SaveFile and the target of CopyFile all use it.
        /// </summary>
        protected string ATTACHMENT_AJAX_FOLDER_WEB = "";
        protected string ATTACHMENT_AJAX_FOLDER_DISK
        {
            get
            {
                return HostingEnvironment.MapPath(ATTACHMENT_AJAX_FOLDER_WEB);
            }
        }

        /// <summary>
        /// The resolved path must start with folder plus a separator, so names like ..\x or rooted
        /// paths throw ArgumentException.
        /// </summary>
        private static string GetPathInFolder(string folder, string name)
        {
            string baseDir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, name));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid file or folder name.", nameof(name));
            }
            return fullPath;
        }

        /// <summary>
        /// The identifier is looked up as a file name in the main folder, not in the temporary one.
        /// </summary>
        public bool FileExist(string identifierForAsyncAttachments)
        {
            return File.Exists(GetPathInFolder(ATTACHMENT_AJAX_FOLDER_DISK, identifierForAsyncAttachments));
        }

        public char GetSeparator(string fileName, bool haveHeader)
        {
            var separators = new List<char> { ',', ';', '\t', '|', '^' };
            using (FileStream fileStream = new FileStream(GetPathInFolder(ATTACHMENT_AJAX_FOLDER_DISK, fileName), FileMode.Open))
            using (var reader = new StreamReader(fileStream))
            {
                // Lines are counted first so that Detect knows how many rows to scan. The stream
                // is then rewound and the reader's buffer dropped, so reading starts again from
                // the first character.
                int rowCount = 0;
                while (reader.ReadLine() != null) { rowCount++; }
                fileStream.Position = 0;
                reader.DiscardBufferedData();
                return Detect(fileStream, reader, rowCount, separators);
            }
        }

        /// <summary>
        /// Counts how often each candidate separator occurs outside quoted values over rowCount
        /// lines. It returns the most frequent one, the earliest in the list on a tie, or '\0' when
        /// none occurs. For a;b,"c;d" the semicolon and the comma each count 1 and the quoted
        /// semicolon is skipped, so ',' wins because it comes first.
        /// </summary>
        private static char Detect(FileStream fileStream, StreamReader reader, int rowCount, IList<char> separators)
        {

            IList<int> separatorsCount = new int[separators.Count];

            int character;
            int row = 0;

            bool quoted = false;
            bool firstChar = true;

            while (row < rowCount)
            {
                character = reader.Read();

                if (character == -1)
                {
                    row = rowCount;
                    break;
                }

                // Only \n ends a row, and only outside quotes, so a line break inside a quoted
                // value stays in the same row.
                if (character == '\n')
                {
                    if (!quoted)
                    {
                        row++;
                        firstChar = true;
                        continue;
                    }
                }

                // A quote opens a quoted value only as the value's first character. Inside a
                // quoted value, a doubled quote is an escaped quote and is consumed, while a
                // single quote closes the value.
                if (character == '"')
                {
                    if (quoted)
                    {
                        if (reader.Peek() != '"') // Value is quoted and current character is " and next character is not ".
                        {
                            quoted = false;
                        }
                        else
                        {
                            reader.Read(); // Value is quoted and current and next characters are "" - read (skip) peeked qoute.
                        }
                    }
                    else
                    {
                        if (firstChar) // Set value as quoted only if this quote is the first char in the value.
                        {
                            quoted = true;
                        }
                    }
                }
                else if (!quoted)
                {
                    int index = separators.IndexOf((char)character);
                    if (index != -1)
                    {
                        separatorsCount[index]++;
                        firstChar = true;
                        continue;
                    }
                }

                // firstChar stays set after a separator or row end until a real character arrives;
                // a leading U+FEFF byte order mark does not count as one.
                if (firstChar && character != 0xfeff) // UTF-8 BOM
                {
                    firstChar = false;
                }
            }

            int maxCount = separatorsCount.Max();

            return maxCount == 0 ? '\0' : separators[separatorsCount.IndexOf(maxCount)];
        }

        public void DeleteFile(string fileName)
        {
            new FileInfo(GetPathInFolder(ATTACHMENT_AJAX_FOLDER_DISK, fileName)).Delete();

        }

        /// <summary>
        /// Moves a file from the identifier's temporary subfolder into the main folder, keeping its
        /// extension: file report.csv with newFileName abc becomes abc.csv. CopyTo does not
        /// overwrite, so an existing abc.csv makes it throw before the temporary file is deleted.
        /// The subfolder is removed once it is empty.
        /// </summary>
        public string CopyFile(string identifierForAsyncAttachments, string file, string newFileName)
        {
            DirectoryInfo dirFileInSourceDir = new DirectoryInfo(ATTACHMENT_AJAX_FOLDER_DISK);
            if (!dirFileInSourceDir.Exists)
            {
                dirFileInSourceDir.Create();
            }
            DirectoryInfo dirFileInDestDir = new DirectoryInfo(GetPathInFolder(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
            FileInfo currentFile = new FileInfo(GetPathInFolder(dirFileInDestDir.FullName, file));

            string fileName = newFileName + currentFile.Extension;
            currentFile.CopyTo(GetPathInFolder(dirFileInSourceDir.FullName, fileName));
            currentFile.Delete();
            if (dirFileInDestDir.GetFiles().Count() == 0)
            {
                dirFileInDestDir.Delete(true);
            }
            return fileName;
        }

        public byte[] LoadFile(string fileName)
        {
            return System.IO.File.ReadAllBytes(new FileInfo(GetPathInFolder(ATTACHMENT_AJAX_FOLDER_DISK, fileName)).FullName);
        }

        /// <summary>
        /// Writes data into the main folder under a generated random name, using fileName only for
        /// its extension, and returns that name for later calls.
        /// </summary>
        public string SaveFile(byte[] data, string fileName)
        {
            DirectoryInfo dirFileInSourceDir = new DirectoryInfo(ATTACHMENT_AJAX_FOLDER_DISK);
            if (!dirFileInSourceDir.Exists)
            {
                dirFileInSourceDir.Create();
            }
            string identifier = Path.GetRandomFileName() + "." + Path.GetExtension(fileName);
            System.IO.File.WriteAllBytes(Path.Combine(dirFileInSourceDir.FullName, identifier), data);
            return identifier;
        }

        public List<string> GetHeader(string fileName, bool haveHeader, char separator)
        {
            List<string> header = new List<string>();
            string filePath = GetPathInFolder(ATTACHMENT_AJAX_FOLDER_DISK, fileName);
            if (System.IO.File.Exists(filePath))
            {
                // A separator of '\0', which Detect returns when no candidate occurs, leaves
                // CsvHelper's default delimiter in place; any other character becomes the
                // delimiter.
                using (CsvReader csvReaderInput = new CsvReader(separator.ToString() == "\0" || string.IsNullOrEmpty(separator.ToString()) ? new CsvParser(new StreamReader(filePath), new CsvHelper.Configuration.Configuration())
                    : new CsvParser(new StreamReader(filePath), new CsvHelper.Configuration.Configuration { Delimiter = separator.ToString() })))
                {
                    // Only the first record is read. When the configuration expects a header
                    // record, that record is returned as the header, and a missing file gives an
                    // empty list.
                    csvReaderInput.Read();
                    if (csvReaderInput.Configuration.HasHeaderRecord)
                    {
                        csvReaderInput.ReadHeader();
                        header = csvReaderInput.Context.HeaderRecord.ToList();
                    }
                }
            }
            return header;
        }

        /// <summary>
        /// Works like the tickets upload, except that a call without a chunk number on an existing
        /// subfolder first deletes that subfolder's files, so a single-part upload replaces what
        /// was there. Chunk 0 recreates the file, and any other chunk number appends to it.
        /// </summary>
        public string UploadAttachmentAjax(int? chunk, string name, string identifierForAsyncAttachments, HttpPostedFileBase fileUpload, bool removeExistingFile  = false)
        {
            DirectoryInfo dir = new DirectoryInfo(ATTACHMENT_AJAX_TEMP_FOLDER_DISK);
            if (!dir.Exists)
            {
                dir.Create();
            }
            DirectoryInfo dirFile = new DirectoryInfo(GetPathInFolder(dir.FullName, identifierForAsyncAttachments));
            if (!dirFile.Exists)
            {
                dirFile.Create();
            }
            else
            {
                if (!chunk.HasValue)
                {
                    foreach (FileInfo item in dirFile.GetFiles())
                    {
                        item.Delete();
                    }
                }
            }
            string path = dirFile.FullName;
            chunk = chunk ?? 0;
            using (FileStream fs = new FileStream(GetPathInFolder(path, name), chunk == 0 ? FileMode.Create : FileMode.Append))
            {
                byte[] buffer = new byte[fileUpload.InputStream.Length];
                fileUpload.InputStream.Read(buffer, 0, buffer.Length);

                fs.Write(buffer, 0, buffer.Length);
            }
            return "Files were uploaded successfully!";
        }

        /// <summary>
        /// Unlike the tickets version, this leaves the subfolder in place, so the same files can be
        /// read again. Empty files are skipped, and errors are only logged.
        /// </summary>
        public List<Attachment> GetAttachmentsAjax(string identifierForAsyncAttachments)
        {

            List<Attachment> attachments = new List<Attachment>();
            try
            {
                DirectoryInfo dirInformation = new DirectoryInfo(GetPathInFolder(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
                if (dirInformation.Exists)
                {
                    foreach (FileInfo item in dirInformation.GetFiles())
                    {
                        if (item.Length > 0)
                        {
                            attachments.Add(new Attachment { FileName = item.Name, ContentLength = (int)item.Length, ContentType = FileExtensions.GetMimeFromFile(item.FullName), Data = System.IO.File.ReadAllBytes(item.FullName) });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("Cannot process attachments in message. Error: " + ex.Message);
            }

            return attachments;
        }

    }
}
