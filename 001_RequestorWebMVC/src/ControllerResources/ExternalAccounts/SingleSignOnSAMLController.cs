using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ControllerResources.ExternalAccounts
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class SingleSignOnSAMLController
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal SingleSignOnSAMLController()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Areas.ExternalAccounts.Controllers.App_LocalResources.SingleSignOnSAMLController", typeof(SingleSignOnSAMLController).Assembly);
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

        public static string ErrorEmptySAML
        {
            get { return ResourceManager.GetString("ErrorEmptySAML", resourceCulture); }
        }

        public static string ErrorInvalidSAML
        {
            get { return ResourceManager.GetString("ErrorInvalidSAML", resourceCulture); }
        }

        public static string ErrorNameIdEmpty
        {
            get { return ResourceManager.GetString("ErrorNameIdEmpty", resourceCulture); }
        }

        public static string ErrorSAMLIsInactive
        {
            get { return ResourceManager.GetString("ErrorSAMLIsInactive", resourceCulture); }
        }

        public static string ErrorUserDoesntExist
        {
            get { return ResourceManager.GetString("ErrorUserDoesntExist", resourceCulture); }
        }
    }
}
