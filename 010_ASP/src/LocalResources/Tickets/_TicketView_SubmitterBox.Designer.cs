// The strings are in _TicketView_SubmitterBox.resx beside it.
namespace LocalResources.Tickets {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _TicketView_SubmitterBox {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _TicketView_SubmitterBox() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Tickets._TicketView_SubmitterBox", typeof(_TicketView_SubmitterBox).Assembly);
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

        public static string CompanysTickets {
            get {
                return ResourceManager.GetString("CompanysTickets", resourceCulture);
            }
        }

        public static string IncludeClosed {
            get {
                return ResourceManager.GetString("IncludeClosed", resourceCulture);
            }
        }

        public static string Tickets {
            get {
                return ResourceManager.GetString("Tickets", resourceCulture);
            }
        }

        public static string TicketsSmall {
            get {
                return ResourceManager.GetString("TicketsSmall", resourceCulture);
            }
        }

        public static string UsersTickets {
            get {
                return ResourceManager.GetString("UsersTickets", resourceCulture);
            }
        }

        public static string YouDoNotHaveAccessAllCompanyTickets {
            get {
                return ResourceManager.GetString("YouDoNotHaveAccessAllCompanyTickets", resourceCulture);
            }
        }

        public static string YouDoNotHaveAccessAllUserTickets {
            get {
                return ResourceManager.GetString("YouDoNotHaveAccessAllUserTickets", resourceCulture);
            }
        }
    }
}
