namespace Resources {
    /// <summary>
    ///  Trieda sprístupňuje definované lokalizované textové refazce.
    /// </summary>
    // Táto trieda je vygenerovaná pomocou programu StronglyTypedResourceBuilder
    // podľa verzie 4.0.0.0 programu ResGen alebo programu Visual Studio.
    // Ak chcete pridať alebo odstrániť člena, upravte subor .ResX a znova
    // spustite program ResGen s prepínačom /str alebo znova zostavte sadu Visual Studio project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class InstallResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal InstallResource() {
        }
        
        /// <summary>
        ///   Vráti ukladanú inštanciu triedy ResourceManager používanú touto triedou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.InstallResource", typeof(InstallResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Prepíše vlastnosť CurrentUICulture aktuálneho vlákna pre všetky
        ///   vyhľadávania zdrojov pomocou tejto silne otypovaných wrapper triedy.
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
        ///   Hľadá lokalizovaný reťazec podobný All unsolved tickets.
        /// </summary>
        public static string AllUnsolvedTickets {
            get {
                return ResourceManager.GetString("AllUnsolvedTickets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Business trip.
        /// </summary>
        public static string BusinessTrip {
            get {
                return ResourceManager.GetString("BusinessTrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Calendar description.
        /// </summary>
        public static string Calendar1Description {
            get {
                return ResourceManager.GetString("Calendar1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Calendar 1.
        /// </summary>
        public static string Calendar1Name {
            get {
                return ResourceManager.GetString("Calendar1Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Calendar description.
        /// </summary>
        public static string Calendar2Description {
            get {
                return ResourceManager.GetString("Calendar2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Calendar 2.
        /// </summary>
        public static string Calendar2Name {
            get {
                return ResourceManager.GetString("Calendar2Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Close after x days.
        /// </summary>
        public static string CloseAfterXDays {
            get {
                return ResourceManager.GetString("CloseAfterXDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Components.
        /// </summary>
        public static string Components {
            get {
                return ResourceManager.GetString("Components", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Displays.
        /// </summary>
        public static string ComponentsMonitors {
            get {
                return ResourceManager.GetString("ComponentsMonitors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Printers.
        /// </summary>
        public static string ComponentsPrinters {
            get {
                return ResourceManager.GetString("ComponentsPrinters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Processors.
        /// </summary>
        public static string ComponentsProcessor {
            get {
                return ResourceManager.GetString("ComponentsProcessor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Ram.
        /// </summary>
        public static string ComponentsRam {
            get {
                return ResourceManager.GetString("ComponentsRam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Storage.
        /// </summary>
        public static string ComponentsStorages {
            get {
                return ResourceManager.GetString("ComponentsStorages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Videos.
        /// </summary>
        public static string ComponentsVideos {
            get {
                return ResourceManager.GetString("ComponentsVideos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Computers.
        /// </summary>
        public static string Computers {
            get {
                return ResourceManager.GetString("Computers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Description.
        /// </summary>
        public static string ComputersDescription {
            get {
                return ResourceManager.GetString("ComputersDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný IP address.
        /// </summary>
        public static string ComputersIpAddress {
            get {
                return ResourceManager.GetString("ComputersIpAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Memory.
        /// </summary>
        public static string ComputersMemory {
            get {
                return ResourceManager.GetString("ComputersMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Operating system.
        /// </summary>
        public static string ComputersOs {
            get {
                return ResourceManager.GetString("ComputersOs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Operating system version.
        /// </summary>
        public static string ComputersOsVersion {
            get {
                return ResourceManager.GetString("ComputersOsVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Product key.
        /// </summary>
        public static string ComputersProductKey {
            get {
                return ResourceManager.GetString("ComputersProductKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Deadline warning.
        /// </summary>
        public static string DeadlineWarning {
            get {
                return ResourceManager.GetString("DeadlineWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Domains.
        /// </summary>
        public static string Domains {
            get {
                return ResourceManager.GetString("Domains", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný For customers.
        /// </summary>
        public static string ForCustomers {
            get {
                return ResourceManager.GetString("ForCustomers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný For operators.
        /// </summary>
        public static string ForOperators {
            get {
                return ResourceManager.GetString("ForOperators", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný General.
        /// </summary>
        public static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný High.
        /// </summary>
        public static string High {
            get {
                return ResourceManager.GetString("High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Holiday.
        /// </summary>
        public static string Holiday {
            get {
                return ResourceManager.GetString("Holiday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný HW.
        /// </summary>
        public static string HW {
            get {
                return ResourceManager.GetString("HW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný HW Cost.
        /// </summary>
        public static string HwCost {
            get {
                return ResourceManager.GetString("HwCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný HW Name.
        /// </summary>
        public static string HwName {
            get {
                return ResourceManager.GetString("HwName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný $HW_TEXT.
        /// </summary>
        public static string HwText {
            get {
                return ResourceManager.GetString("HwText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný I am invited.
        /// </summary>
        public static string IamInvited {
            get {
                return ResourceManager.GetString("IamInvited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Illness.
        /// </summary>
        public static string Illness {
            get {
                return ResourceManager.GetString("Illness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Low.
        /// </summary>
        public static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Main.
        /// </summary>
        public static string MainCategory {
            get {
                return ResourceManager.GetString("MainCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Medium.
        /// </summary>
        public static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Publisher.
        /// </summary>
        public static string MonitorsPublisher {
            get {
                return ResourceManager.GetString("MonitorsPublisher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný My unsolved tickets.
        /// </summary>
        public static string MyUnsolvedTickets {
            get {
                return ResourceManager.GetString("MyUnsolvedTickets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný New tickets in my groups.
        /// </summary>
        public static string NewTicketsInYourGroups {
            get {
                return ResourceManager.GetString("NewTicketsInYourGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Others.
        /// </summary>
        public static string Others {
            get {
                return ResourceManager.GetString("Others", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Driver path.
        /// </summary>
        public static string PrintersDriver {
            get {
                return ResourceManager.GetString("PrintersDriver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Local path.
        /// </summary>
        public static string PrintersLocal {
            get {
                return ResourceManager.GetString("PrintersLocal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Name.
        /// </summary>
        public static string PrintersName {
            get {
                return ResourceManager.GetString("PrintersName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Network path.
        /// </summary>
        public static string PrintersNetwork {
            get {
                return ResourceManager.GetString("PrintersNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Resolution.
        /// </summary>
        public static string PrintersResolution {
            get {
                return ResourceManager.GetString("PrintersResolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Type.
        /// </summary>
        public static string PrintersType {
            get {
                return ResourceManager.GetString("PrintersType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Frequency.
        /// </summary>
        public static string ProcessorsFrequency {
            get {
                return ResourceManager.GetString("ProcessorsFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Name.
        /// </summary>
        public static string ProcessorsName {
            get {
                return ResourceManager.GetString("ProcessorsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Capacity.
        /// </summary>
        public static string RamCapacity {
            get {
                return ResourceManager.GetString("RamCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Num slots.
        /// </summary>
        public static string RamNumSlots {
            get {
                return ResourceManager.GetString("RamNumSlots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Speed.
        /// </summary>
        public static string RamSpeed {
            get {
                return ResourceManager.GetString("RamSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Type.
        /// </summary>
        public static string RamType {
            get {
                return ResourceManager.GetString("RamType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný The first 20 unsolved updated tickets.
        /// </summary>
        public static string RecentlyUpdatedTickets {
            get {
                return ResourceManager.GetString("RecentlyUpdatedTickets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Root department.
        /// </summary>
        public static string RootDepartmentName {
            get {
                return ResourceManager.GetString("RootDepartmentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Service &apos;$ROOT_SERVICE_NAME&apos;.
        /// </summary>
        public static string RootServiceDescription {
            get {
                return ResourceManager.GetString("RootServiceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný $ROOT_DEPARTMENT_NAME service.
        /// </summary>
        public static string RootServiceName {
            get {
                return ResourceManager.GetString("RootServiceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný This SLA is created automatically..
        /// </summary>
        public static string SlaDefaultDescription {
            get {
                return ResourceManager.GetString("SlaDefaultDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Default.
        /// </summary>
        public static string SlaDefaultName {
            get {
                return ResourceManager.GetString("SlaDefaultName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Capacity.
        /// </summary>
        public static string StoragesCapacity {
            get {
                return ResourceManager.GetString("StoragesCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný CD-ROM.
        /// </summary>
        public static string StoragesCdRom {
            get {
                return ResourceManager.GetString("StoragesCdRom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Name.
        /// </summary>
        public static string StoragesName {
            get {
                return ResourceManager.GetString("StoragesName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Serial number.
        /// </summary>
        public static string StoragesSerialNumber {
            get {
                return ResourceManager.GetString("StoragesSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Storage.
        /// </summary>
        public static string StoragesStorage {
            get {
                return ResourceManager.GetString("StoragesStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Type.
        /// </summary>
        public static string StoragesType {
            get {
                return ResourceManager.GetString("StoragesType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný SW.
        /// </summary>
        public static string SW {
            get {
                return ResourceManager.GetString("SW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Install date.
        /// </summary>
        public static string SwInstallDate {
            get {
                return ResourceManager.GetString("SwInstallDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný SW Name.
        /// </summary>
        public static string SwName {
            get {
                return ResourceManager.GetString("SwName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Publisher.
        /// </summary>
        public static string SwPublisher {
            get {
                return ResourceManager.GetString("SwPublisher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Version.
        /// </summary>
        public static string SwVersion {
            get {
                return ResourceManager.GetString("SwVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný I must order a new notebook. My notebook is 5 year old and the memory (2GB) is not sufficient enough..
        /// </summary>
        public static string Ticket1Message1 {
            get {
                return ResourceManager.GetString("Ticket1Message1", resourceCulture);
            }
        }
        
        public static string Ticket1Message2 {
            get {
                return ResourceManager.GetString("Ticket1Message2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Solver, rep. $QUERIED_USER_FULLNAME.
        /// </summary>
        public static string Ticket1SolverNoteBesideName {
            get {
                return ResourceManager.GetString("Ticket1SolverNoteBesideName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný I want new HW/SW.
        /// </summary>
        public static string Ticket1Subject {
            get {
                return ResourceManager.GetString("Ticket1Subject", resourceCulture);
            }
        }
        
        public static string Ticket1SubmitterFullname {
            get {
                return ResourceManager.GetString("Ticket1SubmitterFullname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Submitter, rep. $QUERIED_USER_FULLNAME.
        /// </summary>
        public static string Ticket1SubmitterNoteBesideName {
            get {
                return ResourceManager.GetString("Ticket1SubmitterNoteBesideName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný I am in meeting at this time.
        ///
        ///I will be available at 15.00..
        /// </summary>
        public static string Ticket2Message1 {
            get {
                return ResourceManager.GetString("Ticket2Message1", resourceCulture);
            }
        }
        
        public static string Ticket2Message2 {
            get {
                return ResourceManager.GetString("Ticket2Message2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný OK...will do..
        /// </summary>
        public static string Ticket2Message3 {
            get {
                return ResourceManager.GetString("Ticket2Message3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Solver, rep. $QUERIED_USER_FULLNAME.
        /// </summary>
        public static string Ticket2SolverNoteBesideName {
            get {
                return ResourceManager.GetString("Ticket2SolverNoteBesideName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný I need call my friend at this moment.
        /// </summary>
        public static string Ticket2Subject {
            get {
                return ResourceManager.GetString("Ticket2Subject", resourceCulture);
            }
        }
        
        public static string Ticket2SubmitterFullname {
            get {
                return ResourceManager.GetString("Ticket2SubmitterFullname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Submitter, rep. $QUERIED_USER_FULLNAME.
        /// </summary>
        public static string Ticket2SubmitterNoteBesideName {
            get {
                return ResourceManager.GetString("Ticket2SubmitterNoteBesideName", resourceCulture);
            }
        }
        
        public static string Ticket3Message1 {
            get {
                return ResourceManager.GetString("Ticket3Message1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Solver, rep. $QUERIED_USER_FULLNAME.
        /// </summary>
        public static string Ticket3SolverNoteBesideName {
            get {
                return ResourceManager.GetString("Ticket3SolverNoteBesideName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný I am sick.
        /// </summary>
        public static string Ticket3Subject {
            get {
                return ResourceManager.GetString("Ticket3Subject", resourceCulture);
            }
        }
        
        public static string Ticket3SubmitterFullname {
            get {
                return ResourceManager.GetString("Ticket3SubmitterFullname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Submitter, rep. $QUERIED_USER_FULLNAME.
        /// </summary>
        public static string Ticket3SubmitterNoteBesideName {
            get {
                return ResourceManager.GetString("Ticket3SubmitterNoteBesideName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Hello agent, I need plane ticket, because I am going to business trip..
        /// </summary>
        public static string Ticket4Message1 {
            get {
                return ResourceManager.GetString("Ticket4Message1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Solver, rep. $QUERIED_USER_FULLNAME.
        /// </summary>
        public static string Ticket4SolverNoteBesideName {
            get {
                return ResourceManager.GetString("Ticket4SolverNoteBesideName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Business trip.
        /// </summary>
        public static string Ticket4Subject {
            get {
                return ResourceManager.GetString("Ticket4Subject", resourceCulture);
            }
        }
        
        public static string Ticket4SubmitterFullname {
            get {
                return ResourceManager.GetString("Ticket4SubmitterFullname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Submitter, rep. $QUERIED_USER_FULLNAME.
        /// </summary>
        public static string Ticket4SubmitterNoteBesideName {
            get {
                return ResourceManager.GetString("Ticket4SubmitterNoteBesideName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Unassigned tickets.
        /// </summary>
        public static string UnassignedTickets {
            get {
                return ResourceManager.GetString("UnassignedTickets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Unread tickets.
        /// </summary>
        public static string UnreadTickets {
            get {
                return ResourceManager.GetString("UnreadTickets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Unsolved tickets in my groups.
        /// </summary>
        public static string UnsolvedTicketsInYourGroups {
            get {
                return ResourceManager.GetString("UnsolvedTicketsInYourGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Chipset.
        /// </summary>
        public static string VideosChipset {
            get {
                return ResourceManager.GetString("VideosChipset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Memory.
        /// </summary>
        public static string VideosMemory {
            get {
                return ResourceManager.GetString("VideosMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Name.
        /// </summary>
        public static string VideosName {
            get {
                return ResourceManager.GetString("VideosName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Resolution.
        /// </summary>
        public static string VideosResolution {
            get {
                return ResourceManager.GetString("VideosResolution", resourceCulture);
            }
        }
    }
}
