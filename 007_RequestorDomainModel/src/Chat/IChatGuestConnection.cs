namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Represents a guest connection.
	/// </summary>
	public interface IChatGuestConnection : IChatConnection
	{
		/// <summary>
		/// The Url of the site, on which the operator has embedded the messaging panel for the sake of chat operator.
		/// </summary>
		string HostUrl { get; }

		/// <summary>
		/// Gets the title of the document, on which the client's anonymous (i.e. guest) user is browsing.
		/// </summary>
		string HostDocumentTitle { get; }

		/// <summary>
		/// Indicates the position of the guest based on the IP.
		/// </summary>
		ChatGeo Geo { get; }

		/// <summary>
		/// Gets the guest language based on the browser.
		/// </summary>
		string Language { get; }
	}
}
