// The strings are in _OperatorsTakingFromQueues.resx beside it.
namespace LocalResources.Reports {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _OperatorsTakingFromQueues {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _OperatorsTakingFromQueues() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Reports._OperatorsTakingFromQueues", typeof(_OperatorsTakingFromQueues).Assembly);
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

        public static string Incidents {
            get {
                return ResourceManager.GetString("Incidents", resourceCulture);
            }
        }

        public static string NumberOfTickets {
            get {
                return ResourceManager.GetString("NumberOfTickets", resourceCulture);
            }
        }

        public static string OperatorsAndTakingFromQueues {
            get {
                return ResourceManager.GetString("OperatorsAndTakingFromQueues", resourceCulture);
            }
        }

        public static string ServiceRequests {
            get {
                return ResourceManager.GetString("ServiceRequests", resourceCulture);
            }
        }

        public static string The1stLineSupport {
            get {
                return ResourceManager.GetString("The1stLineSupport", resourceCulture);
            }
        }

        public static string The2ndLineSupport {
            get {
                return ResourceManager.GetString("The2ndLineSupport", resourceCulture);
            }
        }

        public static string TotalNumberOfTickets1stLineSupport {
            get {
                return ResourceManager.GetString("TotalNumberOfTickets1stLineSupport", resourceCulture);
            }
        }

        public static string TotalNumberOfTickets2ndLineSupport {
            get {
                return ResourceManager.GetString("TotalNumberOfTickets2ndLineSupport", resourceCulture);
            }
        }

        public static string TotalNumberOfTicketsTakenFromQueues {
            get {
                return ResourceManager.GetString("TotalNumberOfTicketsTakenFromQueues", resourceCulture);
            }
        }
    }
}
