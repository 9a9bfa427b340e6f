using System;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Provides a means to detect the property changes.
	/// </summary>
	public interface IChangeable
	{
		/// <summary>
		/// Raised when a tracked property changes or activity flips.
		/// </summary>
		event EventHandler Changed;
		event EventHandler IsActiveChanged;
	}
}
