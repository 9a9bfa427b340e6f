// The strings are in SupportCentreModels.resx beside it.
namespace ModelResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SupportCentreModels {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SupportCentreModels() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.SupportCentreModels", typeof(SupportCentreModels).Assembly);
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

        public static string Area {
            get {
                return ResourceManager.GetString("Area", resourceCulture);
            }
        }

        public static string AreaSettings {
            get {
                return ResourceManager.GetString("AreaSettings", resourceCulture);
            }
        }

        public static string Article {
            get {
                return ResourceManager.GetString("Article", resourceCulture);
            }
        }

        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }

        public static string CategorySettings {
            get {
                return ResourceManager.GetString("CategorySettings", resourceCulture);
            }
        }

        public static string Css {
            get {
                return ResourceManager.GetString("Css", resourceCulture);
            }
        }

        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        public static string Footer {
            get {
                return ResourceManager.GetString("Footer", resourceCulture);
            }
        }

        public static string Header {
            get {
                return ResourceManager.GetString("Header", resourceCulture);
            }
        }

        public static string HeaderColor {
            get {
                return ResourceManager.GetString("HeaderColor", resourceCulture);
            }
        }

        public static string HeaderSecondColor {
            get {
                return ResourceManager.GetString("HeaderSecondColor", resourceCulture);
            }
        }

        public static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }

        public static string KnowledgeBase {
            get {
                return ResourceManager.GetString("KnowledgeBase", resourceCulture);
            }
        }

        public static string KnowledgeBaseArticle {
            get {
                return ResourceManager.GetString("KnowledgeBaseArticle", resourceCulture);
            }
        }

        public static string KnowledgeBaseCategory {
            get {
                return ResourceManager.GetString("KnowledgeBaseCategory", resourceCulture);
            }
        }

        public static string LogOn {
            get {
                return ResourceManager.GetString("LogOn", resourceCulture);
            }
        }

        public static string Logo {
            get {
                return ResourceManager.GetString("Logo", resourceCulture);
            }
        }

        public static string MainBoxBorderBottomColor {
            get {
                return ResourceManager.GetString("MainBoxBorderBottomColor", resourceCulture);
            }
        }

        public static string MainBoxBorderTopColor {
            get {
                return ResourceManager.GetString("MainBoxBorderTopColor", resourceCulture);
            }
        }

        public static string MainBoxColor {
            get {
                return ResourceManager.GetString("MainBoxColor", resourceCulture);
            }
        }

        public static string MenuBoxColor {
            get {
                return ResourceManager.GetString("MenuBoxColor", resourceCulture);
            }
        }

        public static string MenuBoxFontColor {
            get {
                return ResourceManager.GetString("MenuBoxFontColor", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string NewAnonymousTicket {
            get {
                return ResourceManager.GetString("NewAnonymousTicket", resourceCulture);
            }
        }

        public static string NewAnonymousTicketComplete {
            get {
                return ResourceManager.GetString("NewAnonymousTicketComplete", resourceCulture);
            }
        }

        public static string NotFound {
            get {
                return ResourceManager.GetString("NotFound", resourceCulture);
            }
        }

        public static string Pages {
            get {
                return ResourceManager.GetString("Pages", resourceCulture);
            }
        }

        public static string PartOfPage {
            get {
                return ResourceManager.GetString("PartOfPage", resourceCulture);
            }
        }

        public static string SelectedArea {
            get {
                return ResourceManager.GetString("SelectedArea", resourceCulture);
            }
        }

        public static string SelectedCategory {
            get {
                return ResourceManager.GetString("SelectedCategory", resourceCulture);
            }
        }

        public static string SelectedTemplate {
            get {
                return ResourceManager.GetString("SelectedTemplate", resourceCulture);
            }
        }

        public static string SelfRegistration {
            get {
                return ResourceManager.GetString("SelfRegistration", resourceCulture);
            }
        }

        public static string SendPassword {
            get {
                return ResourceManager.GetString("SendPassword", resourceCulture);
            }
        }

        public static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }

        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        public static string WelcomeBox {
            get {
                return ResourceManager.GetString("WelcomeBox", resourceCulture);
            }
        }
    }
}
