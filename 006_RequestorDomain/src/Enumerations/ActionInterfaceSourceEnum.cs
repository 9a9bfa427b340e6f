/*
 * Numbers six action sources, Web through Chat, as 1 to 6.
 */
namespace Requestor.Domain.Enumerations
{
    public enum ActionInterfaceSourceEnum
    {
        Web = 1,
        Email = 2,
        Api = 3,
        Automatic = 4,
        Import = 5,
        Chat = 6,
    }
}
