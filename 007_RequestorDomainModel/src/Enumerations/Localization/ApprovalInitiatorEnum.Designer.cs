namespace Requestor.Domain.Model.Enumerations.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   Holds the display names of Requestor.Domain.Model.Enumerations.ApprovalInitiatorEnum.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ApprovalInitiatorEnum {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ApprovalInitiatorEnum() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Requestor.Domain.Model.Enumerations.Localization.ApprovalInitiatorEnum", typeof(ApprovalInitiatorEnum).Assembly);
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
        ///   Looks up a localized string similar to Type and service.
        /// </summary>
        public static string TypeAndService {
            get {
                return ResourceManager.GetString("TypeAndService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom form field item.
        /// </summary>
        public static string CustomFormFieldItem {
            get {
                return ResourceManager.GetString("CustomFormFieldItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inventory configuration item.
        /// </summary>
        public static string InventoryConfigurationItem {
            get {
                return ResourceManager.GetString("InventoryConfigurationItem", resourceCulture);
            }
        }
    }
}
