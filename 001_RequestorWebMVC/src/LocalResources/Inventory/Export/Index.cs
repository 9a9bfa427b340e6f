using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace LocalResources.Inventory.Export
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class Index
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Index()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Areas.Inventory.Views.Export.App_LocalResources.Index", typeof(Index).Assembly);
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

        public static string Name
        {
            get { return ResourceManager.GetString("Name", resourceCulture); }
        }

        public static string Impact
        {
            get { return ResourceManager.GetString("Impact", resourceCulture); }
        }

        public static string Location
        {
            get { return ResourceManager.GetString("Location", resourceCulture); }
        }

        public static string Description
        {
            get { return ResourceManager.GetString("Description", resourceCulture); }
        }
    }
}
