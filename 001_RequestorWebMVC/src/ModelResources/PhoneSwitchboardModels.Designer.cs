// The strings are in PhoneSwitchboardModels.resx beside it.
namespace ModelResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PhoneSwitchboardModels {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PhoneSwitchboardModels() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.PhoneSwitchboardModels", typeof(PhoneSwitchboardModels).Assembly);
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

        public static string EnableDownloadRecords {
            get {
                return ResourceManager.GetString("EnableDownloadRecords", resourceCulture);
            }
        }

        public static string Key {
            get {
                return ResourceManager.GetString("Key", resourceCulture);
            }
        }

        public static string Secret {
            get {
                return ResourceManager.GetString("Secret", resourceCulture);
            }
        }

        public static string URI {
            get {
                return ResourceManager.GetString("URI", resourceCulture);
            }
        }

        public static string WebHookName {
            get {
                return ResourceManager.GetString("WebHookName", resourceCulture);
            }
        }

        public static string WebHookPassword {
            get {
                return ResourceManager.GetString("WebHookPassword", resourceCulture);
            }
        }
    }
}
