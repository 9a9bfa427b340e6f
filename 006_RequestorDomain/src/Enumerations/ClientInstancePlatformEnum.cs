/*
 * Four client platforms numbered 1 to 4; 0 names none of them.
 */
namespace Requestor.Domain.Enumerations
{
    public enum ClientInstancePlatformEnum
    {
        Android = 1,
        iOS = 2,
        Web = 3,
        AndroidFCM = 4
    }
}
