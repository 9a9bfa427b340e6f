/*
 * Admin settings for the chat messenger: an on/off flag and the AutoAwayTimeoutMin value.
 */
using System.Web;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class ChatMessengerSettingsModel
    {
        public bool ChatMessengerEnabled { get; set; }
        public int AutoAwayTimeoutMin { get; set; }
    }
}
