using Requestor.Application.Core.Users;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// What the _UserAvatar partial draws: the user (by provider key), the CSS class of the badge
    /// and its title. With UseServerData the partial looks the user up on the server; without it
    /// the page fills the avatar on the client.
    /// </summary>
    public class UserAvatarModel
    {
        public UserAvatarModel()
        {
        }

        public UserAvatarModel(string userProviderKey, string cssClass)
        {
            UserProviderKey = userProviderKey;
            Class = cssClass;
        }

        public UserAvatarModel(string userProviderKey, string cssClass, string title) : this(userProviderKey, cssClass)
        {
            Title = title;
        }

        public UserAvatarModel(MembershipUserR user, string cssClass) : this(user?.UserProviderKey, cssClass)
        {
            Title = user?.FullName;
        }

        public UserAvatarModel(MembershipUserR user, string cssClass, string title) : this(user, cssClass)
        {
            Title = title;
        }

        public string UserProviderKey { get; set; }

        public string Class { get; set; }

        public string Title { get; set; }

        public bool UseServerData { get; set; } = true;
    }
}
