// The strings are in _Tickets_Delete.resx beside it.
namespace LocalResources.Tickets {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _Tickets_Delete {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _Tickets_Delete() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Tickets._Tickets_Delete", typeof(_Tickets_Delete).Assembly);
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

        public static string DeleteTickets {
            get {
                return ResourceManager.GetString("DeleteTickets", resourceCulture);
            }
        }

        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }

        public static string NoTicketsToDelete {
            get {
                return ResourceManager.GetString("NoTicketsToDelete", resourceCulture);
            }
        }

        public static string TicketsAreBeingDeleted {
            get {
                return ResourceManager.GetString("TicketsAreBeingDeleted", resourceCulture);
            }
        }

        public static string willBeDeleted {
            get {
                return ResourceManager.GetString("willBeDeleted", resourceCulture);
            }
        }

        public static string willNotBeDeleted {
            get {
                return ResourceManager.GetString("willNotBeDeleted", resourceCulture);
            }
        }
    }
}
