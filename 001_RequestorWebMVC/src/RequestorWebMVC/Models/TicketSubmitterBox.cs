/*
 * Gathers what a ticket's submitter box shows: the logged-in user, the submitter and their
 * details, the customer, tags, averages, NPS and CSAT scores, and display fields.
 */
using System.Collections.Generic;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Info about ticket submitter box.
    /// </summary>
    public class TicketSubmitterBox
    {
        public MembershipUserR loggedUser;

        public MembershipUserR submitter;

        public UserDetail submitterUserDetail;

        public double? SubmitterAverage { get; set; }

        public double? CustomerAverage { get; set; }
        
        public List<Tag> UserTags { get; set; }

        public List<Tag> CustomerTags { get; set; }

        public Customer Customer { get; set; }

        public int? CustomerId { get; set; }

        public int Id { get; set; }

        public string TicketRef { get; set; }

        public int? SubmitterNps { get; set; }
        /// <summary>
        /// Maps the NPS to a color string: 50 to 100 gives the first, 0 to 49 the second, and
        /// anything else (null, negative or above 100) the third; for example, 49 gives "#DF794A".
        /// </summary>
        public string SubmitterNpsColor {
            get
            {
                if (SubmitterNps >= 50 && SubmitterNps <= 100)
                    return "#57813D";
                else if (SubmitterNps >= 0 && SubmitterNps <= 49)
                    return "#DF794A";
                return "#C3353A";
            }
        }
        public int? SubmitterCsat { get; set; }
        public int? CustomerCsat { get; set; }

        public List<UserDisplayFormField> SubmitterFields { get; set; }

        public int? CustomerNps { get; set; }
        /// <summary>
        /// Uses the same bands for CustomerNps; a null compares false in both range tests and falls
        /// through to the last color.
        /// </summary>
        public string CustomerNpsColor
        {
            get
            {
                if (CustomerNps >= 50 && CustomerNps <= 100) return "#57813D";
                else if (CustomerNps >= 0 && CustomerNps <= 49) return "#DF794A";
                return "#C3353A";
            }
        }
    }
}
