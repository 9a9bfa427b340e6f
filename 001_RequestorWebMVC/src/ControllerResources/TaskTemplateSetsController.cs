using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ControllerResources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class TaskTemplateSetsController
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal TaskTemplateSetsController()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.TaskTemplateSetsController", typeof(TaskTemplateSetsController).Assembly);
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

        public static string NewTasksWasCreated
        {
            get { return ResourceManager.GetString("NewTasksWasCreated", resourceCulture); }
        }

        public static string TaskTemplateWasEdited
        {
            get { return ResourceManager.GetString("TaskTemplateWasEdited", resourceCulture); }
        }

        public static string WithoutFolder
        {
            get { return ResourceManager.GetString("WithoutFolder", resourceCulture); }
        }

        public static string YouMustFillAtLeastOneTask
        {
            get { return ResourceManager.GetString("YouMustFillAtLeastOneTask", resourceCulture); }
        }
    }
}
