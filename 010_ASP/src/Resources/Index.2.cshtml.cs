/*
 * Serves localized texts through static properties backed by a lazily created ResourceManager for
 * the base name Resources.TrackTimeRecordsPrintSchemaColumnTypeEnum. Each getter looks up the
 * entry whose key equals its own name, using the class-wide Culture.
 */
#pragma warning disable 1591

namespace Resources {
    
    
    /// <summary>
    ///  Strings used in printscheme columntypes
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TrackTimeRecordsPrintSchemaColumnTypeEnum {
        
        /// <summary>
        /// This class keeps its own manager and culture fields, separate from the other resource
        /// classes, so setting Culture here leaves their lookups unchanged.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TrackTimeRecordsPrintSchemaColumnTypeEnum() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // Reads only resources registered under this base name; a key defined in
                    // another resource file is not visible through this manager.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.TrackTimeRecordsPrintSchemaColumnTypeEnum", typeof(TrackTimeRecordsPrintSchemaColumnTypeEnum).Assembly);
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
                // Null returns this class to the thread's CurrentUICulture, and any other value
                // applies process-wide to every getter below.
                resourceCulture = value;
            }
        }
        
        public static string Activity {
            get {
                // Each read repeats the lookup, so a Culture change between two reads of Activity
                // gives text in two languages.
                return ResourceManager.GetString("Activity", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Operator is also a key in ColumnFieldEnum, but that class reads a different resource
        /// file through a different manager, so the two texts are independent and can differ.
        /// </summary>
        public static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }
        
        public static string Price {
            get {
                return ResourceManager.GetString("Price", resourceCulture);
            }
        }
        
        public static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }
        
        public static string Quantity {
            get {
                return ResourceManager.GetString("Quantity", resourceCulture);
            }
        }
        
        /// <summary>
        /// QuantityWithPrice, Quantity and Price are three separate entries, and no getter here
        /// combines the other two.
        /// </summary>
        public static string QuantityWithPrice {
            get {
                return ResourceManager.GetString("QuantityWithPrice", resourceCulture);
            }
        }
        
        public static string Rate {
            get {
                return ResourceManager.GetString("Rate", resourceCulture);
            }
        }
        
        public static string Ticket {
            get {
                return ResourceManager.GetString("Ticket", resourceCulture);
            }
        }
        
        public static string TicketSubject {
            get {
                return ResourceManager.GetString("TicketSubject", resourceCulture);
            }
        }
        
        public static string TicketSubmitter {
            get {
                return ResourceManager.GetString("TicketSubmitter", resourceCulture);
            }
        }
        
        public static string Unit {
            get {
                // Returns null when no culture in the fallback chain defines this key.
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
    }
}
