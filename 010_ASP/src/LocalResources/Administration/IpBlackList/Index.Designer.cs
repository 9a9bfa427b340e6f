// The strings are in Index.resx beside it.
namespace LocalResources.Administration.IpBlackList {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.IpBlackList.Index", typeof(Index).Assembly);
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

        public static string DeleteIpInfo {
            get {
                return ResourceManager.GetString("DeleteIpInfo", resourceCulture);
            }
        }

        public static string DeleteIpsInfo {
            get {
                return ResourceManager.GetString("DeleteIpsInfo", resourceCulture);
            }
        }

        public static string DeleteIpsTitle {
            get {
                return ResourceManager.GetString("DeleteIpsTitle", resourceCulture);
            }
        }

        public static string DeleteIpTitle {
            get {
                return ResourceManager.GetString("DeleteIpTitle", resourceCulture);
            }
        }

        public static string InfoTextPart1 {
            get {
                return ResourceManager.GetString("InfoTextPart1", resourceCulture);
            }
        }

        public static string InfoTextPart2 {
            get {
                return ResourceManager.GetString("InfoTextPart2", resourceCulture);
            }
        }

        public static string IpFrom {
            get {
                return ResourceManager.GetString("IpFrom", resourceCulture);
            }
        }

        public static string IpRange {
            get {
                return ResourceManager.GetString("IpRange", resourceCulture);
            }
        }

        public static string IpTo {
            get {
                return ResourceManager.GetString("IpTo", resourceCulture);
            }
        }

        public static string PageTitle {
            get {
                return ResourceManager.GetString("PageTitle", resourceCulture);
            }
        }

        public static string RangeFrom {
            get {
                return ResourceManager.GetString("RangeFrom", resourceCulture);
            }
        }

        public static string RangeTo {
            get {
                return ResourceManager.GetString("RangeTo", resourceCulture);
            }
        }

        public static string TufnOff {
            get {
                return ResourceManager.GetString("TufnOff", resourceCulture);
            }
        }

        public static string TurnOn {
            get {
                return ResourceManager.GetString("TurnOn", resourceCulture);
            }
        }
    }
}
