using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ControllerResources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class KnowledgeBaseController
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal KnowledgeBaseController()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.KnowledgeBaseController", typeof(KnowledgeBaseController).Assembly);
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

        public static string TheArticleDoesNotExist
        {
            get { return ResourceManager.GetString("TheArticleDoesNotExist", resourceCulture); }
        }

        public static string YouHaveNoRightToAccessTheArticle
        {
            get { return ResourceManager.GetString("YouHaveNoRightToAccessTheArticle", resourceCulture); }
        }

        public static string YouHaveNoRightToAccessTheCategory
        {
            get { return ResourceManager.GetString("YouHaveNoRightToAccessTheCategory", resourceCulture); }
        }
    }
}
