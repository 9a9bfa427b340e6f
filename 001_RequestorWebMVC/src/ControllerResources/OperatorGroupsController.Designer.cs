namespace ControllerResources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class OperatorGroupsController {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal OperatorGroupsController() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.OperatorGroupsController", typeof(OperatorGroupsController).Assembly);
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
        
        public static string OperatorGroupCreated {
            get {
                return ResourceManager.GetString("OperatorGroupCreated", resourceCulture);
            }
        }
        
        public static string OperatorGroupSaved {
            get {
                return ResourceManager.GetString("OperatorGroupSaved", resourceCulture);
            }
        }
        
        public static string OperatorGroupDeleted {
            get {
                return ResourceManager.GetString("OperatorGroupDeleted", resourceCulture);
            }
        }
    }
}
