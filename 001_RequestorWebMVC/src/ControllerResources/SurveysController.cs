using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ControllerResources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class SurveysController
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal SurveysController()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.SurveysController", typeof(SurveysController).Assembly);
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

        public static string TheSurveyDoesNotExist
        {
            get { return ResourceManager.GetString("TheSurveyDoesNotExist", resourceCulture); }
        }

        public static string TheSurveyWasSaved
        {
            get { return ResourceManager.GetString("TheSurveyWasSaved", resourceCulture); }
        }
    }
}
