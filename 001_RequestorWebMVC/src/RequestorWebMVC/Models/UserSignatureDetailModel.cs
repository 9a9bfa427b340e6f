using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One e-mail signature of a user as edited in the signature dialog; Id -1 is a new signature.
    /// </summary>
    public class UserSignatureDetailModel
    {
        public int Id { get; set; }

        public string Title { get; set; }

        [AllowHtml]
        public string SignatureText { get; set; }

        public bool AutomaticUse { get; set; }

        /// <summary>
        /// Ids of the service mailboxes the signature is used for.
        /// </summary>
        public List<int> SelectedServiceMailboxes { get; set; }

        public string UserId { get; set; }
    }
}
