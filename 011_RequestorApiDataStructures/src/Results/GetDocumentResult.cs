/*
 * Describes one stored document through metadata such as content type, description, file name and
 * real file name, length, UTC add date, source type and URL, and carries its raw bytes in Image.
 */
using System;
using Requestor.Domain.Model.Enumerations;

namespace RequestorApiDataStructures.Results
{
    public partial class GetDocumentResult
    {
        public int Id { get; set; }
        public string ContentType { get; set; }
        public string Description { get; set; }
        public DateTime DateAddUTC { get; set; }
        public string FileName { get; set; }
        public int ContentLength { get; set; }
        public string RealFileName { get; set; }
        public DocumentSourceEnum SourceType { get; set; }
        public string SourceUrl { get; set; }
        public Byte[] Image { get; set; }

    }
}
