/*
 * Read-only capabilities of a connection: camera, microphone, secured transport, user agent.
 */
namespace Requestor.Application.Core.Chat.Domain
{
    public interface IChatConnection
    {
        bool IsCameraAvailable { get; }

        bool IsMicrophoneAvailable { get; }

        bool SecuredConnection { get; }

        UserAgent UserAgent { get; }
    }
}
