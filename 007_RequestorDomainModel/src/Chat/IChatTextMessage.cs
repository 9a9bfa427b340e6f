namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Provides information about a chat text message.
	/// </summary>
	public interface IChatTextMessage : IChatBaseMessage
	{
		/// <summary>
		/// Gets the actual message.
		/// </summary>
		string Text { get; }
	}
}
