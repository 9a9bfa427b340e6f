/*
 * Immutable IOption implementation whose values are fixed at construction; IChatBotMessage<T>
 * lists these as choices.
 */
namespace Requestor.Domain.Model.Chat
{
	public class Option<T> : IOption<T>
	{
		public Option(string message, string text, T id)
		{
			Message = message;
			Text = text;
			Id = id;
		}

		public string Message { get; }
		public string Text { get; }
		public T Id { get; }
	}
}
