using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ControllerResources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class TicketSchedulerManagerController
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal TicketSchedulerManagerController()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.TicketSchedulerManagerController", typeof(TicketSchedulerManagerController).Assembly);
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

        public static string DateEndMustBeGreaterThanDateStart
        {
            get { return ResourceManager.GetString("DateEndMustBeGreaterThanDateStart", resourceCulture); }
        }

        public static string TermIsNotInValidFormat
        {
            get { return ResourceManager.GetString("TermIsNotInValidFormat", resourceCulture); }
        }

        public static string ThatDayWillNeverCome
        {
            get { return ResourceManager.GetString("ThatDayWillNeverCome", resourceCulture); }
        }

        public static string TheValueMustBeLowerThan366
        {
            get { return ResourceManager.GetString("TheValueMustBeLowerThan366", resourceCulture); }
        }

        public static string TheValueMustBeLowerThan53
        {
            get { return ResourceManager.GetString("TheValueMustBeLowerThan53", resourceCulture); }
        }

        public static string YouMustEnterAValue
        {
            get { return ResourceManager.GetString("YouMustEnterAValue", resourceCulture); }
        }

        public static string YouMustSelectDate
        {
            get { return ResourceManager.GetString("YouMustSelectDate", resourceCulture); }
        }

        public static string YouMustSelectOneDay
        {
            get { return ResourceManager.GetString("YouMustSelectOneDay", resourceCulture); }
        }

        public static string YouMustSelectOneMonth
        {
            get { return ResourceManager.GetString("YouMustSelectOneMonth", resourceCulture); }
        }

        public static string YouMustSelectOneWeek
        {
            get { return ResourceManager.GetString("YouMustSelectOneWeek", resourceCulture); }
        }
    }
}
