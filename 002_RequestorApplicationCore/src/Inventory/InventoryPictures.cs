/*
 * Handles inventory pictures in two stages: chunked uploads land in a per-identifier temporary
 * folder, and CopyFile later moves one of them into the permanent pictures folder under a new
 * name. GetAttachmentsAjax lists and reads the non-empty files still in the temporary folder,
 * while LoadFile and DeleteFile act only on the permanent folder. Every path is resolved through
 * ResolveInsideFolder, which throws when a name points outside its base folder.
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

namespace Requestor.Application.Core.Inventory
{
    public static class InventoryPictures
    {
        private const string ATTACHMENT_AJAX_TEMP_FOLDER_WEB = ("~/App_Data/InventoryPictures-ajax-temp");
        private const string ATTACHMENT_AJAX_FOLDER_WEB = ("~/App_Data/InventoryPictures");
        private static string ATTACHMENT_AJAX_TEMP_FOLDER_DISK { get { return HostingEnvironment.MapPath(ATTACHMENT_AJAX_TEMP_FOLDER_WEB); } }
        private static string ATTACHMENT_AJAX_FOLDER_DISK { get { return HostingEnvironment.MapPath(ATTACHMENT_AJAX_FOLDER_WEB); } }

        /// <summary>
        /// Requires the resolved path, with a trailing separator, to start with the base folder
        /// plus a separator, compared without regard to case.
        /// </summary>
        private static string ResolveInsideFolder(string baseFolder, string relativePath)
        {
            var basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(Path.Combine(baseFolder, relativePath));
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

        /// <summary>
        /// Moves the source file from the identifier's temporary folder to the permanent folder as
        /// newFileName plus the source's extension and returns that name. CopyTo without overwrite
        /// throws if the target name already exists, leaving the source in place. The identifier's
        /// folder is removed once its last file has been moved.
        /// </summary>
        public static string CopyFile(string identifierForAsyncAttachments, string file, string newFileName)
        {
            var desDir = new DirectoryInfo(ATTACHMENT_AJAX_FOLDER_DISK);
            if (!desDir.Exists)
            {
                desDir.Create();
            }

            var sourceDir = new DirectoryInfo(ResolveInsideFolder(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
            FileInfo srcFile = new FileInfo(ResolveInsideFolder(sourceDir.FullName, file));
            var newFile = newFileName + srcFile.Extension;
            srcFile.CopyTo(ResolveInsideFolder(desDir.FullName, newFile));
            srcFile.Delete();

            if (sourceDir.GetFiles().Count() == 0)
            {
                sourceDir.Delete(true);
            }

            return newFile;
        }

        public static byte[] LoadFile(string fileName)
        {
            return File.ReadAllBytes(new FileInfo(ResolveInsideFolder(ATTACHMENT_AJAX_FOLDER_DISK, fileName)).FullName);
        }

        /// <summary>
        /// Chunk null or 0 creates or truncates temp/identifier/name; later chunks append. The
        /// identifier folder is created on first use.
        /// </summary>
        public static string UploadAttachmentAjax(int? chunk, string name, string identifierForAsyncAttachments, HttpPostedFileBase fileUpload)
        {
            var tempDirInfo = new DirectoryInfo(ATTACHMENT_AJAX_TEMP_FOLDER_DISK);

            if (!tempDirInfo.Exists)
            {
                tempDirInfo.Create();
            }

            var tempAjaxDirInfo = new DirectoryInfo(ResolveInsideFolder(tempDirInfo.FullName, identifierForAsyncAttachments));

            if (!tempAjaxDirInfo.Exists)
            {
                tempAjaxDirInfo.Create();
            }

            string directoryPath = (tempAjaxDirInfo.FullName);

            chunk = chunk ?? 0;
            using (var fs = new FileStream(ResolveInsideFolder(directoryPath, name), chunk == 0 ? FileMode.Create : FileMode.Append))
            {
                var buffer = new byte[fileUpload.InputStream.Length];
                fileUpload.InputStream.Read(buffer, 0, buffer.Length);
                fs.Write(buffer, 0, buffer.Length);
            }

            return "Files were uploaded successfully!";
        }

        /// <summary>
        /// Files of zero length are skipped. Any error is logged and the files read before it are
        /// still returned, so a failure yields a partial or empty list rather than an exception.
        /// </summary>
        public static List<Attachment> GetAttachmentsAjax(string identifierForAsyncAttachments)
        {
            var result = new List<Attachment>();

            try
            {
                var tempAjaxDir = new DirectoryInfo(ResolveInsideFolder(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
                if (tempAjaxDir.Exists)
                {
                    foreach (var att in tempAjaxDir.GetFiles())
                    {
                        if (att.Length > 0)
                        {
                            result.Add(new Attachment()
                            {
                                FileName = att.Name,
                                ContentLength = (int)att.Length,
                                ContentType = Mime.FileExtensions.GetMimeFromFile(att.FullName),
                                Data = File.ReadAllBytes(att.FullName)
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("Cannot process attachments in message. Error: " + ex.Message);
            }

            return result;
        }
    }
}
