// The strings are in SearchFor.resx beside it.
namespace LocalResources.Desktop {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SearchFor {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SearchFor() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Desktop.SearchFor", typeof(SearchFor).Assembly);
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

        public static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }

        public static string KnowledgeBase {
            get {
                return ResourceManager.GetString("KnowledgeBase", resourceCulture);
            }
        }

        public static string PleaseEnterAPhraseToSearchFor {
            get {
                return ResourceManager.GetString("PleaseEnterAPhraseToSearchFor", resourceCulture);
            }
        }

        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }

        public static string SearchForTitle {
            get {
                return ResourceManager.GetString("SearchForTitle", resourceCulture);
            }
        }

        public static string ThereIsNotCustomers {
            get {
                return ResourceManager.GetString("ThereIsNotCustomers", resourceCulture);
            }
        }

        public static string ThereIsNotDocuments {
            get {
                return ResourceManager.GetString("ThereIsNotDocuments", resourceCulture);
            }
        }

        public static string ThereIsNotKnowledgeBase {
            get {
                return ResourceManager.GetString("ThereIsNotKnowledgeBase", resourceCulture);
            }
        }

        public static string ThereIsNotTicketStickyNotes {
            get {
                return ResourceManager.GetString("ThereIsNotTicketStickyNotes", resourceCulture);
            }
        }

        public static string ThereIsNotUsers {
            get {
                return ResourceManager.GetString("ThereIsNotUsers", resourceCulture);
            }
        }

        public static string Tickets {
            get {
                return ResourceManager.GetString("Tickets", resourceCulture);
            }
        }

        public static string TicketStickyNotes {
            get {
                return ResourceManager.GetString("TicketStickyNotes", resourceCulture);
            }
        }

        public static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }
    }
}
