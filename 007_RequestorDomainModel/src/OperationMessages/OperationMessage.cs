/*
 * Result of an operation as a text plus a MessageType; constructors take explicit text, default it
 * to "OK", or take an exception's Message with the Error type.
 */
namespace Requestor.Domain.Model.OperationMessages
{
    public class OperationMessage
    {
        public string Message;
        public MessageType Type;
        public bool Success
        {
            get
            {
                // Information counts as success too; any other type gives false.
                return this.Type == MessageType.Success || this.Type == MessageType.Information;
            }
        }

        public OperationMessage(string message, MessageType type)
        {
            this.Message = message;
            this.Type = type;
        }

        public OperationMessage(MessageType type) : this("OK", type) { }

        public OperationMessage(System.Exception ex)
        {
            this.Message = ex.Message;
            this.Type = MessageType.Error;
        }

        public static OperationMessage SuccessOperationMessage = new OperationMessage(MessageType.Success);
    }
}
