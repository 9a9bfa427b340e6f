// The strings are in Index.resx beside it.
namespace LocalResources.InternalGroups {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.InternalGroups.Index", typeof(Index).Assembly);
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

        public static string CreateNew {
            get {
                return ResourceManager.GetString("CreateNew", resourceCulture);
            }
        }

        public static string DeleteInternalGroup {
            get {
                return ResourceManager.GetString("DeleteInternalGroup", resourceCulture);
            }
        }

        public static string InternalGroups {
            get {
                return ResourceManager.GetString("InternalGroups", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static string ThereIsNoInternalGroups {
            get {
                return ResourceManager.GetString("ThereIsNoInternalGroups", resourceCulture);
            }
        }

        public static string ThisInternalGroupWillBeDeleted {
            get {
                return ResourceManager.GetString("ThisInternalGroupWillBeDeleted", resourceCulture);
            }
        }

        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }

        public static string TypeAD {
            get {
                return ResourceManager.GetString("TypeAD", resourceCulture);
            }
        }

        public static string TypeRequestor {
            get {
                return ResourceManager.GetString("TypeRequestor", resourceCulture);
            }
        }

        public static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }

        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
