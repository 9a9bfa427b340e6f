// The strings are in SlaModels.resx beside it.
namespace ModelResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SlaModels {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SlaModels() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.SlaModels", typeof(SlaModels).Assembly);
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

        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        public static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }

        public static string FocusedOnOperator {
            get {
                return ResourceManager.GetString("FocusedOnOperator", resourceCulture);
            }
        }

        public static string InternalSLA {
            get {
                return ResourceManager.GetString("InternalSLA", resourceCulture);
            }
        }

        public static string MinimumCounterValue {
            get {
                return ResourceManager.GetString("MinimumCounterValue", resourceCulture);
            }
        }

        public static string MinimumCounterValueError {
            get {
                return ResourceManager.GetString("MinimumCounterValueError", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string NameRequired {
            get {
                return ResourceManager.GetString("NameRequired", resourceCulture);
            }
        }

        public static string NotSelected {
            get {
                return ResourceManager.GetString("NotSelected", resourceCulture);
            }
        }

        public static string SlaManager {
            get {
                return ResourceManager.GetString("SlaManager", resourceCulture);
            }
        }

        public static string StopIfEscalated {
            get {
                return ResourceManager.GetString("StopIfEscalated", resourceCulture);
            }
        }

        public static string StopIfNoSolverHasAccepted {
            get {
                return ResourceManager.GetString("StopIfNoSolverHasAccepted", resourceCulture);
            }
        }

        public static string StopIfNoSolverIsAssigned {
            get {
                return ResourceManager.GetString("StopIfNoSolverIsAssigned", resourceCulture);
            }
        }

        public static string StopIfSolvedEvenIfSubmitterWillNotAcceptSolution {
            get {
                return ResourceManager.GetString("StopIfSolvedEvenIfSubmitterWillNotAcceptSolution", resourceCulture);
            }
        }

        public static string StopInPosponedState {
            get {
                return ResourceManager.GetString("StopInPosponedState", resourceCulture);
            }
        }

        public static string ticketManager {
            get {
                return ResourceManager.GetString("ticketManager", resourceCulture);
            }
        }

        public static string ticketSolver {
            get {
                return ResourceManager.GetString("ticketSolver", resourceCulture);
            }
        }
    }
}
