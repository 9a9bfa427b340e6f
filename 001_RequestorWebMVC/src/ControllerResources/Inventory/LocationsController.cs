using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ControllerResources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class LocationsController
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal LocationsController()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Areas.Inventory.Controllers.App_LocalResources.LocationsController", typeof(LocationsController).Assembly);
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

        public static string LocationCreated
        {
            get { return ResourceManager.GetString("LocationCreated", resourceCulture); }
        }

        public static string LocationUpdated
        {
            get { return ResourceManager.GetString("LocationUpdated", resourceCulture); }
        }
    }
}
