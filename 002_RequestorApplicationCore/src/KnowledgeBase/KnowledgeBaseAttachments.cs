/*
 * Manages knowledge-base attachment files under App_Data. Chunked uploads are written into a temp
 * subfolder per upload identifier. CopyFile later moves a finished file from there into the
 * permanent attachment folder under a new name, and LoadFile and DeleteFile work on that permanent
 * folder. GetAttachmentsAjax reads pending temp files back as Attachment objects, and
 * CopyAttachmentToAppData copies a file from the Imports folder into the permanent folder. Each
 * caller-supplied name is resolved through EnsureInside, which throws UnauthorizedAccessException
 * unless the result lies strictly inside its base folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Requestor.Application.Core.Log;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using System.Net.Mime;
using Requestor.Application.Core.Mime;
using System.Web.Hosting;

namespace Requestor.Application.Core.KnowledgeBase
{
    public static class KnowledgeBaseAttachments
    {
        /// <summary>
        /// Virtual paths: the temp folder holds in-progress uploads in one subfolder per upload
        /// identifier, and the other holds finished attachments.
        /// </summary>
        private const string ATTACHMENT_AJAX_TEMP_FOLDER_WEB = "~/App_Data/KbAttachments-ajax-temp";
        private const string ATTACHMENT_AJAX_FOLDER_WEB = "~/App_Data/KbAttachments";

        private static string ATTACHMENT_AJAX_TEMP_FOLDER_DISK => HostingEnvironment.MapPath(ATTACHMENT_AJAX_TEMP_FOLDER_WEB);

        private static string ATTACHMENT_AJAX_FOLDER_DISK => HostingEnvironment.MapPath(ATTACHMENT_AJAX_FOLDER_WEB);

        public static void DeleteFile(string fileName)
        {

          // Names such as ..\x that resolve outside the attachment folder are rejected before
          // anything is deleted; FileInfo.Delete does nothing when the file is already gone.
          var directory = new FileInfo(EnsureInside(ATTACHMENT_AJAX_FOLDER_DISK, Path.Combine(ATTACHMENT_AJAX_FOLDER_DISK, fileName)));

            directory.Delete();

        }

        public static string CopyFile(string identifierForAsyncAttachments, string file, string newFileName)
        {
            var dir = new DirectoryInfo(ATTACHMENT_AJAX_FOLDER_DISK);
            if (!dir.Exists)
            {
                dir.Create();
            }
            var dirTemp = new DirectoryInfo(EnsureInside(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, Path.Combine(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments)));

            var fileInfo = new FileInfo(EnsureInside(dirTemp.FullName, Path.Combine(dirTemp.FullName, file)));
            // The extension keeps its dot, so file "scan.pdf" with newFileName "42" becomes
            // "42.pdf", which is also the returned name.
            string newFile = newFileName + fileInfo.Extension;
            // CopyTo without overwrite throws if the target already exists; the temp file is
            // deleted only after a successful copy, so on failure it stays in place.
            fileInfo.CopyTo(EnsureInside(dir.FullName, Path.Combine(dir.FullName, newFile)));
            fileInfo.Delete();

            // The per-identifier temp folder is removed once its last file has been moved out.
            if (dirTemp.GetFiles().Count() == 0)
            {
                dirTemp.Delete(true);
            }
           return newFile;
        }
        public static byte[] LoadFile(string fileName)
        {
            var directory = new FileInfo(EnsureInside(ATTACHMENT_AJAX_FOLDER_DISK, Path.Combine(ATTACHMENT_AJAX_FOLDER_DISK, fileName)));

            // ReadAllBytes throws FileNotFoundException when the name no longer exists.
            return File.ReadAllBytes(directory.FullName);

        }
        public static string UploadAttachmentAjax(int? chunk, string name, string identifierForAsyncAttachments, HttpPostedFileBase fileUpload)
        {
            var dir = new DirectoryInfo(ATTACHMENT_AJAX_TEMP_FOLDER_DISK);
            if (!dir.Exists)
            {
                dir.Create();
            }
            var dirTemp = new DirectoryInfo(EnsureInside(dir.FullName, Path.Combine(dir.FullName, identifierForAsyncAttachments)));
            if (!dirTemp.Exists)
            {
                dirTemp.Create();
            }
            string pathToUploadFiles = dirTemp.FullName;
            // A missing chunk index counts as the first chunk. Chunk 0 creates or truncates the
            // file and every later chunk appends, so chunks must arrive in order.
            chunk = chunk ?? 0;
            using (System.IO.FileStream fs = new System.IO.FileStream(EnsureInside(pathToUploadFiles, System.IO.Path.Combine(pathToUploadFiles, name)), chunk == 0 ? System.IO.FileMode.Create : System.IO.FileMode.Append))
            {
                int length = (int)fileUpload.InputStream.Length;
                byte[] buffer = new byte[length];
                fileUpload.InputStream.Read(buffer, 0, length);
                fs.Write(buffer, 0, buffer.Length);
            }

            return "Files were uploaded successfully!";
        }


        public static Attachment CopyAttachmentToAppData(string path)
        {
            string importsFolder = HostingEnvironment.MapPath("~/App_Data/Imports");
            // The path is joined by plain concatenation, so "\a.txt" gives Imports\a.txt, while
            // "a.txt" gives a sibling name that EnsureInside rejects.
            string newpath = EnsureInside(importsFolder, importsFolder + path);
            if (System.IO.File.Exists(newpath))
            {
                var ext = Path.GetExtension(newpath);
                // The copy gets a random name plus the source extension; when the source file does
                // not exist, the method returns null instead.
                string file = Path.Combine(ATTACHMENT_AJAX_FOLDER_DISK, Path.GetRandomFileName()) + ext;
                File.Copy(newpath, file);
                var f = new FileInfo(file);
                return new Attachment
                {
                    FileName = f.Name,
                    ContentLength = (int)f.Length,
                    ContentType = FileExtensions.GetMimeFromFile(f.FullName)
                };
            }
            return null;
        }
        public static List<Attachment> GetAttachmentsAjax(string identifierForAsyncAttachments)
        {
            var attachments = new List<Attachment>();
            // Any failure, including a rejected identifier, is logged, and the attachments
            // gathered so far are returned instead of an exception.
            try
            {
                var dirTemp = new DirectoryInfo(EnsureInside(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, Path.Combine(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments)));

                if (dirTemp.Exists)
                {
                    foreach (var file in dirTemp.GetFiles())
                    {
                        // do not process zero-length files
                        if (file.Length > 0)
                        {
                            attachments.Add(new Attachment
                            {
                                FileName = file.Name,
                                ContentLength = (int)file.Length,
                                ContentType = FileExtensions.GetMimeFromFile(file.FullName),
                                Data = File.ReadAllBytes(file.FullName)
                            });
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

        /// <summary>
        /// Returns the absolute form of path when it lies strictly inside baseFolder; otherwise it
        /// throws UnauthorizedAccessException.
        /// </summary>
        private static string EnsureInside(string baseFolder, string path)
        {
            // The trailing separator stops a sibling such as KbAttachments2 from passing the
            // prefix test for KbAttachments.
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            // The comparison ignores case, and the length check rejects the base folder itself, so
            // path must name something within it.
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase) || fullPath.Length <= root.Length)
            {
                throw new UnauthorizedAccessException("Path is outside of the attachment folder.");
            }
            return fullPath;
        }

       
    }
}
