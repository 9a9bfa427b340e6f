/*
 * Read-only choice with message, text and a covariant id of type T.
 */
namespace Requestor.Domain.Model.Chat
{
	public interface IOption<out T>
	{
		string Message { get; }
		string Text { get; }
		T Id { get; }
	}
}
