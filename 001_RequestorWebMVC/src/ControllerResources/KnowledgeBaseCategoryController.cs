using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ControllerResources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class KnowledgeBaseCategoryController
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal KnowledgeBaseCategoryController()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.KnowledgeBaseCategoryController", typeof(KnowledgeBaseCategoryController).Assembly);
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

        public static string AccessDue
        {
            get { return ResourceManager.GetString("AccessDue", resourceCulture); }
        }

        public static string AccessToFolder
        {
            get { return ResourceManager.GetString("AccessToFolder", resourceCulture); }
        }

        public static string HasNot
        {
            get { return ResourceManager.GetString("HasNot", resourceCulture); }
        }

        public static string HaveNot
        {
            get { return ResourceManager.GetString("HaveNot", resourceCulture); }
        }

        public static string ToFolder
        {
            get { return ResourceManager.GetString("ToFolder", resourceCulture); }
        }

        public static string User
        {
            get { return ResourceManager.GetString("User", resourceCulture); }
        }

        public static string Will
        {
            get { return ResourceManager.GetString("Will", resourceCulture); }
        }

        public static string Will2
        {
            get { return ResourceManager.GetString("Will2", resourceCulture); }
        }

        public static string WrongImageFormat
        {
            get { return ResourceManager.GetString("WrongImageFormat", resourceCulture); }
        }
    }
}
