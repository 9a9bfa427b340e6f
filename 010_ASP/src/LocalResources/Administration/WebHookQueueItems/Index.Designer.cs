// The strings are in Index.resx beside it.
namespace LocalResources.Administration.WebHookQueueItems {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.WebHookQueueItems.Index", typeof(Index).Assembly);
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

        public static string Automation {
            get {
                return ResourceManager.GetString("Automation", resourceCulture);
            }
        }

        public static string AvailabilityOfRecordsOfLaunch {
            get {
                return ResourceManager.GetString("AvailabilityOfRecordsOfLaunch", resourceCulture);
            }
        }

        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        public static string Day {
            get {
                return ResourceManager.GetString("Day", resourceCulture);
            }
        }

        public static string Days {
            get {
                return ResourceManager.GetString("Days", resourceCulture);
            }
        }

        public static string Days2 {
            get {
                return ResourceManager.GetString("Days2", resourceCulture);
            }
        }

        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }

        public static string NumberOfDays {
            get {
                return ResourceManager.GetString("NumberOfDays", resourceCulture);
            }
        }

        public static string RecordsOfLaunch {
            get {
                return ResourceManager.GetString("RecordsOfLaunch", resourceCulture);
            }
        }

        public static string ResponseTime {
            get {
                return ResourceManager.GetString("ResponseTime", resourceCulture);
            }
        }

        public static string SendAttemptsCount {
            get {
                return ResourceManager.GetString("SendAttemptsCount", resourceCulture);
            }
        }

        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }

        public static string TheNumberOfDaysMustBeGreaterThanZero {
            get {
                return ResourceManager.GetString("TheNumberOfDaysMustBeGreaterThanZero", resourceCulture);
            }
        }

        public static string TheNumberOfDaysMustBeNumber {
            get {
                return ResourceManager.GetString("TheNumberOfDaysMustBeNumber", resourceCulture);
            }
        }

        public static string ThereIsNoWebhook {
            get {
                return ResourceManager.GetString("ThereIsNoWebhook", resourceCulture);
            }
        }

        public static string Url {
            get {
                return ResourceManager.GetString("Url", resourceCulture);
            }
        }

        public static string WebHookQueue {
            get {
                return ResourceManager.GetString("WebHookQueue", resourceCulture);
            }
        }

        public static string WebHookQueueIsDeletedAutomatically {
            get {
                return ResourceManager.GetString("WebHookQueueIsDeletedAutomatically", resourceCulture);
            }
        }
    }
}
