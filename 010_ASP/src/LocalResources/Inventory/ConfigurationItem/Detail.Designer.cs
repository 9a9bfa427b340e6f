// Written from the properties its callers read (the views); the strings are in Detail.resx beside it.
namespace LocalResources.Inventory.ConfigurationItem {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Detail {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Detail() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Inventory.ConfigurationItem.Detail", typeof(Detail).Assembly);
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

        public static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }

        public static string AddRelationship {
            get {
                return ResourceManager.GetString("AddRelationship", resourceCulture);
            }
        }

        public static string Audit {
            get {
                return ResourceManager.GetString("Audit", resourceCulture);
            }
        }

        public static string Components {
            get {
                return ResourceManager.GetString("Components", resourceCulture);
            }
        }

        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }

        public static string Installed {
            get {
                return ResourceManager.GetString("Installed", resourceCulture);
            }
        }

        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }

        public static string NewRelationship {
            get {
                return ResourceManager.GetString("NewRelationship", resourceCulture);
            }
        }

        public static string Relationship {
            get {
                return ResourceManager.GetString("Relationship", resourceCulture);
            }
        }

        public static string Softwares {
            get {
                return ResourceManager.GetString("Softwares", resourceCulture);
            }
        }

        public static string Sourcer {
            get {
                return ResourceManager.GetString("Sourcer", resourceCulture);
            }
        }

        public static string ThereIsNoAudit {
            get {
                return ResourceManager.GetString("ThereIsNoAudit", resourceCulture);
            }
        }

        public static string ThereIsNoTicket {
            get {
                return ResourceManager.GetString("ThereIsNoTicket", resourceCulture);
            }
        }

        public static string Tickets {
            get {
                return ResourceManager.GetString("Tickets", resourceCulture);
            }
        }

        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
    }
}
