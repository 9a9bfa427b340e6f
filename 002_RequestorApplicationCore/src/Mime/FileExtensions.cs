using System.IO;
using System.Web;

namespace Requestor.Application.Core.Mime
{
    /// <summary>
    /// Content types of stored files.
    /// </summary>
    public static class FileExtensions
    {
        /// <summary>
        /// The MIME type for the file's extension, application/octet-stream when it is unknown.
        /// </summary>
        public static string GetMimeFromFile(string fileName)
        {
            return MimeMapping.GetMimeMapping(Path.GetFileName(fileName));
        }
    }
}
