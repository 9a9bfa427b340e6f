// The strings are in _TicketView_TrackTime.resx beside it.
namespace LocalResources.Tickets {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _TicketView_TrackTime {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _TicketView_TrackTime() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Tickets._TicketView_TrackTime", typeof(_TicketView_TrackTime).Assembly);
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

        public static string AddTrackTimeRecord {
            get {
                return ResourceManager.GetString("AddTrackTimeRecord", resourceCulture);
            }
        }

        public static string AreYouSureToDeleteTrackTimeRecord {
            get {
                return ResourceManager.GetString("AreYouSureToDeleteTrackTimeRecord", resourceCulture);
            }
        }

        public static string DeleteTrackTimeRecord {
            get {
                return ResourceManager.GetString("DeleteTrackTimeRecord", resourceCulture);
            }
        }

        public static string EditTrackTimeRecord {
            get {
                return ResourceManager.GetString("EditTrackTimeRecord", resourceCulture);
            }
        }

        public static string TrackTime {
            get {
                return ResourceManager.GetString("TrackTime", resourceCulture);
            }
        }
    }
}
