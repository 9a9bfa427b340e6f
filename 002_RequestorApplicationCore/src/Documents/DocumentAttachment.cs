/*
 * Stores document attachments in two folders under App_Data. Uploads land in a temporary subfolder
 * named by a caller's identifier, and CopyFile later moves each one into the permanent folder
 * under a new name. UploadAttachmentAjax writes an upload chunk by chunk. GetAttachmentsAjax and
 * GetFiles list what is waiting in the temporary subfolder, while LoadFile and DeleteFile work on
 * the permanent folder. Every path built from a caller's name or identifier goes through
 * CombineWithin, so it must resolve inside the folder it is joined to. The disk folders come from
 * HostingEnvironment.MapPath, so these methods need a hosted web application.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Requestor.Application.Core.Mime;
using System.Web.Hosting;
using Requestor.Application.Core.Log;
using Requestor.Domain.Model.DataTypes;

namespace Requestor.Application.Core.Documents
{
    public static class DocumentAttachment
    {
        private const string ATTACHMENT_AJAX_TEMP_FOLDER_WEB = "~/App_Data/DocumentAttachments-temp";
        private const string ATTACHMENT_AJAX_FOLDER_WEB = "~/App_Data/DocumentAttachments";

        /// <summary>
        /// Resolved from the virtual path on each read; the temporary subfolders, one per
        /// identifier, live below it.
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

        /// <summary>
        /// Joins relativePath to baseFolder and throws UnauthorizedAccessException unless the
        /// result stays inside it. With base C:\data\att the prefix is C:\data\att\, so x.pdf gives
        /// C:\data\att\x.pdf and passes, while ..\other.pdf or a rooted path elsewhere fails.
        /// </summary>
        private static string CombineWithin(string baseFolder, string relativePath)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
            // Adding a separator before the prefix test lets the base folder itself pass. It still
            // rejects a sibling such as C:\data\att2, because C:\data\att2\ does not start with
            // C:\data\att\. The comparison ignores case.
            if (!(fullPath + Path.DirectorySeparatorChar).StartsWith(basePath, System.StringComparison.OrdinalIgnoreCase))
            {
                throw new System.UnauthorizedAccessException("Path is outside of the attachment folder.");
            }
            return fullPath;
        }

        public static void DeleteFile(string fileName)
        {
            // Null or empty names are ignored, and a missing file is not an error.
            if (!string.IsNullOrEmpty(fileName))
            {

                FileInfo file = new FileInfo(CombineWithin(ATTACHMENT_AJAX_FOLDER_DISK, fileName));
                if (file.Exists)
                {
                    file.Delete();
                }
            }
        }

        public static List<FileInfo> GetFiles(string identifierForAsyncAttachments)
        {
            // Unlike GetAttachmentsAjax this does not check that the folder exists, so GetFiles
            // throws when the temporary subfolder is missing.
            DirectoryInfo diTemp = new DirectoryInfo(CombineWithin(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
            return diTemp.GetFiles().ToList();            
        }

        /// <summary>
        /// Moves one uploaded file from the identifier's temporary subfolder into the permanent
        /// folder, renamed to newFileName plus the original extension, and returns it read back
        /// from disk.
        /// </summary>
        public static Attachment CopyFile(string identifierForAsyncAttachments, string file, string newFileName)
        {
            DirectoryInfo di = new DirectoryInfo(ATTACHMENT_AJAX_FOLDER_DISK);
            if (!di.Exists)
            {
                di.Create();
            }
            
            DirectoryInfo diTemp = new DirectoryInfo(CombineWithin(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
            FileInfo fi = new FileInfo(CombineWithin(diTemp.FullName, file));
            // Extension keeps its dot and case: newFileName 42 and file scan.PDF give 42.PDF.
            string fileNameOnServer = newFileName+ fi.Extension;
            // CopyTo without overwrite throws if that name already exists, and the temporary file
            // then stays where it was.
            fi.CopyTo(CombineWithin(di.FullName, fileNameOnServer)); //zkopirovat do slozky vlastni z docasne
            fi.Delete(); //odstranit z temp

            // The subfolder is removed once its last file has moved, so a later call for this
            // identifier finds no folder.
            if(diTemp.GetFiles().Count() == 0) //docasna je prazdna tak i tu smazu
            {
                diTemp.Delete(true);
            }

            //prevod do classu attachment
            FileInfo fiOnServer = new FileInfo(Path.Combine(di.FullName, fileNameOnServer));

            return new Attachment() { 
                      FileName = fiOnServer.Name,
                      ContentLength = (int)fiOnServer.Length, 
                      ContentType = FileExtensions.GetMimeFromFile(fiOnServer.FullName),
                      Data = System.IO.File.ReadAllBytes(fiOnServer.FullName)
            };          
        }

        public static byte[] LoadFile(string fileName)
        {
            FileInfo file = new FileInfo(CombineWithin(ATTACHMENT_AJAX_FOLDER_DISK, fileName));
            return System.IO.File.ReadAllBytes(file.FullName);
        }

        /// <summary>
        /// Appends one chunk of an upload to the file called name in the identifier's temporary
        /// subfolder, creating both folders on first use. It returns the whole file as written so
        /// far.
        /// </summary>
        public static Attachment UploadAttachmentAjax(int? chunk, string name, string identifierForAsyncAttachments, HttpPostedFileBase fileUpload)
        {
            DirectoryInfo di = new DirectoryInfo(ATTACHMENT_AJAX_TEMP_FOLDER_DISK);
            if (!di.Exists)
            {
                di.Create();
            }

            DirectoryInfo diTemp = new DirectoryInfo(CombineWithin(di.FullName, identifierForAsyncAttachments));
            if(!diTemp.Exists)
            {
                diTemp.Create();
            }

            // Chunking
            string tempDir = diTemp.FullName;
            // A missing chunk number counts as the first chunk. Chunk 0 creates or truncates the
            // file and any other value appends, so chunks must arrive in order starting at 0, and
            // a repeated chunk is appended twice.
            chunk = chunk ?? 0;

            string filePath = CombineWithin(tempDir, name);
            FileStream fs = new FileStream(filePath, chunk == 0 ? FileMode.Create : FileMode.Append);
            try
            {
                // The request stream is read into one buffer sized by its full length.
                var buffer = new byte[fileUpload.InputStream.Length];
                fileUpload.InputStream.Read(buffer, 0, buffer.Length);
                fs.Write(buffer, 0, buffer.Length);
            }
            finally
            {
                // Closing in finally releases the file even when reading the upload fails, so the
                // next chunk can open it.
                fs.Close();
            }

            // The returned Data holds every chunk written so far, not just this one.
            var f = new FileInfo(filePath);

            return new Attachment()
            {
                FileName = f.Name,
                ContentLength = (int)f.Length,
                ContentType = FileExtensions.GetMimeFromFile(f.FullName),
                Data = System.IO.File.ReadAllBytes(f.FullName)
            };
        }

        /// <summary>
        /// Nacte docasne pridane prilohy
        /// </summary>
        /// <param name="identifierForAsyncAttachments"></param>
        /// <returns></returns>
        public static List<Attachment> GetAttachmentsAjax(string identifierForAsyncAttachments)
        {
            // Collects each non-empty file in the identifier's temporary subfolder as an
            // Attachment; a missing subfolder gives an empty list.
            List<Attachment> result = new List<Attachment>();
            try
            {
                //nacist soubory, ktere zmizely do docasne slozky               
                DirectoryInfo diTemp = new DirectoryInfo(CombineWithin(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
                if (diTemp.Exists)
                {
                    foreach (FileInfo fi in diTemp.GetFiles())
                    {
                        // Zero-length files are skipped.
                        if (fi.Length > 0)
                        {
                            result.Add(new Attachment()
                            {
                                FileName = fi.Name,
                                ContentLength = (int)fi.Length,
                                ContentType = FileExtensions.GetMimeFromFile(fi.FullName),
                                Data = System.IO.File.ReadAllBytes(fi.FullName)
                            });
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // A failure is logged, not thrown, and the attachments read before it are still
                // returned.
                Logs.AddErrorLog("Cannot process attachments in message. Error: " + e.Message);
            }

            return result;
        }
    }
}
