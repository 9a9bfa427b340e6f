namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Products tab of a user (Account/_UserAccount_Products): the grid loads the user's products by
    /// the user's provider key.
    /// </summary>
    public class UserProductsModel
    {
        public string UserProviderKey { get; set; }
    }
}
