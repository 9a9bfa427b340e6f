using Requestor.Domain.Repository;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Profile summary of one user (Account/User view): the shown user, the viewer and the counts
    /// shown beside the profile.
    /// </summary>
    public class UserModel : UserGeneralModel
    {
        public bool AnySkill { get; set; }

        public int TotalEventsCount { get; set; }

        public int TotalUserSignaturesCount { get; set; }

        /// <summary>
        /// Null when the shown user has no role in any service.
        /// </summary>
        public UserServicesAccessCountsResult UserServicesAccessCounts { get; set; }

        public bool Show2FA { get; set; }

        public bool ShowAsCustomerOnly { get; set; }

        public LastUpdatedModel LastUpdated { get; set; }

        public bool IsProductModuleAvailable { get; set; }

        public int ProductsCount { get; set; }

        /// <summary>
        /// Logos of the user's customers shown beside the profile; empty when there are none.
        /// </summary>
        public System.Collections.Generic.List<CustomerLogoModel> CustomerLogoModels { get; set; } = new System.Collections.Generic.List<CustomerLogoModel>();

        /// <summary>
        /// Reference of the ticket the page was opened from, handed on to its links; null otherwise.
        /// </summary>
        public string TicketRef { get; set; }
    }
}
