/*
 * Describes one file attached to an imported message: its source path, file name, MIME type, int
 * length and a GUID.
 */
using System;

namespace Requestor.Application.Core.Import
{
    public class ImportTicketMessageAttachment
    {
        public ImportTicketMessageAttachment()
        {
        }

        public string Path;
        public string FileName;
        public string ContentType;
        public int ContentLength;
        public Guid FileNameGuid;
    }
}
