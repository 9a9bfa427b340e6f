// The strings are in _Article.resx beside it.
namespace LocalResources.KnowledgeBaseArticle {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _Article {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _Article() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.KnowledgeBaseArticle._Article", typeof(_Article).Assembly);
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

        public static string AnotherCategories {
            get {
                return ResourceManager.GetString("AnotherCategories", resourceCulture);
            }
        }

        public static string AnotherCategoriesDescription {
            get {
                return ResourceManager.GetString("AnotherCategoriesDescription", resourceCulture);
            }
        }

        public static string AssignedArticles {
            get {
                return ResourceManager.GetString("AssignedArticles", resourceCulture);
            }
        }

        public static string Attachments {
            get {
                return ResourceManager.GetString("Attachments", resourceCulture);
            }
        }

        public static string Concept {
            get {
                return ResourceManager.GetString("Concept", resourceCulture);
            }
        }

        public static string ConcetptDescription {
            get {
                return ResourceManager.GetString("ConcetptDescription", resourceCulture);
            }
        }

        public static string CustomRightDescription {
            get {
                return ResourceManager.GetString("CustomRightDescription", resourceCulture);
            }
        }

        public static string CustomRights {
            get {
                return ResourceManager.GetString("CustomRights", resourceCulture);
            }
        }

        public static string Everyone {
            get {
                return ResourceManager.GetString("Everyone", resourceCulture);
            }
        }

        public static string EveryoneDescription {
            get {
                return ResourceManager.GetString("EveryoneDescription", resourceCulture);
            }
        }

        public static string InheritPermissionsDescription {
            get {
                return ResourceManager.GetString("InheritPermissionsDescription", resourceCulture);
            }
        }

        public static string OperatorsOnlyDescription {
            get {
                return ResourceManager.GetString("OperatorsOnlyDescription", resourceCulture);
            }
        }

        public static string Permissions {
            get {
                return ResourceManager.GetString("Permissions", resourceCulture);
            }
        }

        public static string Publish {
            get {
                return ResourceManager.GetString("Publish", resourceCulture);
            }
        }

        public static string PublishDescription {
            get {
                return ResourceManager.GetString("PublishDescription", resourceCulture);
            }
        }

        public static string Recommend {
            get {
                return ResourceManager.GetString("Recommend", resourceCulture);
            }
        }

        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }

        public static string TextIsRequired {
            get {
                return ResourceManager.GetString("TextIsRequired", resourceCulture);
            }
        }

        public static string YouMustChooseAtLeastOneCategory {
            get {
                return ResourceManager.GetString("YouMustChooseAtLeastOneCategory", resourceCulture);
            }
        }
    }
}
