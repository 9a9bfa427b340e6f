/*
 * Lists the internal notifications shown in the layout, each as a title and text pair.
 */
using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
    public class InternalNotificationLayoutModel
    {
        public List<InternalNotificationLayoutItem> InternalNotifications;

        public class InternalNotificationLayoutItem
        {
            public string Title;
            public string Text;
        }
    }
}
