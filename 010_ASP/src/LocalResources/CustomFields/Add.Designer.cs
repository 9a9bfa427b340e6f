// The strings are in Add.resx beside it.
namespace LocalResources.CustomFields {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Add {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Add() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.CustomFields.Add", typeof(Add).Assembly);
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

        public static string Checkbox_description {
            get {
                return ResourceManager.GetString("Checkbox_description", resourceCulture);
            }
        }

        public static string CheckboxList_description {
            get {
                return ResourceManager.GetString("CheckboxList_description", resourceCulture);
            }
        }

        public static string Decimal_decsription {
            get {
                return ResourceManager.GetString("Decimal_decsription", resourceCulture);
            }
        }

        public static string DropDownList_description {
            get {
                return ResourceManager.GetString("DropDownList_description", resourceCulture);
            }
        }

        public static string MultiLineText_description {
            get {
                return ResourceManager.GetString("MultiLineText_description", resourceCulture);
            }
        }

        public static string Numeric_description {
            get {
                return ResourceManager.GetString("Numeric_description", resourceCulture);
            }
        }

        public static string PageTitle {
            get {
                return ResourceManager.GetString("PageTitle", resourceCulture);
            }
        }

        public static string Priority_description {
            get {
                return ResourceManager.GetString("Priority_description", resourceCulture);
            }
        }

        public static string RegularExpression_description {
            get {
                return ResourceManager.GetString("RegularExpression_description", resourceCulture);
            }
        }

        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }

        public static string Text_description {
            get {
                return ResourceManager.GetString("Text_description", resourceCulture);
            }
        }
    }
}
