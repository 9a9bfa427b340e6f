/*
 * Plain data holder for a file: name, content type, length, raw bytes, a Guid, embedded flag and
 * content id.
 */
using System;

namespace Requestor.Domain.Model.DataTypes
{
    public class Attachment
    {
        public string FileName;
        public string ContentType;
        public int ContentLength;
        public byte[] Data;
        public Guid FileNameGuid;
        public bool Embedded;
        public string ContentId;
    }
}
