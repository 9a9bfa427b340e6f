namespace Requestor.Domain.Model.Enumerations.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   Holds the display names of Requestor.Domain.Model.Enumerations.ApprovalModeEnum.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ApprovalModeEnum {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ApprovalModeEnum() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Requestor.Domain.Model.Enumerations.Localization.ApprovalModeEnum", typeof(ApprovalModeEnum).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At least one.
        /// </summary>
        public static string AtLeastOne {
            get {
                return ResourceManager.GetString("AtLeastOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More than percentage.
        /// </summary>
        public static string MoreThanPercentage {
            get {
                return ResourceManager.GetString("MoreThanPercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sequential.
        /// </summary>
        public static string Sequential {
            get {
                return ResourceManager.GetString("Sequential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sequential users.
        /// </summary>
        public static string SequentialUsers {
            get {
                return ResourceManager.GetString("SequentialUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sequential work positions.
        /// </summary>
        public static string SequentialWorkPositions {
            get {
                return ResourceManager.GetString("SequentialWorkPositions", resourceCulture);
            }
        }
    }
}
