using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ControllerResources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class KnowledgeBaseTagController
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal KnowledgeBaseTagController()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.KnowledgeBaseTagController", typeof(KnowledgeBaseTagController).Assembly);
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

        public static string TagExists
        {
            get { return ResourceManager.GetString("TagExists", resourceCulture); }
        }

        public static string TagWasCreated
        {
            get { return ResourceManager.GetString("TagWasCreated", resourceCulture); }
        }

        public static string TagWasDeleted
        {
            get { return ResourceManager.GetString("TagWasDeleted", resourceCulture); }
        }

        public static string TagWasEdited
        {
            get { return ResourceManager.GetString("TagWasEdited", resourceCulture); }
        }

        public static string YouMustChooseBothColors
        {
            get { return ResourceManager.GetString("YouMustChooseBothColors", resourceCulture); }
        }
    }
}
