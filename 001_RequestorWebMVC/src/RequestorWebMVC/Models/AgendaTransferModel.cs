using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Agenda transfer form (Account/AgendaTransfer): what is moved from which user to which; it
    /// is kept in the session until the overview is confirmed.
    /// </summary>
    public class AgendaTransferModel
    {
        public AgendaTransferTypeEnum AgendaTransferType { get; set; }

        [Required]
        public string SelectedUserFrom { get; set; }

        [Required]
        public string SelectedUserTo { get; set; }

        public List<UsersAjaxSelect2SelectListItem> UsersFrom { get; set; }

        /// <summary>
        /// Also closed tickets; otherwise only open ones.
        /// </summary>
        public bool AllTickets { get; set; }
    }
}
