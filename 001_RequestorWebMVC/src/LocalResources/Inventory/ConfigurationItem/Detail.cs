using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace LocalResources.Inventory.ConfigurationItem
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class Detail
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Detail()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Areas.Inventory.Views.ConfigurationItem.App_LocalResources.Detail", typeof(Detail).Assembly);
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

        public static string Action
        {
            get { return ResourceManager.GetString("Action", resourceCulture); }
        }

        public static string AddRelationship
        {
            get { return ResourceManager.GetString("AddRelationship", resourceCulture); }
        }

        public static string Audit
        {
            get { return ResourceManager.GetString("Audit", resourceCulture); }
        }

        public static string Components
        {
            get { return ResourceManager.GetString("Components", resourceCulture); }
        }

        public static string Date
        {
            get { return ResourceManager.GetString("Date", resourceCulture); }
        }

        public static string Information
        {
            get { return ResourceManager.GetString("Information", resourceCulture); }
        }

        public static string Installed
        {
            get { return ResourceManager.GetString("Installed", resourceCulture); }
        }

        public static string Message
        {
            get { return ResourceManager.GetString("Message", resourceCulture); }
        }

        public static string NewRelationship
        {
            get { return ResourceManager.GetString("NewRelationship", resourceCulture); }
        }

        public static string Relationship
        {
            get { return ResourceManager.GetString("Relationship", resourceCulture); }
        }

        public static string Softwares
        {
            get { return ResourceManager.GetString("Softwares", resourceCulture); }
        }

        public static string Sourcer
        {
            get { return ResourceManager.GetString("Sourcer", resourceCulture); }
        }

        public static string ThereIsNoAudit
        {
            get { return ResourceManager.GetString("ThereIsNoAudit", resourceCulture); }
        }

        public static string ThereIsNoTicket
        {
            get { return ResourceManager.GetString("ThereIsNoTicket", resourceCulture); }
        }

        public static string Tickets
        {
            get { return ResourceManager.GetString("Tickets", resourceCulture); }
        }

        public static string User
        {
            get { return ResourceManager.GetString("User", resourceCulture); }
        }
    }
}
