using Requestor.Domain.Model.DataTypes;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;

namespace Requestor.Application.Core.Inventory
{
    public static class InventoryAttachments
    {
        /// <summary>
        /// Removes (from file system) temp saved ajax attachment
        /// </summary>
        public static void DeleteFile(string fileName)
        {
            // Only files in the permanent inventory folder can be deleted. A missing file is not
            // an error, because FileInfo.Delete does nothing when the file does not exist.
            var fileInfo = new FileInfo(CombineWithinFolder(ATTACHMENT_AJAX_FOLDER_DISK, fileName));
            fileInfo.Delete();
        }

        private const string ATTACHMENT_AJAX_TEMP_FOLDER_WEB = "~/App_Data/Inventory-ajax-temp";
        private const string ATTACHMENT_AJAX_FOLDER_WEB = "~/App_Data/Inventory";

        /// <summary>
        /// Returns Disk path to Inventory-Ajax-Temp folder
        /// </summary>
        private static string ATTACHMENT_AJAX_TEMP_FOLDER_DISK => HostingEnvironment.MapPath(ATTACHMENT_AJAX_TEMP_FOLDER_WEB);

        /// <summary>
        /// Returns Disk path to the normal Inventory attachment folder
        /// </summary>
        private static string ATTACHMENT_AJAX_FOLDER_DISK =>
            HostingEnvironment.MapPath(ATTACHMENT_AJAX_FOLDER_WEB);

        /// <summary>
        /// Combines base folder with a relative name and ensures the result stays inside the base folder
        /// </summary>
        private static string CombineWithinFolder(string baseFolder, string relativePath)
        {
            // Trailing separators are trimmed so that "...\Inventory" and "...\Inventory\" give
            // the same base.
            var baseFull = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // GetFullPath resolves ".." segments, so a name like "..\x" is checked by where it
            // really ends up.
            var fullPath = Path.GetFullPath(Path.Combine(baseFull + Path.DirectorySeparatorChar, relativePath));
            // The prefix includes a trailing separator so that sibling folders sharing the base's
            // name are rejected. For example, "App_Data\Inventory-ajax-temp\a" starts with
            // "App_Data\Inventory" but not with "App_Data\Inventory\". The second test accepts the
            // base folder itself.
            if (!fullPath.StartsWith(baseFull + Path.DirectorySeparatorChar, System.StringComparison.OrdinalIgnoreCase)
                && !string.Equals(fullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), baseFull, System.StringComparison.OrdinalIgnoreCase))
            {
                throw new System.ArgumentException("Invalid file name.", nameof(relativePath));
            }
            return fullPath;
        }

        /// <summary>
        /// Copies temporarily uploaded (ajax) file to permanant inventory folder
        /// </summary>
        /// <param name="identifierForAsyncAttachments">User session ID</param>
        /// <param name="file">Name of temp file uploaded by ajax</param>
        /// <param name="newFileName">New file name is file name without extension</param>
        public static string CopyFile(string identifierForAsyncAttachments, string file, string newFileName)
        {
            // The permanent folder is created on first use so that the copy below has a target.
            var permanentFolderDir = new DirectoryInfo(ATTACHMENT_AJAX_FOLDER_DISK);

            if (!permanentFolderDir.Exists)
            {
                permanentFolderDir.Create();
            }

            // Each identifier gets its own subfolder under the temp folder. The identifier goes
            // through the same containment check as file names.
            var tempFolderDir = new DirectoryInfo(CombineWithinFolder(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));

            var fileInfo = new FileInfo(CombineWithinFolder(tempFolderDir.FullName, file));

            // Only the extension of the uploaded file is kept. For example, "report.pdf" with
            // newFileName "123" becomes "123.pdf".
            var permanentFileName = newFileName + fileInfo.Extension;

            //copy
            fileInfo.CopyTo(CombineWithinFolder(permanentFolderDir.FullName, permanentFileName));

            //delete
            fileInfo.Delete();

            //If there are no more files, delete session temp folder

            if (tempFolderDir.GetFiles().Count() == 0)
            {
                // The temp file is deleted only after the copy succeeded. The session folder goes
                // only once it holds no files.
                tempFolderDir.Delete(true);
            }

            // Only the file name is returned. Callers pass it back to LoadFile and DeleteFile,
            // which resolve it against the permanent folder.
            return permanentFileName;
        }

        /// <summary>
        /// Loads any file from server file system
        /// </summary>
        public static byte[] LoadFile(string fileName)
        {
            // Reads are restricted to the permanent inventory folder.
            var fileInfo = new FileInfo(CombineWithinFolder(ATTACHMENT_AJAX_FOLDER_DISK, fileName));
            var fileFullName = fileInfo.FullName;
            return File.ReadAllBytes(fileFullName);
        }




        /// <summary>
        /// synchronny upload. Při chunk 0 se soubor vytvoří, jinak se data připojí na konec.
        /// </summary>
        public static string UploadAttachmentAjax(int? chunk,string name,string identifierForAsyncAttachments,HttpPostedFileBase fileUpload)
        {
            var folder = new DirectoryInfo(ATTACHMENT_AJAX_TEMP_FOLDER_DISK);

            if (!folder.Exists)
            {
                folder.Create();
            }

            var sessionFolder = new DirectoryInfo(CombineWithinFolder(folder.FullName,identifierForAsyncAttachments));

            if (!sessionFolder.Exists)
            {
                sessionFolder.Create();
            }

            var tempFolder = sessionFolder.FullName;
            // A missing chunk number counts as the first chunk, so the file is created or
            // truncated.
            chunk = chunk ?? 0;

            string path = CombineWithinFolder(tempFolder, name);

            // Chunk 0 truncates any earlier file of the same name. Later chunks are appended, so
            // they must arrive in order.
            using (FileStream fs = new FileStream(path, (chunk == 0) ? FileMode.Create : FileMode.Append))
            {
                // The whole posted chunk is buffered in memory before being written.
                byte[] buffer = new byte[fileUpload.InputStream.Length]; fileUpload.InputStream.Read(buffer, 0, buffer.Length); fs.Write(buffer, 0, buffer.Length);
            }
            return "Files were uploaded successfully!";
        }

        /// <summary>
        /// This methode collects all temporarily uploaded attachments, and returns them in a classic class Attachment 
        /// list, that can be used in a standard way
        /// </summary>
        public static System.Collections.Generic.List<Attachment> GetAttachmentsAjax(string identifierForAsyncAttachments)
        {
            var attachments = new System.Collections.Generic.List<Attachment>();
            try
            {
                var pathFolder = new DirectoryInfo(CombineWithinFolder(ATTACHMENT_AJAX_TEMP_FOLDER_DISK, identifierForAsyncAttachments));
                // If the identifier has no folder, nothing was uploaded and the list stays empty.
                if (pathFolder.Exists)
                {
                    foreach (var f in pathFolder.GetFiles())
                    {
                        // Zero-length files are left out of the result.
                        if (f.Length > 0)
                        {
                            attachments.Add(
                                new Attachment()
                                {
                                    FileName = f.Name,
                                    ContentLength = (int)f.Length,
                                    ContentType = Mime.FileExtensions.GetMimeFromFile(f.FullName),
                                    Data = File.ReadAllBytes(f.FullName)
                                }
                            );
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including an identifier rejected by the containment check, is only
                // logged. The caller gets whatever was collected before the error.
                Requestor.Application.Core.Log.Logs.AddErrorLog("Cannot process attachments in message. Error: " + ex.Message);
            }

            return attachments;
        }

    }
}
