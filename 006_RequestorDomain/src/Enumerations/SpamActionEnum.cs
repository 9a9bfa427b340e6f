/*
 * Numbers three sender email responses 1 to 3, plus Count at 4.
 */
namespace Requestor.Domain.Enumerations
{
    public enum SpamActionEnum
    {
        BlockSenderEmail = 1,
        AutomaticallySetTicketsFromSenderEmailAsSpam = 2,
        DoNothingWithSenderEmail = 3,
        Count = 4,
    }
}
