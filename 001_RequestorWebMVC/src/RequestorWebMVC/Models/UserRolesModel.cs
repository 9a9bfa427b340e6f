namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Role form of one user's account: the single highest role chosen for the user.
    /// </summary>
    public class UserRolesModel : UserGeneralModel
    {
        /// <summary>
        /// Roles offered in the form, from the lowest to the highest; None keeps the default (or previous) roles.
        /// </summary>
        public enum AccountRolesEnum
        {
            None,
            EndUser,
            SmartUser,
            Operator,
            SuperOperator,
            Administrator
        }

        public AccountRolesEnum Role { get; set; }
    }
}
