namespace LocalResources.Tickets {
    using System;

    /// <summary>
    ///   Třída určená pro vyhledávání prostředků (zjednovaných podle jazyka) apod.
    /// </summary>
    // Tato třída byla automaticky vygenerována programem StronglyTypedResourceBuilder
    // třídou prostřednictvím nástroje jako ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a potom znovu spusťte nástroj ResGen
    // s argumentem /str, nebo znovu sestavte projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _TicketView_Toolbar {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _TicketView_Toolbar() {
        }
        
        /// <summary>
        ///   Vrací mezipaměť ResourceManager používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Views.Tickets.App_LocalResources._TicketView-Toolbar", typeof(_TicketView_Toolbar).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledání zdroje provedená pomocí této třídy silného typu prostředků.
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
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string Actions {
            get {
                return ResourceManager.GetString("Actions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string AddNote {
            get {
                return ResourceManager.GetString("AddNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string Archive {
            get {
                return ResourceManager.GetString("Archive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string BoxSettings {
            get {
                return ResourceManager.GetString("BoxSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ChangeSpecialistShort {
            get {
                return ResourceManager.GetString("ChangeSpecialistShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ChangeSubmitterOrCustomerShort {
            get {
                return ResourceManager.GetString("ChangeSubmitterOrCustomerShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ChangeTimeCreated {
            get {
                return ResourceManager.GetString("ChangeTimeCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ChangeTimeSolved {
            get {
                return ResourceManager.GetString("ChangeTimeSolved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ChangeTimeStartedSolving {
            get {
                return ResourceManager.GetString("ChangeTimeStartedSolving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string CopiedToClipboard {
            get {
                return ResourceManager.GetString("CopiedToClipboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string CreatedDateTime {
            get {
                return ResourceManager.GetString("CreatedDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string DoYouWantToMarkTheTicketAsSpam {
            get {
                return ResourceManager.GetString("DoYouWantToMarkTheTicketAsSpam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string DoYouWantToUnmarkTheTicketAsSpam {
            get {
                return ResourceManager.GetString("DoYouWantToUnmarkTheTicketAsSpam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string EmailAddressIsNotValid {
            get {
                return ResourceManager.GetString("EmailAddressIsNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string EmailBodyRequired {
            get {
                return ResourceManager.GetString("EmailBodyRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ExportPDF {
            get {
                return ResourceManager.GetString("ExportPDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ExportToEmail {
            get {
                return ResourceManager.GetString("ExportToEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string FirstMessage {
            get {
                return ResourceManager.GetString("FirstMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ForwardEmail {
            get {
                return ResourceManager.GetString("ForwardEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string IsSpam {
            get {
                return ResourceManager.GetString("IsSpam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string Merge {
            get {
                return ResourceManager.GetString("Merge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string NotSpam {
            get {
                return ResourceManager.GetString("NotSpam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ReadOnlyAccess {
            get {
                return ResourceManager.GetString("ReadOnlyAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string RemindTicket {
            get {
                return ResourceManager.GetString("RemindTicket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ResolutionDateTime {
            get {
                return ResourceManager.GetString("ResolutionDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string Satisfaction {
            get {
                return ResourceManager.GetString("Satisfaction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string SendAgain {
            get {
                return ResourceManager.GetString("SendAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string SendEmail {
            get {
                return ResourceManager.GetString("SendEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string SendEmailAgain {
            get {
                return ResourceManager.GetString("SendEmailAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ShareLink {
            get {
                return ResourceManager.GetString("ShareLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string Spam {
            get {
                return ResourceManager.GetString("Spam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string StartSolvingDateTime {
            get {
                return ResourceManager.GetString("StartSolvingDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string StartWatching {
            get {
                return ResourceManager.GetString("StartWatching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string StartWatchingHint {
            get {
                return ResourceManager.GetString("StartWatchingHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string StopWatching {
            get {
                return ResourceManager.GetString("StopWatching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string StopWatchingHint {
            get {
                return ResourceManager.GetString("StopWatchingHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string Survey {
            get {
                return ResourceManager.GetString("Survey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string ToHint {
            get {
                return ResourceManager.GetString("ToHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string Unarchive {
            get {
                return ResourceManager.GetString("Unarchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string WholeHistory {
            get {
                return ResourceManager.GetString("WholeHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přetížený zdroj typu System.String odpovídající klíči {0}.
        /// </summary>
        public static string WholeHistoryIncludingPrivate {
            get {
                return ResourceManager.GetString("WholeHistoryIncludingPrivate", resourceCulture);
            }
        }
    }
}
