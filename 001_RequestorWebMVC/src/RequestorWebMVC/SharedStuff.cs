using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Domain.Model.OperationMessages;

namespace RequestorWebMVC
{
    /// <summary>
    /// Queues a message for the user in the controller's TempData, so it survives the redirect that
    /// usually follows and is shown by the next page that reads TempData[MessagesKey].
    /// </summary>
    public static class SharedStuff
    {
        public const string MessagesKey = "OperationMessages";

        public static void ShowMessage(this Controller controller, string message, MessageType type = MessageType.Success)
        {
            var messages = controller.TempData[MessagesKey] as List<OperationMessage>;
            if (messages == null)
            {
                messages = new List<OperationMessage>();
            }
            messages.Add(new OperationMessage(message, type));
            // Stored again: a list read from TempData is dropped at the end of the request.
            controller.TempData[MessagesKey] = messages;
        }

        public static void ShowMessage(this Controller controller, OperationMessage message)
        {
            controller.ShowMessage(message.Message, message.Type);
        }

        public static void ShowMessage(this Controller controller, Exception ex)
        {
            controller.ShowMessage(new OperationMessage(ex).Message, MessageType.Error);
        }
    }
}
