// The strings are in AutomaticTicketAssignmentModels.resx beside it.
namespace ModelResources.Administration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AutomaticTicketAssignmentModels {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AutomaticTicketAssignmentModels() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.Administration.AutomaticTicketAssignmentModels", typeof(AutomaticTicketAssignmentModels).Assembly);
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

        public static string AssignmentMethod {
            get {
                return ResourceManager.GetString("AssignmentMethod", resourceCulture);
            }
        }

        public static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string PleaseChooseOneOfTheMethods {
            get {
                return ResourceManager.GetString("PleaseChooseOneOfTheMethods", resourceCulture);
            }
        }

        public static string PleaseSelectACircleOfOperators {
            get {
                return ResourceManager.GetString("PleaseSelectACircleOfOperators", resourceCulture);
            }
        }
    }
}
