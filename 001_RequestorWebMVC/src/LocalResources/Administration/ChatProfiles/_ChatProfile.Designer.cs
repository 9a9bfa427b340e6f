namespace LocalResources.Administration.ChatProfiles {
    /// <summary>
    ///    Klasa zasobu wykorzystującego silnie typowane wyszukiwanie takie jak itp.
    /// </summary>
    // Ten klasa została autmatycznie wygenerowana przy użyciu klasy StronglyTypedResourceBuilder
    // za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć członka, edytuj plik .ResX, a następnie uruchom ponownie narzędzie ResGen
    // z opcją /str lub przebuduj projekt w programie VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _ChatProfile {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _ChatProfile() {
        }
        
        /// <summary>
        ///   Zwraca buforowaną instancję klasy ResourceManager używaną przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Areas.Admin.Views.ChatProfiles.App_LocalResources._ChatProfile", typeof(_ChatProfile).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przestão wszystkie wyszukania zasobów używając bieżącego wątku dla tej
        ///   ciągłej, silnie typowalnej klasy zasobu.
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
        
        public static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }
        
        public static string AlreadyConnectedWithYourFacebookMessengerPages {
            get {
                return ResourceManager.GetString("AlreadyConnectedWithYourFacebookMessengerPages", resourceCulture);
            }
        }
        
        public static string Always {
            get {
                return ResourceManager.GetString("Always", resourceCulture);
            }
        }
        
        public static string Answers {
            get {
                return ResourceManager.GetString("Answers", resourceCulture);
            }
        }
        
        public static string Appearance {
            get {
                return ResourceManager.GetString("Appearance", resourceCulture);
            }
        }
        
        public static string Automation {
            get {
                return ResourceManager.GetString("Automation", resourceCulture);
            }
        }
        
        public static string BackgroundColorIsRequired {
            get {
                return ResourceManager.GetString("BackgroundColorIsRequired", resourceCulture);
            }
        }
        
        public static string BottomLeft {
            get {
                return ResourceManager.GetString("BottomLeft", resourceCulture);
            }
        }
        
        public static string BottomRight {
            get {
                return ResourceManager.GetString("BottomRight", resourceCulture);
            }
        }
        
        public static string Calendar {
            get {
                return ResourceManager.GetString("Calendar", resourceCulture);
            }
        }
        
        public static string CalendarsManagement {
            get {
                return ResourceManager.GetString("CalendarsManagement", resourceCulture);
            }
        }
        
        public static string ChatLink {
            get {
                return ResourceManager.GetString("ChatLink", resourceCulture);
            }
        }
        
        public static string ColorIsRequired {
            get {
                return ResourceManager.GetString("ColorIsRequired", resourceCulture);
            }
        }
        
        public static string ConnectionWithYourFacebookMessengerPages {
            get {
                return ResourceManager.GetString("ConnectionWithYourFacebookMessengerPages", resourceCulture);
            }
        }
        
        public static string ConnectWithFacebook {
            get {
                return ResourceManager.GetString("ConnectWithFacebook", resourceCulture);
            }
        }
        
        public static string CopyToClipboard {
            get {
                return ResourceManager.GetString("CopyToClipboard", resourceCulture);
            }
        }
        
        public static string DeleteChatProfilePrompt {
            get {
                return ResourceManager.GetString("DeleteChatProfilePrompt", resourceCulture);
            }
        }
        
        public static string DisconnectWithFacebook {
            get {
                return ResourceManager.GetString("DisconnectWithFacebook", resourceCulture);
            }
        }
        
        public static string EnableAudioCallHelp {
            get {
                return ResourceManager.GetString("EnableAudioCallHelp", resourceCulture);
            }
        }
        
        public static string EnableCalendarInfo {
            get {
                return ResourceManager.GetString("EnableCalendarInfo", resourceCulture);
            }
        }
        
        public static string Enabled {
            get {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }
        
        public static string EnableHighlighterHelp {
            get {
                return ResourceManager.GetString("EnableHighlighterHelp", resourceCulture);
            }
        }
        
        public static string EnableVideoCallHelp {
            get {
                return ResourceManager.GetString("EnableVideoCallHelp", resourceCulture);
            }
        }
        
        public static string ExternalChat {
            get {
                return ResourceManager.GetString("ExternalChat", resourceCulture);
            }
        }
        
        public static string FacebookMessengerAccessError {
            get {
                return ResourceManager.GetString("FacebookMessengerAccessError", resourceCulture);
            }
        }
        
        public static string FacebookMessengerAccessNotGranted {
            get {
                return ResourceManager.GetString("FacebookMessengerAccessNotGranted", resourceCulture);
            }
        }
        
        public static string FacebookMessengerSubscriptionSuccess {
            get {
                return ResourceManager.GetString("FacebookMessengerSubscriptionSuccess", resourceCulture);
            }
        }
        
        public static string FacebookMessengerUnsubscriptionSuccess {
            get {
                return ResourceManager.GetString("FacebookMessengerUnsubscriptionSuccess", resourceCulture);
            }
        }
        
        public static string Form {
            get {
                return ResourceManager.GetString("Form", resourceCulture);
            }
        }
        
        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        public static string IfOperatorsAreOnline {
            get {
                return ResourceManager.GetString("IfOperatorsAreOnline", resourceCulture);
            }
        }
        
        public static string Instalation {
            get {
                return ResourceManager.GetString("Instalation", resourceCulture);
            }
        }
        
        public static string InternalChat {
            get {
                return ResourceManager.GetString("InternalChat", resourceCulture);
            }
        }
        
        public static string Large {
            get {
                return ResourceManager.GetString("Large", resourceCulture);
            }
        }
        
        public static string MaxNumberOfChatsForOperator {
            get {
                return ResourceManager.GetString("MaxNumberOfChatsForOperator", resourceCulture);
            }
        }
        
        public static string MaxNumberOfChatsForOperatorHelp {
            get {
                return ResourceManager.GetString("MaxNumberOfChatsForOperatorHelp", resourceCulture);
            }
        }
        
        public static string MaxNumberOfChatsForOperatorValidationError {
            get {
                return ResourceManager.GetString("MaxNumberOfChatsForOperatorValidationError", resourceCulture);
            }
        }
        
        public static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NameIsRequired {
            get {
                return ResourceManager.GetString("NameIsRequired", resourceCulture);
            }
        }
        
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        public static string NewChatDescription {
            get {
                return ResourceManager.GetString("NewChatDescription", resourceCulture);
            }
        }
        
        public static string NewMessageDescription {
            get {
                return ResourceManager.GetString("NewMessageDescription", resourceCulture);
            }
        }
        
        public static string NoChatProfile {
            get {
                return ResourceManager.GetString("NoChatProfile", resourceCulture);
            }
        }
        
        public static string OnYourSitePasteTheCodeInto {
            get {
                return ResourceManager.GetString("OnYourSitePasteTheCodeInto", resourceCulture);
            }
        }
        
        public static string OpeningHours {
            get {
                return ResourceManager.GetString("OpeningHours", resourceCulture);
            }
        }
        
        public static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }
        
        public static string Operators {
            get {
                return ResourceManager.GetString("Operators", resourceCulture);
            }
        }
        
        public static string Pages {
            get {
                return ResourceManager.GetString("Pages", resourceCulture);
            }
        }
        
        public static string PagesHelp {
            get {
                return ResourceManager.GetString("PagesHelp", resourceCulture);
            }
        }
        
        public static string ScriptIntoWebPage {
            get {
                return ResourceManager.GetString("ScriptIntoWebPage", resourceCulture);
            }
        }
        
        public static string SelectCalendar {
            get {
                return ResourceManager.GetString("SelectCalendar", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string ShowChat {
            get {
                return ResourceManager.GetString("ShowChat", resourceCulture);
            }
        }
        
        public static string SideLeft {
            get {
                return ResourceManager.GetString("SideLeft", resourceCulture);
            }
        }
        
        public static string SideRight {
            get {
                return ResourceManager.GetString("SideRight", resourceCulture);
            }
        }
        
        public static string Small {
            get {
                return ResourceManager.GetString("Small", resourceCulture);
            }
        }
        
        public static string Sound {
            get {
                return ResourceManager.GetString("Sound", resourceCulture);
            }
        }
        
        public static string Tag {
            get {
                return ResourceManager.GetString("Tag", resourceCulture);
            }
        }
        
        public static string Texts {
            get {
                return ResourceManager.GetString("Texts", resourceCulture);
            }
        }
        
        public static string TheChatWillBeShownOnBlankPage {
            get {
                return ResourceManager.GetString("TheChatWillBeShownOnBlankPage", resourceCulture);
            }
        }
        
        public static string TheKeyWillBeShownAfterFirstSave {
            get {
                return ResourceManager.GetString("TheKeyWillBeShownAfterFirstSave", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
    }
}
