/*
 * Stores customer attachments as files under App_Data, in a temporary area for uploads and a
 * permanent folder for kept files. UploadAttachmentAjax writes chunks into a temp subfolder named
 * by the caller's identifier, and GetAttachmentsAjax reads that subfolder back. CopyFile moves one
 * file from it into the permanent folder under a new name and removes the subfolder once it is
 * empty. LoadFile, DeleteFile and SaveFile work on the permanent folder. Caller-supplied names
 * pass through CombineInside, except in SaveFile, which keeps only the extension of the given
 * name.
 */
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Mime;
using Requestor.Domain.Model.DataTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;

namespace Requestor.Application.Core.Customers
{
    public static class CustomerAttachments
    {
        private const string ATTACHMENT_AJAX_TEMP_FOLDER_WEB = "~/App_Data/Customer-attachment-ajax-temp";
        private const string ATTACHMENT_AJAX_FOLDER_WEB = "~/App_Data/Customer-attachment";
        /// <summary>
        /// Both disk paths are mapped from the virtual paths anew on every access.
        /// </summary>
        private static string ATTACHMENT_AJAX_TEMP_FOLDER_DISK { get { return HostingEnvironment.MapPath(ATTACHMENT_AJAX_TEMP_FOLDER_WEB); } }
        private static string ATTACHMENT_AJAX_FOLDER_DISK { get { return HostingEnvironment.MapPath(ATTACHMENT_AJAX_FOLDER_WEB); } }


        /// <summary>
        /// The resolved path must begin with baseFolder plus a trailing separator, otherwise an
        /// ArgumentException is thrown.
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

        public static void DeleteFile(string fileName)
        {
            new FileInfo(CombineInside(ATTACHMENT_AJAX_FOLDER_DISK, fileName)).Delete();
        }

        /// <summary>
        /// Moves one uploaded file under newFileName plus the source extension: file "scan.pdf"
        /// with newFileName "X1" is stored and returned as "X1.pdf".
        /// </summary>
        public static string CopyFile(string identifierForAsyncAttachments, string file, string newFileName)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(ATTACHMENT_AJAX_FOLDER_DISK);
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }

            DirectoryInfo tempFolder = new DirectoryInfo(CombineInside(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
            FileInfo sourceFile = new FileInfo(CombineInside(tempFolder.FullName, file));

            string safeName = newFileName + sourceFile.Extension;
            // CopyTo without overwrite throws if the target exists, and the source then stays in
            // the temp folder because the delete below is not reached.
            sourceFile.CopyTo(CombineInside(directoryInfo.FullName, safeName));
            sourceFile.Delete();

            // The recursive delete also removes any subfolders left in the emptied temp subfolder.
            if (tempFolder.GetFiles().Count() == 0)
            {
                tempFolder.Delete(true);
            }

            return safeName;
        }

        public static byte[] LoadFile(string fileName)
        {
            FileInfo f = new FileInfo(CombineInside(ATTACHMENT_AJAX_FOLDER_DISK, fileName));
            return System.IO.File.ReadAllBytes(f.FullName);
        }

        public static string SaveFile(byte[] data, string fileName)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(ATTACHMENT_AJAX_FOLDER_DISK);
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }

            // The stored name is random, so the returned name is the only way to load or delete
            // the file again.
            string safeName = Path.GetRandomFileName() + "." + Path.GetExtension(fileName);
            System.IO.File.WriteAllBytes(Path.Combine(directoryInfo.FullName, safeName), data);

            return safeName;
        }

        /// <summary>
        /// A null chunk counts as 0. Chunk 0 creates or truncates the target, and later chunks
        /// append, so chunks must arrive in order with the same name and identifier.
        /// </summary>
        public static string UploadAttachmentAjax(int? chunk, string name, string identifierForAsyncAttachments, HttpPostedFileBase fileUpload)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(ATTACHMENT_AJAX_TEMP_FOLDER_DISK);
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }

            DirectoryInfo tempFolder = new DirectoryInfo(CombineInside(directoryInfo.FullName, identifierForAsyncAttachments));
            if (!tempFolder.Exists)
            {
                tempFolder.Create();
            }

            string fileName = tempFolder.FullName;
            chunk = chunk ?? 0;

            using (FileStream fs = new FileStream(CombineInside(fileName, name), chunk == 0 ? FileMode.Create : FileMode.Append))
            {
                // The whole posted chunk is buffered in memory, sized from the input stream's
                // length.
                byte[] buffer = new byte[fileUpload.InputStream.Length];

                fileUpload.InputStream.Read(buffer, 0, buffer.Length);
                fs.Write(buffer, 0, buffer.Length);
            }

            return "Files were uploaded successfully!";
        }

        /// <summary>
        /// Returns each non-empty file in the identifier's temp subfolder with its bytes and MIME
        /// type. A missing subfolder gives an empty list.
        /// </summary>
        public static List<Attachment> GetAttachmentsAjax(string identifierForAsyncAttachments)
        {
            List<Attachment> listOfAttachment = new List<Attachment>();

            try
            {
                DirectoryInfo tempFolder = new DirectoryInfo(CombineInside(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
                if (tempFolder.Exists)
                {
                    FileInfo[] attachments = tempFolder.GetFiles();
                    foreach (FileInfo fileInfo in attachments)
                    {
                        if (fileInfo.Length > 0)
                        {
                            listOfAttachment.Add(new Attachment() { FileName = fileInfo.Name, ContentLength = (int)fileInfo.Length, ContentType = FileExtensions.GetMimeFromFile(fileInfo.FullName), Data = System.IO.File.ReadAllBytes(fileInfo.FullName) });
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including an identifier rejected by CombineInside, is logged, and
                // the attachments read so far are still returned.
                Logs.AddErrorLog("Cannot process attachments in message. Error: " + ex.Message);
            }

            return listOfAttachment;
        }


    }
}
