// The strings are in _Tickets_ChangeSubmitter.resx beside it.
namespace LocalResources.Tickets {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _Tickets_ChangeSubmitter {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _Tickets_ChangeSubmitter() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Tickets._Tickets_ChangeSubmitter", typeof(_Tickets_ChangeSubmitter).Assembly);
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

        public static string ChangeSubmitter {
            get {
                return ResourceManager.GetString("ChangeSubmitter", resourceCulture);
            }
        }

        public static string ChangingSubmittersWait {
            get {
                return ResourceManager.GetString("ChangingSubmittersWait", resourceCulture);
            }
        }

        public static string SelectSubmitter {
            get {
                return ResourceManager.GetString("SelectSubmitter", resourceCulture);
            }
        }

        public static string SelectSubmitterOfTickets {
            get {
                return ResourceManager.GetString("SelectSubmitterOfTickets", resourceCulture);
            }
        }

        public static string submitterWillBeChanged {
            get {
                return ResourceManager.GetString("submitterWillBeChanged", resourceCulture);
            }
        }

        public static string SubmitterWillBeChangedIfYouHaveRights {
            get {
                return ResourceManager.GetString("SubmitterWillBeChangedIfYouHaveRights", resourceCulture);
            }
        }

        public static string submitterWillNotBeChanged {
            get {
                return ResourceManager.GetString("submitterWillNotBeChanged", resourceCulture);
            }
        }
    }
}
