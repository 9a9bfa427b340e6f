namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// An e-mail address with the display name it was delivered with (From, To, Cc, Bcc, Reply-To).
    /// </summary>
    public class EmailAddressWithFriendlyName
    {
        public string EmailAddress { get; set; }

        public string FriendlyName { get; set; }
    }
}
