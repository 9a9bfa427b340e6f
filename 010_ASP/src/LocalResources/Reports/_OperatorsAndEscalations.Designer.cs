// The strings are in _OperatorsAndEscalations.resx beside it.
namespace LocalResources.Reports {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _OperatorsAndEscalations {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _OperatorsAndEscalations() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Reports._OperatorsAndEscalations", typeof(_OperatorsAndEscalations).Assembly);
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

        public static string IncidentsEscalatedByOperators {
            get {
                return ResourceManager.GetString("IncidentsEscalatedByOperators", resourceCulture);
            }
        }

        public static string NumberOfIncidents {
            get {
                return ResourceManager.GetString("NumberOfIncidents", resourceCulture);
            }
        }

        public static string OperatorsAndEscalations {
            get {
                return ResourceManager.GetString("OperatorsAndEscalations", resourceCulture);
            }
        }

        public static string TotalNumberOfTickets {
            get {
                return ResourceManager.GetString("TotalNumberOfTickets", resourceCulture);
            }
        }
    }
}
