// The strings are in _Tickets_ChangeSolver.resx beside it.
namespace LocalResources.Tickets {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _Tickets_ChangeSolver {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _Tickets_ChangeSolver() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Tickets._Tickets_ChangeSolver", typeof(_Tickets_ChangeSolver).Assembly);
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

        public static string ChangeSolver {
            get {
                return ResourceManager.GetString("ChangeSolver", resourceCulture);
            }
        }

        public static string ChangingSolversWait {
            get {
                return ResourceManager.GetString("ChangingSolversWait", resourceCulture);
            }
        }

        public static string SelectSolver {
            get {
                return ResourceManager.GetString("SelectSolver", resourceCulture);
            }
        }

        public static string SelectSolverOfTickets {
            get {
                return ResourceManager.GetString("SelectSolverOfTickets", resourceCulture);
            }
        }

        public static string solverWillBeChanged {
            get {
                return ResourceManager.GetString("solverWillBeChanged", resourceCulture);
            }
        }

        public static string SolverWillBeChangedIfYouHaveRights {
            get {
                return ResourceManager.GetString("SolverWillBeChangedIfYouHaveRights", resourceCulture);
            }
        }

        public static string solverWillNotBeChanged {
            get {
                return ResourceManager.GetString("solverWillNotBeChanged", resourceCulture);
            }
        }
    }
}
