namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Represents a specific chat connection.
	/// </summary>
	public interface IChatConnection
	{
		/// <summary>
		/// Gets a value indicating whether a camera is available at the client side.
		/// </summary>
		bool IsCameraAvailable { get; }

		/// <summary>
		/// Gets a value indicating whether a microphone is available at the client side.
		/// </summary>
		bool IsMicrophoneAvailable { get; }

		/// <summary>
		/// Gets a value indicating whether the connection is secure.
		/// </summary>
		bool SecuredConnection { get; }

		/// <summary>
		/// Parsed details of the client's browser, engine, system, device and CPU.
		/// </summary>
		UserAgent UserAgent { get; }
	}
}
