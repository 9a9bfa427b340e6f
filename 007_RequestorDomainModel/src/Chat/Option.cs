/*
 * Message and text pair, fixed at construction, without an id; unlike Option<T> it implements no
 * interface.
 */
namespace Requestor.Domain.Model.Chat
{
    public class Option
    {
        public Option(string message, string text)
        {
            Message = message;
            Text = text;
        }
        public string Message { get; }
        public string Text { get; }
    }
}
