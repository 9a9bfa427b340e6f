// The strings are in _IncidentsSLA.resx beside it.
namespace LocalResources.Reports {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _IncidentsSLA {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _IncidentsSLA() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Reports._IncidentsSLA", typeof(_IncidentsSLA).Assembly);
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

        public static string byCustomers {
            get {
                return ResourceManager.GetString("byCustomers", resourceCulture);
            }
        }

        public static string byPriorities {
            get {
                return ResourceManager.GetString("byPriorities", resourceCulture);
            }
        }

        public static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }

        public static string HandledWithinSLA {
            get {
                return ResourceManager.GetString("HandledWithinSLA", resourceCulture);
            }
        }

        public static string IncidentsHandlingSLA {
            get {
                return ResourceManager.GetString("IncidentsHandlingSLA", resourceCulture);
            }
        }

        public static string NotHandledWithinSLA {
            get {
                return ResourceManager.GetString("NotHandledWithinSLA", resourceCulture);
            }
        }

        public static string NumberOfIncidents {
            get {
                return ResourceManager.GetString("NumberOfIncidents", resourceCulture);
            }
        }

        public static string Priority {
            get {
                return ResourceManager.GetString("Priority", resourceCulture);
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
