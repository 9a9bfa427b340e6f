// The strings are in _IncidentsEscalations.resx beside it.
namespace LocalResources.Reports {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _IncidentsEscalations {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _IncidentsEscalations() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Reports._IncidentsEscalations", typeof(_IncidentsEscalations).Assembly);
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

        public static string Escalated {
            get {
                return ResourceManager.GetString("Escalated", resourceCulture);
            }
        }

        public static string IncidentsAndEscalations {
            get {
                return ResourceManager.GetString("IncidentsAndEscalations", resourceCulture);
            }
        }

        public static string NotEscalated {
            get {
                return ResourceManager.GetString("NotEscalated", resourceCulture);
            }
        }

        public static string TotalNumberOfEscalatedIncidents {
            get {
                return ResourceManager.GetString("TotalNumberOfEscalatedIncidents", resourceCulture);
            }
        }

        public static string TotalNumberOfIncidents {
            get {
                return ResourceManager.GetString("TotalNumberOfIncidents", resourceCulture);
            }
        }
    }
}
