namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// A Facebook page connected to a chat profile: its page id, the page access token and the
    /// page name.
    /// </summary>
    public class FacebookPage
    {
        public string Id { get; set; }

        public string AccessToken { get; set; }

        public string Name { get; set; }
    }
}
