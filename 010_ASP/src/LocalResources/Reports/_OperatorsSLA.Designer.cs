// The strings are in _OperatorsSLA.resx beside it.
namespace LocalResources.Reports {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _OperatorsSLA {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _OperatorsSLA() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Reports._OperatorsSLA", typeof(_OperatorsSLA).Assembly);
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

        public static string HandledWithinSlaAndEscalated {
            get {
                return ResourceManager.GetString("HandledWithinSlaAndEscalated", resourceCulture);
            }
        }

        public static string HandledWithinSlaAndNotEscalated {
            get {
                return ResourceManager.GetString("HandledWithinSlaAndNotEscalated", resourceCulture);
            }
        }

        public static string HandlingSLA {
            get {
                return ResourceManager.GetString("HandlingSLA", resourceCulture);
            }
        }

        public static string NotHandledWithinSlaAndEscalated {
            get {
                return ResourceManager.GetString("NotHandledWithinSlaAndEscalated", resourceCulture);
            }
        }

        public static string NotHandledWithinSlaAndNotEscalated {
            get {
                return ResourceManager.GetString("NotHandledWithinSlaAndNotEscalated", resourceCulture);
            }
        }

        public static string NumberOfIncidents {
            get {
                return ResourceManager.GetString("NumberOfIncidents", resourceCulture);
            }
        }

        public static string OperatorsAndHandlingSLA {
            get {
                return ResourceManager.GetString("OperatorsAndHandlingSLA", resourceCulture);
            }
        }

        public static string Subtitle {
            get {
                return ResourceManager.GetString("Subtitle", resourceCulture);
            }
        }

        public static string TotalNnumberOfIncidentsHandledWithinSLA {
            get {
                return ResourceManager.GetString("TotalNnumberOfIncidentsHandledWithinSLA", resourceCulture);
            }
        }

        public static string TotalNnumberOfIncidentsNotHandledWithinSLA {
            get {
                return ResourceManager.GetString("TotalNnumberOfIncidentsNotHandledWithinSLA", resourceCulture);
            }
        }

        public static string TotalNumberOfIncidents {
            get {
                return ResourceManager.GetString("TotalNumberOfIncidents", resourceCulture);
            }
        }
    }
}
