// The strings are in NewInventoryCategory.resx beside it.
namespace LocalResources.Inventory.InventoryAdministration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class NewInventoryCategory {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NewInventoryCategory() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Inventory.InventoryAdministration.NewInventoryCategory", typeof(NewInventoryCategory).Assembly);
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

        public static string Attachments {
            get {
                return ResourceManager.GetString("Attachments", resourceCulture);
            }
        }

        public static string Checkbox {
            get {
                return ResourceManager.GetString("Checkbox", resourceCulture);
            }
        }

        public static string Datetime {
            get {
                return ResourceManager.GetString("Datetime", resourceCulture);
            }
        }

        public static string Drag {
            get {
                return ResourceManager.GetString("Drag", resourceCulture);
            }
        }

        public static string Dropdown {
            get {
                return ResourceManager.GetString("Dropdown", resourceCulture);
            }
        }

        public static string FieldRequire {
            get {
                return ResourceManager.GetString("FieldRequire", resourceCulture);
            }
        }

        public static string FieldTitle {
            get {
                return ResourceManager.GetString("FieldTitle", resourceCulture);
            }
        }

        public static string FieldTitleProductAndVendor {
            get {
                return ResourceManager.GetString("FieldTitleProductAndVendor", resourceCulture);
            }
        }

        public static string Fileds {
            get {
                return ResourceManager.GetString("Fileds", resourceCulture);
            }
        }

        public static string NewCustomField {
            get {
                return ResourceManager.GetString("NewCustomField", resourceCulture);
            }
        }

        public static string NumberInput {
            get {
                return ResourceManager.GetString("NumberInput", resourceCulture);
            }
        }

        public static string OwnFields {
            get {
                return ResourceManager.GetString("OwnFields", resourceCulture);
            }
        }

        public static string Pictures {
            get {
                return ResourceManager.GetString("Pictures", resourceCulture);
            }
        }

        public static string PreparedFields {
            get {
                return ResourceManager.GetString("PreparedFields", resourceCulture);
            }
        }

        public static string ProductAndVendor {
            get {
                return ResourceManager.GetString("ProductAndVendor", resourceCulture);
            }
        }

        public static string TextArea {
            get {
                return ResourceManager.GetString("TextArea", resourceCulture);
            }
        }

        public static string TextInput {
            get {
                return ResourceManager.GetString("TextInput", resourceCulture);
            }
        }
    }
}
