/*
 * Extends the Select2 item with user details: role abbreviation, email, domain, approval state, an
 * optional customer, an anonymization flag, and initials, colour and photo data for avatars.
 */
namespace RequestorWebMVC.Models.Shared
{
    public class Select2UserResult: Select2Result
    {

        public string roleAbbrev { get; set; }
        public string email { get; set; }
        public string domain { get; set; }
        public bool isApproved { get; set; }
        public int? customerId { get; set; }
        public string customerName { get; set; }
        public bool anonymized { get; set; }
        public string initials { get; set; }
        public string avatarColor { get; set; }
        public bool hasPhoto { get; set; }
        public string photoUrlHash { get; set; }
    }
}
