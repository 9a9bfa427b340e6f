namespace ControllerResources.Administration {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SecurityController {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal SecurityController() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Areas.Admin.Controllers.App_LocalResources.SecurityController", typeof(SecurityController).Assembly);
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
        
        public static string CannotTurnOffStorageWithYourAccount {
            get {
                return ResourceManager.GetString("CannotTurnOffStorageWithYourAccount", resourceCulture);
            }
        }
        
        public static string CannotRunLDAPandGC {
            get {
                return ResourceManager.GetString("CannotRunLDAPandGC", resourceCulture);
            }
        }
        
        public static string ApplicationIDandTenantRequired {
            get {
                return ResourceManager.GetString("ApplicationIDandTenantRequired", resourceCulture);
            }
        }
        
        public static string UsersWithNoEmail {
            get {
                return ResourceManager.GetString("UsersWithNoEmail", resourceCulture);
            }
        }
        
        public static string DuplicateEmails {
            get {
                return ResourceManager.GetString("DuplicateEmails", resourceCulture);
            }
        }
    }
}
