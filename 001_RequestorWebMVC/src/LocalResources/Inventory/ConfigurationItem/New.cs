using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace LocalResources.Inventory.ConfigurationItem
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class New
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal New()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Areas.Inventory.Views.ConfigurationItem.App_LocalResources.New", typeof(New).Assembly);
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

        public static string Department
        {
            get { return ResourceManager.GetString("Department", resourceCulture); }
        }

        public static string Description
        {
            get { return ResourceManager.GetString("Description", resourceCulture); }
        }

        public static string Impact
        {
            get { return ResourceManager.GetString("Impact", resourceCulture); }
        }

        public static string Information
        {
            get { return ResourceManager.GetString("Information", resourceCulture); }
        }

        public static string Item
        {
            get { return ResourceManager.GetString("Item", resourceCulture); }
        }

        public static string Location
        {
            get { return ResourceManager.GetString("Location", resourceCulture); }
        }

        public static string Product
        {
            get { return ResourceManager.GetString("Product", resourceCulture); }
        }

        public static string TechnicalSupports
        {
            get { return ResourceManager.GetString("TechnicalSupports", resourceCulture); }
        }

        public static string Type
        {
            get { return ResourceManager.GetString("Type", resourceCulture); }
        }

        public static string Users
        {
            get { return ResourceManager.GetString("Users", resourceCulture); }
        }

        public static string Vendor
        {
            get { return ResourceManager.GetString("Vendor", resourceCulture); }
        }
    }
}
