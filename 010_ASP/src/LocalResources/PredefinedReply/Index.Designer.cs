// The strings are in Index.resx beside it.
namespace LocalResources.PredefinedReply {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.PredefinedReply.Index", typeof(Index).Assembly);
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

        public static string AllOperators {
            get {
                return ResourceManager.GetString("AllOperators", resourceCulture);
            }
        }

        public static string AnswerName {
            get {
                return ResourceManager.GetString("AnswerName", resourceCulture);
            }
        }

        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }

        public static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }

        public static string DeleteAnswer {
            get {
                return ResourceManager.GetString("DeleteAnswer", resourceCulture);
            }
        }

        public static string DeleteAnswerSuccess {
            get {
                return ResourceManager.GetString("DeleteAnswerSuccess", resourceCulture);
            }
        }

        public static string DeleteCategory {
            get {
                return ResourceManager.GetString("DeleteCategory", resourceCulture);
            }
        }

        public static string EditAnswer {
            get {
                return ResourceManager.GetString("EditAnswer", resourceCulture);
            }
        }

        public static string FillText {
            get {
                return ResourceManager.GetString("FillText", resourceCulture);
            }
        }

        public static string NewAnswer {
            get {
                return ResourceManager.GetString("NewAnswer", resourceCulture);
            }
        }

        public static string OperarorsLastName {
            get {
                return ResourceManager.GetString("OperarorsLastName", resourceCulture);
            }
        }

        public static string OperatorGroups {
            get {
                return ResourceManager.GetString("OperatorGroups", resourceCulture);
            }
        }

        public static string OperatorsEmail {
            get {
                return ResourceManager.GetString("OperatorsEmail", resourceCulture);
            }
        }

        public static string OperatorsName {
            get {
                return ResourceManager.GetString("OperatorsName", resourceCulture);
            }
        }

        public static string PleaseEnterAnswerName {
            get {
                return ResourceManager.GetString("PleaseEnterAnswerName", resourceCulture);
            }
        }

        public static string ReallyWantDeleteAnswer {
            get {
                return ResourceManager.GetString("ReallyWantDeleteAnswer", resourceCulture);
            }
        }

        public static string ReallyWantDeleteCategory {
            get {
                return ResourceManager.GetString("ReallyWantDeleteCategory", resourceCulture);
            }
        }

        public static string Replies {
            get {
                return ResourceManager.GetString("Replies", resourceCulture);
            }
        }

        public static string SaveAnswerSuccess {
            get {
                return ResourceManager.GetString("SaveAnswerSuccess", resourceCulture);
            }
        }

        public static string SelectOperatorGroup {
            get {
                return ResourceManager.GetString("SelectOperatorGroup", resourceCulture);
            }
        }

        public static string Visibility {
            get {
                return ResourceManager.GetString("Visibility", resourceCulture);
            }
        }
    }
}
