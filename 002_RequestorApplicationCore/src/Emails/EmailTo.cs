using Requestor.Domain.Model.DataTypes;

namespace Requestor.Application.Core.Emails
{
    /// <summary>
    /// A recipient of an Email: an address with its display name.
    /// </summary>
    public class EmailTo : EmailAddressWithFriendlyName
    {
    }
}
