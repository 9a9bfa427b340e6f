namespace ControllerResources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PriorityController {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal PriorityController() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.PriorityController", typeof(PriorityController).Assembly);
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
        
        public static string NewPriorityWasCreated {
            get {
                return ResourceManager.GetString("NewPriorityWasCreated", resourceCulture);
            }
        }
        
        public static string PrioritySaved {
            get {
                return ResourceManager.GetString("PrioritySaved", resourceCulture);
            }
        }
        
        public static string PriorityDeleted {
            get {
                return ResourceManager.GetString("PriorityDeleted", resourceCulture);
            }
        }
    }
}
