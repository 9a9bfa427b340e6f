using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ControllerResources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class TrackTimeRecordsController
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal TrackTimeRecordsController()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.TrackTimeRecordsController", typeof(TrackTimeRecordsController).Assembly);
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

        public static string ActivityFileName
        {
            get { return ResourceManager.GetString("ActivityFileName", resourceCulture); }
        }

        public static string AllTimeRecords
        {
            get { return ResourceManager.GetString("AllTimeRecords", resourceCulture); }
        }

        public static string MyTimeRecords
        {
            get { return ResourceManager.GetString("MyTimeRecords", resourceCulture); }
        }

        public static string SelectedItems
        {
            get { return ResourceManager.GetString("SelectedItems", resourceCulture); }
        }

        public static string Summation
        {
            get { return ResourceManager.GetString("Summation", resourceCulture); }
        }

        public static string TicketIsRequired
        {
            get { return ResourceManager.GetString("TicketIsRequired", resourceCulture); }
        }

        public static string TimeEntryFileName
        {
            get { return ResourceManager.GetString("TimeEntryFileName", resourceCulture); }
        }

        public static string YouMustEnterAmmount
        {
            get { return ResourceManager.GetString("YouMustEnterAmmount", resourceCulture); }
        }

        public static string YouMustToChooseWhoTheAssifnmentIsAssignedTo
        {
            get { return ResourceManager.GetString("YouMustToChooseWhoTheAssifnmentIsAssignedTo", resourceCulture); }
        }

        public static string YouMustToChooseWhoTheAssignmentIsAssignedTo
        {
            get { return ResourceManager.GetString("YouMustToChooseWhoTheAssignmentIsAssignedTo", resourceCulture); }
        }
    }
}
