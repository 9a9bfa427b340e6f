// The strings are in Index.resx beside it.
namespace LocalResources.Dashboard {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Dashboard.Index", typeof(Index).Assembly);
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

        public static string Clone {
            get {
                return ResourceManager.GetString("Clone", resourceCulture);
            }
        }

        public static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }

        public static string DashboardDeleteConfirm {
            get {
                return ResourceManager.GetString("DashboardDeleteConfirm", resourceCulture);
            }
        }

        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }

        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }

        public static string DeleteDashboard {
            get {
                return ResourceManager.GetString("DeleteDashboard", resourceCulture);
            }
        }

        public static string DoYouReallyWantToRemoveTheItemFromTheDashboard {
            get {
                return ResourceManager.GetString("DoYouReallyWantToRemoveTheItemFromTheDashboard", resourceCulture);
            }
        }

        public static string FullScreen {
            get {
                return ResourceManager.GetString("FullScreen", resourceCulture);
            }
        }

        public static string HereYouCan {
            get {
                return ResourceManager.GetString("HereYouCan", resourceCulture);
            }
        }

        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }

        public static string NewDashboard {
            get {
                return ResourceManager.GetString("NewDashboard", resourceCulture);
            }
        }

        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }

        public static string RemoveItem {
            get {
                return ResourceManager.GetString("RemoveItem", resourceCulture);
            }
        }

        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }

        public static string Share {
            get {
                return ResourceManager.GetString("Share", resourceCulture);
            }
        }

        public static string YouDoNotHaveAnyDashboards {
            get {
                return ResourceManager.GetString("YouDoNotHaveAnyDashboards", resourceCulture);
            }
        }

        public static string YourOwnNotes {
            get {
                return ResourceManager.GetString("YourOwnNotes", resourceCulture);
            }
        }
    }
}
