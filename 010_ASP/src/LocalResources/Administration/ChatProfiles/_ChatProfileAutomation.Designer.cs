// The strings are in _ChatProfileAutomation.resx beside it.
namespace LocalResources.Administration.ChatProfiles {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _ChatProfileAutomation {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _ChatProfileAutomation() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.ChatProfiles._ChatProfileAutomation", typeof(_ChatProfileAutomation).Assembly);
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

        public static string DeleteTheAutomation {
            get {
                return ResourceManager.GetString("DeleteTheAutomation", resourceCulture);
            }
        }

        public static string DoYouReallyWantToDeleteTheAutomation {
            get {
                return ResourceManager.GetString("DoYouReallyWantToDeleteTheAutomation", resourceCulture);
            }
        }

        public static string ThereAreNoAutomations {
            get {
                return ResourceManager.GetString("ThereAreNoAutomations", resourceCulture);
            }
        }
    }
}
