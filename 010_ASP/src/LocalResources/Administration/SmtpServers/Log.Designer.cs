// The strings are in Log.resx beside it.
namespace LocalResources.Administration.SmtpServers {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.SmtpServers.Log", typeof(Log).Assembly);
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

        public static string AvailabilityOfLaunchRecords {
            get {
                return ResourceManager.GetString("AvailabilityOfLaunchRecords", resourceCulture);
            }
        }

        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        public static string day1 {
            get {
                return ResourceManager.GetString("day1", resourceCulture);
            }
        }

        public static string days234 {
            get {
                return ResourceManager.GetString("days234", resourceCulture);
            }
        }

        public static string days5more {
            get {
                return ResourceManager.GetString("days5more", resourceCulture);
            }
        }

        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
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

        public static string Sent {
            get {
                return ResourceManager.GetString("Sent", resourceCulture);
            }
        }

        public static string SentEmailsRecords {
            get {
                return ResourceManager.GetString("SentEmailsRecords", resourceCulture);
            }
        }

        public static string SmtpServer {
            get {
                return ResourceManager.GetString("SmtpServer", resourceCulture);
            }
        }

        public static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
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

        public static string ThereIsNoInformationInLog {
            get {
                return ResourceManager.GetString("ThereIsNoInformationInLog", resourceCulture);
            }
        }

        public static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }

        public static string willbeDeletedAutomatically {
            get {
                return ResourceManager.GetString("willbeDeletedAutomatically", resourceCulture);
            }
        }
    }
}
