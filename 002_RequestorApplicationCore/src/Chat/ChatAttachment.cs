/*
 * Keeps chat attachments on disk in two App_Data folders. Uploads arrive in chunks into a
 * per-upload temporary subfolder. From there they are either read back as Attachment objects with
 * their bytes, or moved one at a time into the permanent folder under a new name. Files in the
 * permanent folder are later loaded or deleted by that name. Every path built from a caller's name
 * goes through CombineInside, which resolves it and throws ArgumentException if the result leaves
 * the chosen base folder.
 */
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Mime;
using Requestor.Domain.Model.DataTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;

namespace Requestor.Application.Core.Chat
{
    public static class ChatAttachment
    {
        #region Constants

        private const string ATTACHMENT_AJAX_TEMP_FOLDER_WEB = "~/App_Data/ChatAttachments-temp";
        private const string ATTACHMENT_AJAX_FOLDER_WEB = "~/App_Data/ChatAttachments";

        #endregion

        #region Properties

        /// <summary>
        /// Virtual paths are mapped to disk anew on every read of these properties.
        /// </summary>
        private static string ATTACHMENT_AJAX_TEMP_FOLDER_DISK
        {
            get
            {
                return HostingEnvironment.MapPath(ATTACHMENT_AJAX_TEMP_FOLDER_WEB);
            }
        }

