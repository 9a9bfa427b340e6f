namespace Requestor.Application.Security
{
    public class DomainUserName
    {
        public DomainUserName()
        {
        }
        public DomainUserName(string usernameWithDomain)
        {
            UserName = GetUserName(usernameWithDomain);
            Domain = GetUserDomain(usernameWithDomain);
        }
        public DomainUserName(string domain, string username)
        {
            Domain = domain;
            UserName = username;
        }

        public string UserName { get; set; }
        public string Domain { get; set; }
        public string GetUsernameWithDomain()
        {
            // A null or empty domain yields the bare name, so "DOM\bob" round-trips while a name
            // without a domain keeps none.
            if (string.IsNullOrEmpty(Domain))
            {
                return UserName;
            }
            return string.Format(@"{0}\{1}", Domain, UserName);
        }
        public static string GetUserName(string userNameWithDomain)
        {
            // Only exactly one backslash counts as domain form: "bob" or "a\b\c" come back whole,
            // and a null argument throws from Split.
            var splitString = userNameWithDomain.Split('\\');
            if (splitString.Length != 2) { return userNameWithDomain; }
            return splitString[1];
        }
        public static string GetUserDomain(string userNameWithDomain)
        {
            var splitString = userNameWithDomain.Split('\\');
            // Returns null rather than an empty string when there is not exactly one backslash,
            // matching the fallback in GetUserName.
            if (splitString.Length != 2) { return null; }
            return splitString[0];
        }
        public static bool ContainsDomain(string userNameWithDomain)
        {
            var splitString = userNameWithDomain.Split('\\');
            return splitString.Length == 2;
        }
    }
}
