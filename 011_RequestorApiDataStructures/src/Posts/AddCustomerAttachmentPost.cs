/*
 * Carries a file to attach to a customer: the customer id, file name, content type and the raw
 * bytes in one array.
 */
using Requestor.Domain.Model.Enumerations;

namespace RequestorApiDataStructures.Posts
{
    public class AddCustomerAttachmentPost
    {
        public int CustomerId { get; set; }

        public string FileName { get; set; }

        public string ContentType { get; set; }

        public byte[] Data { get; set; }

    
    }
}
