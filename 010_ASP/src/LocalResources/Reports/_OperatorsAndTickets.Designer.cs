// The strings are in _OperatorsAndTickets.resx beside it.
namespace LocalResources.Reports {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _OperatorsAndTickets {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _OperatorsAndTickets() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Reports._OperatorsAndTickets", typeof(_OperatorsAndTickets).Assembly);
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

        public static string EndUserTickets {
            get {
                return ResourceManager.GetString("EndUserTickets", resourceCulture);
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

        public static string OperatorsAndSolvedTickets {
            get {
                return ResourceManager.GetString("OperatorsAndSolvedTickets", resourceCulture);
            }
        }

        public static string Problems {
            get {
                return ResourceManager.GetString("Problems", resourceCulture);
            }
        }

        public static string ServiceRequests {
            get {
                return ResourceManager.GetString("ServiceRequests", resourceCulture);
            }
        }

        public static string Subtitle {
            get {
                return ResourceManager.GetString("Subtitle", resourceCulture);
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

        public static string TotalNumber1stLineSupport {
            get {
                return ResourceManager.GetString("TotalNumber1stLineSupport", resourceCulture);
            }
        }

        public static string TotalNumber2ndLineSupport {
            get {
                return ResourceManager.GetString("TotalNumber2ndLineSupport", resourceCulture);
            }
        }

        public static string TotalNumberOfSolvedTickets {
            get {
                return ResourceManager.GetString("TotalNumberOfSolvedTickets", resourceCulture);
            }
        }
    }
}
