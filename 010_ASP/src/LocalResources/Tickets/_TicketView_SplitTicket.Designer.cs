// Written from the properties its callers read (the views); the strings are in _TicketView_SplitTicket.resx beside it.
namespace LocalResources.Tickets {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _TicketView_SplitTicket {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _TicketView_SplitTicket() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Tickets._TicketView_SplitTicket", typeof(_TicketView_SplitTicket).Assembly);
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

        public static string MoveToExistingTicket {
            get {
                return ResourceManager.GetString("MoveToExistingTicket", resourceCulture);
            }
        }

        public static string Split {
            get {
                return ResourceManager.GetString("Split", resourceCulture);
            }
        }

        public static string SplitAndRedirect {
            get {
                return ResourceManager.GetString("SplitAndRedirect", resourceCulture);
            }
        }

        public static string SplitToNewTicket {
            get {
                return ResourceManager.GetString("SplitToNewTicket", resourceCulture);
            }
        }

        public static string SubjectRequired {
            get {
                return ResourceManager.GetString("SubjectRequired", resourceCulture);
            }
        }

        public static string TicketRef {
            get {
                return ResourceManager.GetString("TicketRef", resourceCulture);
            }
        }
    }
}
