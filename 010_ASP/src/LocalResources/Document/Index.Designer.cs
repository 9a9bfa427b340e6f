// The strings are in Index.resx beside it.
namespace LocalResources.Document {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Document.Index", typeof(Index).Assembly);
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

        public static string Customers {
            get {
                return ResourceManager.GetString("Customers", resourceCulture);
            }
        }

        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        public static string DateAndTimeAreRequired {
            get {
                return ResourceManager.GetString("DateAndTimeAreRequired", resourceCulture);
            }
        }

        public static string DeleteDocument {
            get {
                return ResourceManager.GetString("DeleteDocument", resourceCulture);
            }
        }

        public static string DeleteIcon {
            get {
                return ResourceManager.GetString("DeleteIcon", resourceCulture);
            }
        }

        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        public static string DocumentsDoNotExist {
            get {
                return ResourceManager.GetString("DocumentsDoNotExist", resourceCulture);
            }
        }

        public static string EditDocument {
            get {
                return ResourceManager.GetString("EditDocument", resourceCulture);
            }
        }

        public static string EditHomePage {
            get {
                return ResourceManager.GetString("EditHomePage", resourceCulture);
            }
        }

        public static string Icon {
            get {
                return ResourceManager.GetString("Icon", resourceCulture);
            }
        }

        public static string InheritPermissions {
            get {
                return ResourceManager.GetString("InheritPermissions", resourceCulture);
            }
        }

        public static string InternalGroups {
            get {
                return ResourceManager.GetString("InternalGroups", resourceCulture);
            }
        }

        public static string Link {
            get {
                return ResourceManager.GetString("Link", resourceCulture);
            }
        }

        public static string LinkDoesNotHaveCorrectFormat {
            get {
                return ResourceManager.GetString("LinkDoesNotHaveCorrectFormat", resourceCulture);
            }
        }

        public static string LinkIsRequired {
            get {
                return ResourceManager.GetString("LinkIsRequired", resourceCulture);
            }
        }

        public static string LinkToFile {
            get {
                return ResourceManager.GetString("LinkToFile", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string NameIsRequired {
            get {
                return ResourceManager.GetString("NameIsRequired", resourceCulture);
            }
        }

        public static string NewLinkToDocument {
            get {
                return ResourceManager.GetString("NewLinkToDocument", resourceCulture);
            }
        }

        public static string OnlyOperators {
            get {
                return ResourceManager.GetString("OnlyOperators", resourceCulture);
            }
        }

        public static string OperatorsGroups {
            get {
                return ResourceManager.GetString("OperatorsGroups", resourceCulture);
            }
        }

        public static string Saving {
            get {
                return ResourceManager.GetString("Saving", resourceCulture);
            }
        }

        public static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }

        public static string ThisDocumentWillBeDeleted {
            get {
                return ResourceManager.GetString("ThisDocumentWillBeDeleted", resourceCulture);
            }
        }

        public static string UploadFile {
            get {
                return ResourceManager.GetString("UploadFile", resourceCulture);
            }
        }

        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }

        public static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }

        public static string WrongDateFormat {
            get {
                return ResourceManager.GetString("WrongDateFormat", resourceCulture);
            }
        }
    }
}
