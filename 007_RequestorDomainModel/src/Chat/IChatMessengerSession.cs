namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// An internal chat among users (messenger).
	/// </summary>
	public interface IChatMessengerSession : IChatSession
	{
	}
}
