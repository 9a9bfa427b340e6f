// Written from the properties its callers read (the views); the strings are in RequestorMobile.resx beside it.
namespace LocalResources.Administration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RequestorMobile {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RequestorMobile() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.RequestorMobile", typeof(RequestorMobile).Assembly);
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

        public static string AllowSendingNotifications {
            get {
                return ResourceManager.GetString("AllowSendingNotifications", resourceCulture);
            }
        }

        public static string MobileApplication {
            get {
                return ResourceManager.GetString("MobileApplication", resourceCulture);
            }
        }

        public static string MobileNotifications {
            get {
                return ResourceManager.GetString("MobileNotifications", resourceCulture);
            }
        }

        public static string NumberOfNotificationsReadyToSend {
            get {
                return ResourceManager.GetString("NumberOfNotificationsReadyToSend", resourceCulture);
            }
        }

        public static string NumberOfRegisteredMobileDevices {
            get {
                return ResourceManager.GetString("NumberOfRegisteredMobileDevices", resourceCulture);
            }
        }

        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
    }
}
