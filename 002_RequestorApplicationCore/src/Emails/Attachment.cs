/*
 * Plain mutable data holder for an attachment's name, type, size and bytes.
 */
namespace Requestor.Application.Core.Emails
{
   

    public class Attachment
    {
        public string FileName;
        public string ContentType;
        /// <summary>
        /// Nothing here keeps this equal to Data.Length.
        /// </summary>
        public long ContentLength;
        public byte[] Data;
    }
}
