// The strings are in _System3.resx beside it.
namespace LocalResources.SystemReports {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _System3 {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _System3() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.SystemReports._System3", typeof(_System3).Assembly);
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

        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }

        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        public static string Negative {
            get {
                return ResourceManager.GetString("Negative", resourceCulture);
            }
        }

        public static string noReply {
            get {
                return ResourceManager.GetString("noReply", resourceCulture);
            }
        }

        public static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }

        public static string Positive {
            get {
                return ResourceManager.GetString("Positive", resourceCulture);
            }
        }

        public static string Rating {
            get {
                return ResourceManager.GetString("Rating", resourceCulture);
            }
        }

        public static string Submitter {
            get {
                return ResourceManager.GetString("Submitter", resourceCulture);
            }
        }

        public static string ThereAreNoData {
            get {
                return ResourceManager.GetString("ThereAreNoData", resourceCulture);
            }
        }

        public static string TotalReplies {
            get {
                return ResourceManager.GetString("TotalReplies", resourceCulture);
            }
        }
    }
}
