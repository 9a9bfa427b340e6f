using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ControllerResources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class AutomationEventsController
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal AutomationEventsController()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Areas.Admin.Controllers.App_LocalResources.AutomationEventsController", typeof(AutomationEventsController).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string AutomationEventWasAdded
        {
            get { return ResourceManager.GetString("AutomationEventWasAdded", resourceCulture); }
        }

        public static string AutomationEventWasDeleted
        {
            get { return ResourceManager.GetString("AutomationEventWasDeleted", resourceCulture); }
        }

        public static string AutomationEventWasUpdated
        {
            get { return ResourceManager.GetString("AutomationEventWasUpdated", resourceCulture); }
        }

        public static string EmailSubject
        {
            get { return ResourceManager.GetString("EmailSubject", resourceCulture); }
        }

        public static string EmailWasNotSent
        {
            get { return ResourceManager.GetString("EmailWasNotSent", resourceCulture); }
        }

        public static string EmailWasSent
        {
            get { return ResourceManager.GetString("EmailWasSent", resourceCulture); }
        }

        public static string EventIsRequired
        {
            get { return ResourceManager.GetString("EventIsRequired", resourceCulture); }
        }

        public static string ImpactOfPriorityWasChanged
        {
            get { return ResourceManager.GetString("ImpactOfPriorityWasChanged", resourceCulture); }
        }

        public static string NoteWasAdded
        {
            get { return ResourceManager.GetString("NoteWasAdded", resourceCulture); }
        }

        public static string ParentTicketsStateWasSetToAnalyzing
        {
            get { return ResourceManager.GetString("ParentTicketsStateWasSetToAnalyzing", resourceCulture); }
        }

        public static string PriorityWasSet
        {
            get { return ResourceManager.GetString("PriorityWasSet", resourceCulture); }
        }

        public static string ServiceWasSet
        {
            get { return ResourceManager.GetString("ServiceWasSet", resourceCulture); }
        }

        public static string SetAsNotSpam
        {
            get { return ResourceManager.GetString("SetAsNotSpam", resourceCulture); }
        }

        public static string SetAsSpam
        {
            get { return ResourceManager.GetString("SetAsSpam", resourceCulture); }
        }

        public static string SetAsSpamError
        {
            get { return ResourceManager.GetString("SetAsSpamError", resourceCulture); }
        }

        public static string SetCategory
        {
            get { return ResourceManager.GetString("SetCategory", resourceCulture); }
        }

        public static string SetSubject
        {
            get { return ResourceManager.GetString("SetSubject", resourceCulture); }
        }

        public static string SolverWasSet
        {
            get { return ResourceManager.GetString("SolverWasSet", resourceCulture); }
        }

        public static string ThePriorityWasNotSet
        {
            get { return ResourceManager.GetString("ThePriorityWasNotSet", resourceCulture); }
        }

        public static string TicketTagWasAdded
        {
            get { return ResourceManager.GetString("TicketTagWasAdded", resourceCulture); }
        }

        public static string TicketTagWasDeleted
        {
            get { return ResourceManager.GetString("TicketTagWasDeleted", resourceCulture); }
        }

        public static string TicketTypeWasChanged
        {
            get { return ResourceManager.GetString("TicketTypeWasChanged", resourceCulture); }
        }

        public static string TicketWasClosed
        {
            get { return ResourceManager.GetString("TicketWasClosed", resourceCulture); }
        }

        public static string TicketWasDeleted
        {
            get { return ResourceManager.GetString("TicketWasDeleted", resourceCulture); }
        }

        public static string UrgencyOfPriorityWasChanged
        {
            get { return ResourceManager.GetString("UrgencyOfPriorityWasChanged", resourceCulture); }
        }
    }
}
