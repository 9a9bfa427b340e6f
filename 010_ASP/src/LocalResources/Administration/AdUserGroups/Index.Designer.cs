// The strings are in Index.resx beside it.
namespace LocalResources.Administration.AdUserGroups {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.AdUserGroups.Index", typeof(Index).Assembly);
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

        public static string CloseAndShowGroup {
            get {
                return ResourceManager.GetString("CloseAndShowGroup", resourceCulture);
            }
        }

        public static string DialogSetupAdUserGroupTypeTitle {
            get {
                return ResourceManager.GetString("DialogSetupAdUserGroupTypeTitle", resourceCulture);
            }
        }

        public static string Domain {
            get {
                return ResourceManager.GetString("Domain", resourceCulture);
            }
        }

        public static string ErrorsCount {
            get {
                return ResourceManager.GetString("ErrorsCount", resourceCulture);
            }
        }

        public static string NestedGroupsCount {
            get {
                return ResourceManager.GetString("NestedGroupsCount", resourceCulture);
            }
        }

        public static string PageTitle {
            get {
                return ResourceManager.GetString("PageTitle", resourceCulture);
            }
        }

        public static string SetType {
            get {
                return ResourceManager.GetString("SetType", resourceCulture);
            }
        }

        public static string SetTypeError {
            get {
                return ResourceManager.GetString("SetTypeError", resourceCulture);
            }
        }

        public static string Setup {
            get {
                return ResourceManager.GetString("Setup", resourceCulture);
            }
        }

        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }

        public static string TypeChangedSuccess {
            get {
                return ResourceManager.GetString("TypeChangedSuccess", resourceCulture);
            }
        }

        public static string TypeInternalGroup {
            get {
                return ResourceManager.GetString("TypeInternalGroup", resourceCulture);
            }
        }

        public static string TypeInternalGroupInfo {
            get {
                return ResourceManager.GetString("TypeInternalGroupInfo", resourceCulture);
            }
        }

        public static string TypeNotSpecified {
            get {
                return ResourceManager.GetString("TypeNotSpecified", resourceCulture);
            }
        }

        public static string TypeNotSpecifiedInfo {
            get {
                return ResourceManager.GetString("TypeNotSpecifiedInfo", resourceCulture);
            }
        }

        public static string TypeOperatorGroup {
            get {
                return ResourceManager.GetString("TypeOperatorGroup", resourceCulture);
            }
        }

        public static string TypeOperatorGroupInfo {
            get {
                return ResourceManager.GetString("TypeOperatorGroupInfo", resourceCulture);
            }
        }

        public static string UsersCount {
            get {
                return ResourceManager.GetString("UsersCount", resourceCulture);
            }
        }
    }
}
