// The strings are in _TrackTimeRecordDialog.resx beside it.
namespace LocalResources.TrackTimeRecords {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _TrackTimeRecordDialog {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _TrackTimeRecordDialog() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.TrackTimeRecords._TrackTimeRecordDialog", typeof(_TrackTimeRecordDialog).Assembly);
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

        public static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }

        public static string PartitionTimeEntry {
            get {
                return ResourceManager.GetString("PartitionTimeEntry", resourceCulture);
            }
        }

        public static string PartitionTimeEntryDescrpition {
            get {
                return ResourceManager.GetString("PartitionTimeEntryDescrpition", resourceCulture);
            }
        }
    }
}
