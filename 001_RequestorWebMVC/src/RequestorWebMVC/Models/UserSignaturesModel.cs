using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Signatures tab of a user (Account/_UserSignatures): the list and the mailboxes offered in the
    /// signature dialog.
    /// </summary>
    public class UserSignaturesModel
    {
        public string UserProviderKey { get; set; }

        public List<UserSignatureItemModel> UserSignatures { get; set; }

        public List<SelectListItem> ServiceMailboxes { get; set; }
    }
}
