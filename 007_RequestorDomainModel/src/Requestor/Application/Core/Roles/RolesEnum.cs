namespace Requestor.Application.Core.Roles
{
	/// <summary>
	/// Contains constants that indicate specific user roles.
	/// </summary>
	public enum RolesEnum
	{
		/// <summary>
		/// Represents an user with administrative privileges.
		/// </summary>
		Administrator,
		/// <summary>
		/// Represents an anonymous user.
		/// </summary>
		EndUser,
		/// <summary>
		/// Represents a chat operator who can converse with end-users.
		/// </summary>
		Operator,
		/// <summary>
		/// Represents a chat operator with enhanced privileges.
		/// </summary>
		SuperOperator,
		/// <summary>
		/// Represents a standard user account who can request a contact.
		/// </summary>
		SmartUser
	}
}
