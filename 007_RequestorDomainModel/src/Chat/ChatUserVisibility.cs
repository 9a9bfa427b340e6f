namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Represents the visibility of the user's chat messenger panel.
	/// </summary>
	public enum ChatUserVisibility
	{
		/// <summary>
		/// The user's panel will be visible.
		/// </summary>
		VisibleToEverybody,
		/// <summary>
		/// The user's chat messenger panel will be hidden to guests.
		/// </summary>
		InvisibleToGuests,
		/// <summary>
		/// The user's chat messenger panel will be hidden to all clients.
		/// </summary>
		InvisibleToEverybody
	}
}
