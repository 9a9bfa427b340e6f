// The strings are in Index.resx beside it.
namespace LocalResources.SystemReports {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Index {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Index() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.SystemReports.Index", typeof(Index).Assembly);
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

        public static string Descrption {
            get {
                return ResourceManager.GetString("Descrption", resourceCulture);
            }
        }

        public static string ReportName {
            get {
                return ResourceManager.GetString("ReportName", resourceCulture);
            }
        }

        public static string Satisfaction {
            get {
                return ResourceManager.GetString("Satisfaction", resourceCulture);
            }
        }

        public static string SatisfactionDescription {
            get {
                return ResourceManager.GetString("SatisfactionDescription", resourceCulture);
            }
        }

        public static string StatementOfWork {
            get {
                return ResourceManager.GetString("StatementOfWork", resourceCulture);
            }
        }

        public static string StatementOfWorkDescription {
            get {
                return ResourceManager.GetString("StatementOfWorkDescription", resourceCulture);
            }
        }

        public static string SummaryOfTickets {
            get {
                return ResourceManager.GetString("SummaryOfTickets", resourceCulture);
            }
        }

        public static string SummaryOfTicketsDescription {
            get {
                return ResourceManager.GetString("SummaryOfTicketsDescription", resourceCulture);
            }
        }

        public static string SystemReports {
            get {
                return ResourceManager.GetString("SystemReports", resourceCulture);
            }
        }
    }
}
