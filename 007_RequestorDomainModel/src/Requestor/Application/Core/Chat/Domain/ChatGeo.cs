/*
 * Plain location details for a guest connection, held in ChatGuestConnection.Geo and settable
 * after creation.
 */
namespace Requestor.Domain.Model.Chat
{
    public class ChatGeo
    {
        public string Ip { get; set; }

        public string City { get; set; }

        public string Region { get; set; }

        public string Country { get; set; }

        public string Loc { get; set; }

        public string Postal { get; set; }
    }
}
