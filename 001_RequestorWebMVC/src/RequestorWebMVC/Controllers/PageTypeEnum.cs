/*
 * Numbers the page kinds 1 to 14 in sequence and sets WithoutBody far apart at 1000; no member has
 * the enum's default value 0.
 */
namespace RequestorWebMVC.Controllers
{
    public enum PageTypeEnum
    {
        Home = 1,
        Area = 2,
        Category = 3,
        Article = 4,
        LogOn = 5,
        SendPassword = 6,
        SelfRegistration = 7,
        NewAnonymousTicket = 8,
        NewAnonymousTicketComplete = 9,
        KnowledgeBase = 10,
        KnowledgeBaseCategory = 11,
        KnowledgeBaseArticle = 12,
        LogOnDefault = 13,
        NotFound = 14,
        WithoutBody = 1000,
    }
}
