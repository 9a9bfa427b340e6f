namespace ControllerResources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class InternalGroupsController {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal InternalGroupsController() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.InternalGroupsController", typeof(InternalGroupsController).Assembly);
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
        
        public static string InternalGroupCreated {
            get {
                return ResourceManager.GetString("InternalGroupCreated", resourceCulture);
            }
        }
        
        public static string InternalGroupSaved {
            get {
                return ResourceManager.GetString("InternalGroupSaved", resourceCulture);
            }
        }
        
        public static string InternalGroupDeleted {
            get {
                return ResourceManager.GetString("InternalGroupDeleted", resourceCulture);
            }
        }
    }
}
