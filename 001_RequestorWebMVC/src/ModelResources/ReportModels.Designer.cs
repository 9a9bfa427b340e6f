// The strings are in ReportModels.resx beside it.
namespace ModelResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ReportModels {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ReportModels() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.ReportModels", typeof(ReportModels).Assembly);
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

        public static string AgregationSlaFunction {
            get {
                return ResourceManager.GetString("AgregationSlaFunction", resourceCulture);
            }
        }

        public static string CounterValue {
            get {
                return ResourceManager.GetString("CounterValue", resourceCulture);
            }
        }

        public static string GraphType {
            get {
                return ResourceManager.GetString("GraphType", resourceCulture);
            }
        }

        public static string LineGraphType {
            get {
                return ResourceManager.GetString("LineGraphType", resourceCulture);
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

        public static string NumberOfFaildedRequirements {
            get {
                return ResourceManager.GetString("NumberOfFaildedRequirements", resourceCulture);
            }
        }

        public static string NumberOfFulFilledRequirements {
            get {
                return ResourceManager.GetString("NumberOfFulFilledRequirements", resourceCulture);
            }
        }

        public static string ReportType {
            get {
                return ResourceManager.GetString("ReportType", resourceCulture);
            }
        }

        public static string SLA {
            get {
                return ResourceManager.GetString("SLA", resourceCulture);
            }
        }

        public static string SelectedReportGroup {
            get {
                return ResourceManager.GetString("SelectedReportGroup", resourceCulture);
            }
        }

        public static string TimeExceededTargets {
            get {
                return ResourceManager.GetString("TimeExceededTargets", resourceCulture);
            }
        }

        public static string TimeTargets {
            get {
                return ResourceManager.GetString("TimeTargets", resourceCulture);
            }
        }
    }
}
