// The strings are in ApprovalManagementModels.resx beside it.
namespace ModelResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ApprovalManagementModels {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ApprovalManagementModels() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.ApprovalManagementModels", typeof(ApprovalManagementModels).Assembly);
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

        public static string ApprovalMode {
            get {
                return ResourceManager.GetString("ApprovalMode", resourceCulture);
            }
        }

        public static string ApprovePreparationDone {
            get {
                return ResourceManager.GetString("ApprovePreparationDone", resourceCulture);
            }
        }

        public static string ApproveTesting {
            get {
                return ResourceManager.GetString("ApproveTesting", resourceCulture);
            }
        }

        public static string ApproveTheInitiationOfProceedings {
            get {
                return ResourceManager.GetString("ApproveTheInitiationOfProceedings", resourceCulture);
            }
        }

        public static string ApproveTheOutcomeOfTheSolution {
            get {
                return ResourceManager.GetString("ApproveTheOutcomeOfTheSolution", resourceCulture);
            }
        }

        public static string Changes {
            get {
                return ResourceManager.GetString("Changes", resourceCulture);
            }
        }

        public static string CloseTicket {
            get {
                return ResourceManager.GetString("CloseTicket", resourceCulture);
            }
        }

        public static string Customers {
            get {
                return ResourceManager.GetString("Customers", resourceCulture);
            }
        }

        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        public static string Inactive {
            get {
                return ResourceManager.GetString("Inactive", resourceCulture);
            }
        }

        public static string Incidents {
            get {
                return ResourceManager.GetString("Incidents", resourceCulture);
            }
        }

        public static string InternalGroups {
            get {
                return ResourceManager.GetString("InternalGroups", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string NumberMustBeBetween {
            get {
                return ResourceManager.GetString("NumberMustBeBetween", resourceCulture);
            }
        }

        public static string OperatorGroups {
            get {
                return ResourceManager.GetString("OperatorGroups", resourceCulture);
            }
        }

        public static string PleaseEnterApprovalName {
            get {
                return ResourceManager.GetString("PleaseEnterApprovalName", resourceCulture);
            }
        }

        public static string Problems {
            get {
                return ResourceManager.GetString("Problems", resourceCulture);
            }
        }

        public static string ServiceRequests {
            get {
                return ResourceManager.GetString("ServiceRequests", resourceCulture);
            }
        }

        public static string Services {
            get {
                return ResourceManager.GetString("Services", resourceCulture);
            }
        }

        public static string UsersIndividually {
            get {
                return ResourceManager.GetString("UsersIndividually", resourceCulture);
            }
        }

        public static string WorkPositions {
            get {
                return ResourceManager.GetString("WorkPositions", resourceCulture);
            }
        }
    }
}
