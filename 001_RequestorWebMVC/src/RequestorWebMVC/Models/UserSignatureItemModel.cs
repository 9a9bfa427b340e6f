using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One row of a user's signature list.
    /// </summary>
    public class UserSignatureItemModel
    {
        public int Id { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Sender addresses of the service mailboxes the signature is used for.
        /// </summary>
        public IEnumerable<string> SelectedServiceMailboxes { get; set; }

        public bool AutomaticUse { get; set; }
    }
}
