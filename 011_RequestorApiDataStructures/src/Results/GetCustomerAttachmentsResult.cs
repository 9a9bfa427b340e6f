namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Attachments of a customer.
    /// </summary>
    public partial class GetCustomerAttachmentsResult
    {
        /// <summary>
        /// One page of attachments for a customer.
        /// </summary>
        public PagedData<CustomerAttachmentRow> PagedAttachments { get; set; }

        public class CustomerAttachmentRow
        {
            public int Id { get; set; }
            /// <summary>
            /// The file's name as uploaded.
            /// </summary>
            public string RealFileName { get; set; }
            public string ContentType { get; set; }
            public int ContentLength { get; set; }
        }
    }
}
