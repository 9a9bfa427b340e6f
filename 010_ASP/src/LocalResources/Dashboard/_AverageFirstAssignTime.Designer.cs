// The strings are in _AverageFirstAssignTime.resx beside it.
namespace LocalResources.Dashboard {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _AverageFirstAssignTime {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _AverageFirstAssignTime() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Dashboard._AverageFirstAssignTime", typeof(_AverageFirstAssignTime).Assembly);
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

        public static string AverageFirstAssignmentTime {
            get {
                return ResourceManager.GetString("AverageFirstAssignmentTime", resourceCulture);
            }
        }

        public static string AverageFirstReplyTime {
            get {
                return ResourceManager.GetString("AverageFirstReplyTime", resourceCulture);
            }
        }

        public static string AverageResolutionTime {
            get {
                return ResourceManager.GetString("AverageResolutionTime", resourceCulture);
            }
        }

        public static string AverageTimeInMinutes {
            get {
                return ResourceManager.GetString("AverageTimeInMinutes", resourceCulture);
            }
        }

        public static string NoData {
            get {
                return ResourceManager.GetString("NoData", resourceCulture);
            }
        }
    }
}
