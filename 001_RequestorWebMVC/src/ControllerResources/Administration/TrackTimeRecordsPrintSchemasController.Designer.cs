namespace ControllerResources.Administration {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class TrackTimeRecordsPrintSchemasController {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal TrackTimeRecordsPrintSchemasController() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Areas.Admin.Controllers.App_LocalResources.TrackTimeRecordsPrintSchemasController", typeof(TrackTimeRecordsPrintSchemasController).Assembly);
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
        
        public static string TemplateWasCreated {
            get {
                return ResourceManager.GetString("TemplateWasCreated", resourceCulture);
            }
        }
        
        public static string TemplateWasEdited {
            get {
                return ResourceManager.GetString("TemplateWasEdited", resourceCulture);
            }
        }
        
        public static string TemplateWasDeleted {
            get {
                return ResourceManager.GetString("TemplateWasDeleted", resourceCulture);
            }
        }
        
        public static string NameIsRequired {
            get {
                return ResourceManager.GetString("NameIsRequired", resourceCulture);
            }
        }
    }
}