        private static string ATTACHMENT_AJAX_FOLDER_DISK
        {
            get
            {
                return HostingEnvironment.MapPath(ATTACHMENT_AJAX_FOLDER_WEB);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resolves both paths fully and requires the result to begin with the base folder plus a
        /// trailing separator, compared without case. The separator matters: with base
        /// C:\App_Data\ChatAttachments, the path C:\App_Data\ChatAttachments-temp\x would pass a
        /// bare prefix test but fails against C:\App_Data\ChatAttachments\. Likewise ..\x resolves
        /// to C:\App_Data\x and throws. An absolute relativePath replaces the base in Path.Combine
        /// and is caught the same way.
        /// </summary>
        private static string CombineInside(string baseFolder, string relativePath)
        {
            var basePath = Path.GetFullPath(baseFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Path must stay inside the attachment folder.", nameof(relativePath));
            return fullPath;
        }

        /// <summary>
        /// Delete file from AttachmentAjax folder.
        /// </summary>
        /// <param name="fileName">file name</param>
        public static void DeleteFile(string fileName)
        {
            // A null or empty name is ignored, and a name with no file behind it is not an error.
            if (!string.IsNullOrEmpty(fileName))
            {
                var file = new FileInfo(CombineInside(ATTACHMENT_AJAX_FOLDER_DISK, fileName));
                if (file.Exists)
                    file.Delete();
            }
        }

        /// <summary>
        /// Get files from temporary storage.
        /// </summary>
        /// <param name="identifierForAsyncAttachments">async id</param>
        /// <returns>files</returns>
        public static IEnumerable<FileInfo> GetFiles(string identifierForAsyncAttachments)
        {
            // DirectoryInfo.GetFiles throws DirectoryNotFoundException when the upload folder does
            // not exist; GetAttachmentsAjax checks for that case instead.
            var directory = new DirectoryInfo(CombineInside(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));

            return directory.GetFiles();
        }

        /// <summary>
        /// Move file to final destination and prepare attachment.
        /// </summary>
        /// <param name="identifierForAsyncAttachments">async id of temporary folder</param>
        /// <param name="fileName">input file name</param>
        /// <param name="newFileName">output file name</param>
        /// <returns>attachment</returns>
        public static Attachment CopyFile(string identifierForAsyncAttachments, string fileName, string newFileName)
        {
            // The permanent folder is created on first use.
            var directory = new DirectoryInfo(ATTACHMENT_AJAX_FOLDER_DISK);
            if (!directory.Exists)
                directory.Create();

            var sourceDirectory = new DirectoryInfo(CombineInside(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
            // The file name is checked against the upload's own temporary folder, not just the
            // temp root.
            var file = new FileInfo(CombineInside(sourceDirectory.FullName, fileName));
            var destinationFileName = newFileName;
            // This is a move, not a copy: the temporary file no longer exists afterwards.
            file.MoveTo(CombineInside(directory.FullName, destinationFileName));

            // check and delete folder if there is no file in it
            if (sourceDirectory.GetFiles().Length == 0)
                sourceDirectory.Delete(true);

            // A fresh FileInfo at the destination supplies the length of the moved file.
            file = new FileInfo(CombineInside(directory.FullName, destinationFileName));

            // newFileName must parse as a Guid or the Guid constructor throws FormatException, and
            // that happens after the move has already taken place. The MIME type comes from the
            // original file name.
            return new Attachment
            {
                FileName = fileName,
                FileNameGuid = new Guid(newFileName),
                ContentLength = (int)file.Length,
                ContentType = FileExtensions.GetMimeFromFile(fileName)
            };
        }

        /// <summary>
        /// Load file from AttachmentAjax folder.
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <returns>file data, or null if the file does not exist</returns>
        public static byte[] LoadFile(string fileName)
        {
            var file = new FileInfo(CombineInside(ATTACHMENT_AJAX_FOLDER_DISK, fileName));
            if(!file.Exists)
            {
                return null;
            }
             
            // The whole file is read into memory at once.
            return File.ReadAllBytes(file.FullName);
        }

        /// <summary>
        /// Save uploaded file chunk to temporary storage.
        /// </summary>
        /// <param name="chunk">chunk number</param>
        /// <param name="name">file name</param>
        /// <param name="identifierForAsyncAttachments">temporary folder safe name</param>
        /// <param name="fileUpload">uploaded file</param>
        public static void UploadAttachmentAjax(int? chunk, string name, string identifierForAsyncAttachments, HttpPostedFileBase fileUpload)
        {
            // Both the temp root and the per-upload folder are created when missing, so the first
            // chunk needs no setup.
            var directory = new DirectoryInfo(ATTACHMENT_AJAX_TEMP_FOLDER_DISK);
            if (!directory.Exists)
                directory.Create();

            var dir = new DirectoryInfo(CombineInside(directory.FullName, identifierForAsyncAttachments));
            if (!dir.Exists)
                dir.Create();

            // A missing chunk number counts as the first chunk. Chunk 0 creates or truncates the
            // file and any other number appends, so chunks must arrive in order: 0, 1, 2 writes
            // three parts end to end, while a repeated 0 discards what came before.
            chunk = chunk ?? 0;
            using (var fs = new FileStream(CombineInside(dir.FullName, name), (chunk == 0 ? FileMode.Create : FileMode.Append)))
            {
                // The buffer is sized to the whole posted stream, so each chunk is held in memory
                // in full before it is written.
                var buffer = new byte[fileUpload.InputStream.Length];
                fileUpload.InputStream.Read(buffer, 0, buffer.Length);
                fs.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Obtains attachments saved async.
        /// </summary>
        /// <param name="identifierForAsyncAttachments">temporary folder safe name</param>
        /// <returns>attachments</returns>
        public static List<Attachment> GetAttachmentsAjax(string identifierForAsyncAttachments)
        {
            var result = new List<Attachment>();
            try
            {
                var directory = new DirectoryInfo(CombineInside(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
                if (directory.Exists)
                {
                    foreach (var file in directory.GetFiles())
                    {
                        // Empty files are skipped, so an upload that wrote nothing is not
                        // returned.
                        if (file.Length > 0)
                            result.Add(
                                new Attachment
                                {
                                    FileName = file.Name,
                                    ContentLength = (int)file.Length,
                                    ContentType = FileExtensions.GetMimeFromFile(file.FullName),
                                    Data = File.ReadAllBytes(file.FullName)
                                }
                            );
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed; attachments collected before the failure
                // are still returned.
                Logs.AddErrorLog($"Cannot process attachments in message. Error: {ex.Message}");
            }
            return result;
        }
        #endregion
    }
}
