// The strings are in Log.resx beside it.
namespace LocalResources.Administration.AutomationEvents {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Log {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Log() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.AutomationEvents.Log", typeof(Log).Assembly);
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

        public static string ActionText {
            get {
                return ResourceManager.GetString("ActionText", resourceCulture);
            }
        }

        public static string AutomationEvent {
            get {
                return ResourceManager.GetString("AutomationEvent", resourceCulture);
            }
        }

        public static string AutomationEventIsDeletedAutomatically {
            get {
                return ResourceManager.GetString("AutomationEventIsDeletedAutomatically", resourceCulture);
            }
        }

        public static string AutomationEvents {
            get {
                return ResourceManager.GetString("AutomationEvents", resourceCulture);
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

        public static string Event {
            get {
                return ResourceManager.GetString("Event", resourceCulture);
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

        public static string Object {
            get {
                return ResourceManager.GetString("Object", resourceCulture);
            }
        }

        public static string RecordsOfLaunch {
            get {
                return ResourceManager.GetString("RecordsOfLaunch", resourceCulture);
            }
        }

        public static string Result {
            get {
                return ResourceManager.GetString("Result", resourceCulture);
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

        public static string ThereAreNoInformationInLog {
            get {
                return ResourceManager.GetString("ThereAreNoInformationInLog", resourceCulture);
            }
        }
    }
}
