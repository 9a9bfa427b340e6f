/*
 * Keeps uploaded attachment files in a temporary folder under App_Data, one subfolder per upload
 * identifier, and later turns that folder's files into Attachment objects. UploadAttachmentAjax
 * writes or appends chunks, and GetAttachmentsAjax reads them and then deletes the subfolder. The
 * calls must therefore come in that order, and the files can be collected only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.IO;
using Requestor.Domain.Model.DataTypes;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Mime;

namespace Requestor.Application.Core.Tickets
{
    public static class TicketAttachments
    {
        private const string ATTACHMENT_AJAX_TEMP_FOLDER_WEB = "~/App_Data/Attachments-ajax-temp";
        private static string ATTACHMENT_AJAX_TEMP_FOLDER_DISK
        {
            get
            {
                return HostingEnvironment.MapPath(ATTACHMENT_AJAX_TEMP_FOLDER_WEB);
            }
        }

        /// <summary>
        /// Resolves name inside folder and rejects anything that escapes it. With folder C:\temp,
        /// name ..\x resolves to C:\x, which lacks the C:\temp\ prefix and throws. The trailing
        /// separator added to the base also stops C:\temp2 passing as inside C:\temp.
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

        public static string UploadAttachmentAjax(int? chunk, string name, string identifierForAsyncAttachments, HttpPostedFileBase fileUpload)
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
            string path = dirFile.FullName;
            // A missing chunk counts as chunk 0, so the file is created or truncated; any other
            // chunk number appends to it.
            chunk = chunk ?? 0;
            using (FileStream fs = new FileStream(GetPathInFolder(path, name), chunk == 0 ? FileMode.Create : FileMode.Append))
            {
                byte[] buffer = new byte[fileUpload.InputStream.Length];
                fileUpload.InputStream.Read(buffer, 0, buffer.Length);

                fs.Write(buffer, 0, buffer.Length);
            }
            return "Files were uploaded successfully!";
        }

        public static List<Attachment> GetAttachmentsAjax(string identifierForAsyncAttachments)
        {
            List<Attachment> attachments = new List<Attachment>();
            try
            {
                DirectoryInfo dirInformation = new DirectoryInfo(GetPathInFolder(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
                if (dirInformation.Exists)
                {
                    foreach (FileInfo item in dirInformation.GetFiles())
                    {
                        // Empty files are left out. Each kept file is read fully into memory, and
                        // its MIME type is taken from the file.
                        if (item.Length > 0)
                        {
                            attachments.Add(new Attachment { FileName = item.Name, ContentLength = (int)item.Length, ContentType = FileExtensions.GetMimeFromFile(item.FullName), Data = File.ReadAllBytes(item.FullName) });
                        }
                    }
                    // Deleting the subfolder means a second call with the same identifier returns
                    // an empty list.
                    dirInformation.Delete(true);
                }
            }
            catch (Exception ex)
            {
                // Any error, including a rejected identifier, is only logged, and the attachments
                // gathered before it are still returned.
                Logs.AddErrorLog("Cannot process attachments in message. Error: " + ex.Message);
            }

            return attachments;
        }

    }
}
