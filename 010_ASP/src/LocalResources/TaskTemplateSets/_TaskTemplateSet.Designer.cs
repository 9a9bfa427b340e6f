// The strings are in _TaskTemplateSet.resx beside it.
namespace LocalResources.TaskTemplateSets {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _TaskTemplateSet {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _TaskTemplateSet() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.TaskTemplateSets._TaskTemplateSet", typeof(_TaskTemplateSet).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AllTypes {
            get {
                return ResourceManager.GetString("AllTypes", resourceCulture);
            }
        }

        public static string Assigned {
            get {
                return ResourceManager.GetString("Assigned", resourceCulture);
            }
        }

        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        public static string Folder {
            get {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }

        public static string NumberOfDaysToDeadline {
            get {
                return ResourceManager.GetString("NumberOfDaysToDeadline", resourceCulture);
            }
        }

        public static string Owner {
            get {
                return ResourceManager.GetString("Owner", resourceCulture);
            }
        }

        public static string Priority {
            get {
                return ResourceManager.GetString("Priority", resourceCulture);
            }
        }

        public static string Services {
            get {
                return ResourceManager.GetString("Services", resourceCulture);
            }
        }

        public static string States {
            get {
                return ResourceManager.GetString("States", resourceCulture);
            }
        }

        public static string Tasks {
            get {
                return ResourceManager.GetString("Tasks", resourceCulture);
            }
        }

        public static string TaskTemplate {
            get {
                return ResourceManager.GetString("TaskTemplate", resourceCulture);
            }
        }

        public static string TypeOfTickets {
            get {
                return ResourceManager.GetString("TypeOfTickets", resourceCulture);
            }
        }
    }
}
