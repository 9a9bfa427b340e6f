using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Trieda uchováva zoznam kalendárov.
    /// </summary>
    public class CalendarListModel
    {
        /// <summary>
        /// Zoznam všetkých kalendárov.
        /// </summary>
        public List<Calendar> Calendars;
    }

    /// <summary>
    /// Trieda uchováva časové pracovné období.
    /// </summary>
    public class CalendarWorkingInterval
    {
        /// <summary>
        /// Pracovný kalendár od hod.
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// Pracovný kalendár do hod.
        /// </summary>
        public string Till { get; set; }
    }

    /// <summary>
    /// Trieda uchováva dátový prenosový objekt <see cref="ICalendarHolidayDto"/>.
    /// </summary>
    public class CalendarHoliday
    {
        /// <summary>
        /// Identifikátor sviatku kalendára.
        /// <para>Pozn.: V prípade NULL sa jedná o pridanie nového záznamu.</para>
        /// </summary>
        public int? HolidayId { get; set; }

        /// <summary>
        /// Dátum od kedy platí daný sviatok kalendára.
        /// </summary>
        public DateTime FromDate { get; set; }

        /// <summary>
        /// Dátum do kedy platí daný sviatok kalendára.
        /// </summary>
        public DateTime UntilDate { get; set; }

        /// <summary>
        /// Názov sviatku.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// Trieda uchováva model typu dátového prenosového objektu <see cref="ICalendarHolidaysDto"/>.
    /// </summary>
    public class CalendarHolidaysImport
    {
        /// <summary>
        /// Lokálita sviatku v ISO kóde (napr.: "SK").
        /// </summary>
        public string Locality { get; set; }

        /// <summary>
        /// Rok daného importu sviatku.
        /// </summary>
        public int Year { get; set; }
    }

    /// <summary>
    /// Trieda uchováva dátový prenosový objektom <see cref="ICalendarDto"/>.
    /// </summary>
    public class CalendarModel
    {
        /// <summary>
        /// Názov kalendára.
        /// </summary>
        [Display(Name = nameof(ModelResources.CalendarModels.Name), ResourceType = typeof(ModelResources.CalendarModels))]
        [Required(ErrorMessageResourceName = nameof(ModelResources.CalendarModels.NameRequired), ErrorMessageResourceType = typeof(ModelResources.CalendarModels))]
        [StringLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// Popis a účel použitia pracovného kalendára.
        /// </summary>
        [Display(Name = nameof(ModelResources.CalendarModels.Description), ResourceType = typeof(ModelResources.CalendarModels))]
        public string Description { get; set; }

        /// <summary>
        /// Farba rámu pri výbere tohto kalendárového plánovača.
        /// </summary>
        [Display(Name = nameof(ModelResources.CalendarModels.Color), ResourceType = typeof(ModelResources.CalendarModels))]
        public string Color { get; set; }

        /// <summary>
        /// Časová zóna použitá pri prepočte aplikačného/servového času na lokálny čas.
        /// </summary>
        [Display(Name = nameof(ModelResources.CalendarModels.TimeZone), ResourceType = typeof(ModelResources.CalendarModels))]
        public TimeZoneInfo TimeZone { get; set; }

        /// <summary>
        /// Zoznam pracovných dní.
        /// </summary>
        public List<bool> WorkingDays { get; set; }

        /// <summary>
        /// Zoznam celodenných dní.
        /// </summary>
        public List<bool> AllDays { get; set; }

        /// <summary>
        /// Zoznam zoznamov pracovných intervalov na daný deň v týždni.
        /// </summary>
        public List<List<CalendarWorkingInterval>> WorkingIntervals { get; set; }

        /// <summary>
        /// Konštruktor vytvorí inštanciu modelu pre odoslanie na vytváranie v webovom rozhraní. 
        /// <para>Pozn.: Volaný konštruktor nevraciu nič, teda je i bezparetnmárny.</para>
        /// </summary>
        public CalendarModel()
        {
            // Black is the starting border colour. The editing constructor replaces it with the
            // stored value.
            Color = "#000000";
            // The default time zone is read from the loaded application configuration at
            // construction time. That configuration must already be loaded when this constructor
            // runs, including during model binding on post.
            TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone;

            // There is one flag per weekday index, 0 to 6. Indexes 1 through 5 are working days,
            // and 0 and 6 are not. The editing constructor and the views rely on exactly seven
            // entries.
            WorkingDays = new List<bool>(7) { false, true, true, true, true, true, false };
            // No day is an all-day working day by default, so the intervals below apply to every
            // working day.
            AllDays = new List<bool>(7) { false, false, false, false, false, false, false };
            // Enumerable.Repeat puts the same list instance into all seven slots. Changing one
            // day's list in place would change every day. Replace the element, as the editing
            // constructor does, instead of adding to or removing from it.
            WorkingIntervals = Enumerable.Repeat(new CalendarWorkingInterval[] {
                    new CalendarWorkingInterval()
                    {
                        // Times are kept as strings and are not validated here. The default day is
                        // 8:00 to 11:30 and 12:30 to 17:00, which is 3.5 + 4.5 = 8 working hours
                        // with a one-hour break.
                        From = "8:00",
                        Till = "11:30"
                    },
                    new CalendarWorkingInterval()
                    {
                        From = "12:30",
                        Till = "17:00"
                    }
                }.ToList(), 7).ToList();
        }

        /// <summary>
        /// Konštruktor vytvorí inštanciu modelu pre odoslanie na editáciu v webovom rozhraní. Parameter je <see cref="Calendar"/> kalendár.
        /// </summary>
        public CalendarModel(Calendar calendar) : this()
        {
            // The parameterless constructor runs first, so any field not copied here keeps its
            // default. For example, WorkingDays stays seven entries long before the loop
            // overwrites each one.
            Name = calendar.Name;
            Description = calendar.Description;
            Color = calendar.Color;
            TimeZone = calendar.TimeZone;

            // The loop walks the fixed indexes 0 to 6 to match the seven-entry lists set up by the
            // default constructor.
            for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
            {
                // Single requires exactly one stored week-day row per index. A missing or
                // duplicated day throws InvalidOperationException, and a null CalendarWeekDays
                // collection throws as well.
                var cwd = calendar.CalendarWeekDays.Where(x => x.DayOfWeek == dayOfWeek).Single();
                WorkingDays[dayOfWeek] = cwd.WorkingDay;
                AllDays[dayOfWeek] = cwd.AllDay;

                // Each day gets a freshly built list. This also removes the shared-instance effect
                // of the default constructor for every day written here. Start and End are turned
                // into text by their own ToString, so their format depends on the interval's type.
                WorkingIntervals[dayOfWeek] = cwd.CalendarWorkingIntervals.Select(cww => new CalendarWorkingInterval { From = cww.Interval.Start.ToString(), Till = cww.Interval.End.ToString() }).ToList();
            }
        }
    }

    /// <summary>
    /// Trieda slúži ako pohľadový/view model pre vykreslenie plánovača.
    /// </summary>
    public class CalendarSchedulerModel
    {
        /// <summary>
        /// Aktuálne prihlásený používateľ.
        /// </summary>
        public MembershipUserR User;

        /// <summary>
        /// Časové pásmo, ktorá je výlučne nastavená pre používateľa.
        /// </summary>
        public TimeZoneInfo MyTimezone { get; set; }

        /// <summary>
        /// Zoznam všetkých dostupných operátorov.
        /// </summary>
        public List<SelectListItem> Operators { get; set; }

        /// <summary>
        /// Zoznam všetkých dostupných skupín operátorov.
        /// </summary>
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }

        /// <summary>
        /// Zoznam kategórií kalendára.
        /// </summary>
        public List<ExtendedSelectListItem> CalendarCategory { get; set; }

        /// <summary>
        /// Zoznam odfiltrovaných plánovačov.
        /// </summary>
        public List<CalendarSchedulerViewModel> CalendarSchedulers { get; set; }

        /// <summary>
        /// Zoznam plánovačov na povolenie vyhľadávania/posielania alebo pridávania udalostí.
        /// </summary>
        public List<CalendarSchedulerViewModel> CalendarsEnabledToAdd
            => CalendarSchedulers.Where(wh => wh.OthersCanAddNewEvent || wh.IsMine).ToList();

        /// <summary>
        /// Zoznam typov pripomienky udalosti.
        /// </summary>
        public List<SelectListItem> ReminderTypes { get; set; }

        /// <summary>
        /// Zoznam dostupných časov (predvolených) pripomienky udalosti.
        /// </summary>
        public List<SelectListItem> ReminderTimes { get; set; }

        /// <summary>
        /// Konštruktor pre vytvorenie inštanciu modelu <see cref="CalendarSchedulerModel"/>.
        /// Naplní ComboBoxy/MultiComboBoxy.
        /// </summary>
        public CalendarSchedulerModel()
        {
            // Each option's Value is the reminder lead time in minutes before the event starts.
            // Zero means the reminder fires at the start.
            ReminderTimes = new List<SelectListItem>();

            ReminderTimes.Add(new SelectListItem { Text = "Na žačátku", Value = "0" });

            ReminderTimes.Add(new SelectListItem { Text = "10 minut", Value = "10" });

            ReminderTimes.Add(new SelectListItem { Text = "15 minut", Value = "15" });

            ReminderTimes.Add(new SelectListItem { Text = "30 minut", Value = "30" });

            ReminderTimes.Add(new SelectListItem { Text = "45 minut", Value = "45" });

            // Hour entries are 60 times the hours: 2 hours is 120, 6 hours is 360, and 18 hours is
            // 1080.
            ReminderTimes.Add(new SelectListItem { Text = "1 hodina", Value = "60" });

            ReminderTimes.Add(new SelectListItem { Text = "2 hodiny", Value = "120" });

            ReminderTimes.Add(new SelectListItem { Text = "4 hodiny", Value = "240" });

            ReminderTimes.Add(new SelectListItem { Text = "6 hodin", Value = "360" });

            ReminderTimes.Add(new SelectListItem { Text = "12 hodin", Value = "720" });

            ReminderTimes.Add(new SelectListItem { Text = "18 hodin", Value = "1080" });

            // Day and week entries use 1440 minutes per day: 2 days is 2880, 1 week is 7 × 1440 =
            // 10080, and 2 weeks is 20160.
            ReminderTimes.Add(new SelectListItem { Text = "1 den", Value = "1440" });

            ReminderTimes.Add(new SelectListItem { Text = "2 dny", Value = "2880" });

            ReminderTimes.Add(new SelectListItem { Text = "1 týden", Value = "10080" });

            ReminderTimes.Add(new SelectListItem { Text = "2 týdny", Value = "20160" });

            // Email is the only reminder type offered. Its Value is the integer of the enum
            // member, which is what ReminderModel.Type binds back to.
            ReminderTypes = new List<SelectListItem>();

            ReminderTypes.Add(new SelectListItem { Text = "Email", Value = ((int)CalendarSchedulerEventReminderTypeEnum.Email).ToString() });
        }

        /// <summary>
        /// Indexovaný slovník dostupných kalendárov [modelu <see cref="CalendarSchedulerViewModel"/>] na vykresenie v plánovači.
        /// <para>Pozn.: Boolean hodnota generuje, či plánovač je dostupný alebo je skrytý v plánovači.
        /// Implicitne buni všetky kalendáre, v ktorých je daný operátor.</para>
        /// </summary>
        public Dictionary<int, bool> SelectedCalendars { get; set; }
    }

    /// <summary>
    /// Trieda uchováva prenosové typy objektov <see cref="CalendarSchedulerEventUnavailabilityModel"/> resp.
    /// <see cref="CalendarSchedulerUnavialabilityModel"/>, pre vykreslenie oblasti stránky Nedostupnosť (plánovača).
    /// </summary>
    public class CalendarSchedulerOperatorsAvailabilityModel
    {
        /// <summary>
        /// Zoznam postupných operátorov zahŕňajúce potenciálne udalosti definované ako nedostupné
        /// pre ich hladkú prevádzku v rámci plánovača.
        /// </summary>
        public Dictionary<string, System.Collections.Generic.IList<CalendarSchedulerEventUnavailability>> OperatorsUnavailability { get; set; }

        /// <summary>
        /// Konštruktor pre iniciaciu typu objekt modelu/pohľadu <see cref="CalendarSchedulerOperatorsAvailabilityModel"/>.
        /// </summary>
        public CalendarSchedulerOperatorsAvailabilityModel()
        {
            // The dictionary starts empty, so views can look up or enumerate operators without a
            // null check. Keys are strings, and each key appears at most once.
            OperatorsUnavailability = new Dictionary<string, System.Collections.Generic.IList<CalendarSchedulerEventUnavailability>>();
        }

        /// <summary>
        /// Aktuálny mesiac pre ktorý týhle model akceptuje.
        /// </summary>
        public int Month { get; set; }

        /// <summary>
        /// Aktuálny rok pre ktorý týhle model akceptuje.
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// Minulý mesiac relatívne od dátumu <see cref="Month"/>.
        /// </summary>
        public int PreviousMonth => new DateTime(Year, Month, 1).AddMonths(-1).Month;

        /// <summary>
        /// Minulý rok relatívne od dátumu <see cref="Year"/>.
        /// </summary>
        public int PreviousYear => new DateTime(Year, Month, 1).AddMonths(-1).Year;

        /// <summary>
        /// Nasledujúcí mesiac relatívne od dátumu <see cref="Month"/>.
        /// </summary>
        public int NextMonth => new DateTime(Year, Month, 1).AddMonths(1).Month;

        /// <summary>
        /// Nasledujúcí rok relatívne od dátumu <see cref="Year"/>.
        /// </summary>
        public int NextYear => new DateTime(Year, Month, 1).AddMonths(1).Year;

        /// <summary>
        /// Počet dní určujúcí konkrétny mesiac <see cref="Month"/> modelu <see cref="CalendarSchedulerOperatorsAvailabilityModel"/>.
        /// </summary>
        public int DaysCount => DateTime.DaysInMonth(Year, Month);
    }

    /// <summary>
    /// Trieda uchováva prenosový typ objektu <see cref="CalendarSchedulerModel"/>, pre vytvárania alebo nového
    /// plánovača alebo editáciu existujúceho plánovača.
    /// </summary>
    public class NewOrUpdateCalendarSchedulerModel
    {
        /// <summary>
        /// Jednoznačný identifikátor plánovača v rámci systému <c>Requestor</c>. V prípade NULL sa jedná o nový záznam.
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// Názov plánovača.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Popis plánovača.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Farba plánovača v HEX formáte (RGB formát). 
        /// <para>Použitá pre významné zvýraznenie a identifikáciu v kalendárovom zobrazení.</para>
        /// </summary>
        public string Hex { get; set; }

        /// <summary>
        /// Zdiedenie plánovača všetkým používateľom.
        /// </summary>
        public bool Share { get; set; }

        /// <summary>
        /// Môžu ostatní operátori pridávať nové udalosti.
        /// </summary>
        public bool OthersCanAddNewEvent { get; set; }

        /// <summary>
        /// Podľa dokumentácie <i>Requestor IT Service</i> vyplývajúce povolenie pre editovanie vytvorenej udalosti.
        /// </summary>
        public bool OthersCanEditAllEvents { get; set; }

        /// <summary>
        /// Nová alebo editovaný hodnota typu <see cref="CalendarSchedulerShareTypeEnum"/> zdielania plánovača.
        /// </summary>
        public int? ShareType { get; set; }

        /// <summary>
        /// Zoznam operátorov (prihlasovacie mená/UPN).
        /// </summary>
        public List<string> Operators { get; set; }

        /// <summary>
        /// Zoznam skupín operátorov (Id skupiny).
        /// </summary>
        public List<int> OperatorGroups { get; set; }

        /// <summary>
        /// Definuje hodnotu plánovača, či plánovač môže byť exportovateľný v online modu.
        /// </summary>
        public bool EnableOnlineExport { get; set; }

        /// <summary>
        /// Jedinečný (GUID) redundantný klúč pre systém <c>Requestor</c>.
        /// </summary>
        public string UniqueId { get; set; }
    }

    /// <summary>
    /// Trieda uchováva dátový model pohľadu/prenosový objekt ako model plánovača <see cref="CalendarScheduler"/> 
    /// pre zobrazovanie v webovom rozhraní.
    /// </summary>
    public class CalendarSchedulerViewModel
    {
        /// <summary>
        /// Jednoznačný identifikátor plánovača.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Generuje vlastníctvo plánovača daného operátora.
        /// </summary>
        public bool IsMine { get; set; }

        /// <summary>
        /// Názov plánovača.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Farba plánovača v HEX formáte.
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Môžu ostatní operátori pridávať nové udalosti.
        /// </summary>
        public bool OthersCanAddNewEvent { get; set; }

        /// <summary>
        /// Podľa dokumentácie <i>Requestor IT Service</i> vyplývajúce povolenie pre editovanie vytvorenej udalosti.
        /// </summary>
        public bool OthersCanEditAllEvent { get; set; }

        /// <summary>
        /// Generuje zdielanie plánovača všetkým používateľom alebo vybranej skupine operátorov.
        /// </summary>
        public bool Share { get; set; }
    }

    /// <summary>
    /// Trieda uchováva pohľadový model pre udalosti plánovača v podobe prenosového objektu/modelu <see cref="CalendarSchedulerEvent"/>.
    /// <para>Pozn.: Cieľom pohľadu alebo viewmodelu je odstrániť objekty s nepotrebnými atribútmi.</para>
    /// </summary>
    public class CalendarSchedulerEventModel
    {
        /// <summary>
        /// Začiatočný čas udalosti.
        /// </summary>
        public string start;

        /// <summary>
        /// Popis udalosti pre operátora.
        /// </summary>
        public string description;

        /// <summary>
        /// Jednoznačný identifikátor udalosti.
        /// </summary>
        public int id;

        /// <summary>
        /// Predmet udalosti pre prezentáciu v plánovači.
        /// </summary>
        public string title;

        /// <summary>
        /// UPN používateľa, ktorý vytvoril udalosť v plánovači.
        /// </summary>
        public string userProviderKey;

        /// <summary>
        /// Koncový čas v ISO formáte, avšak s presnosťou na minútu.
        /// </summary>
        public string endForEdit;

        /// <summary>
        /// Koncový čas v ISO formáte.
        /// </summary>
        public string end;

        /// <summary>
        /// Generuje celodenné udalosti.
        /// </summary>
        public bool allDay;

        /// <summary>
        /// Typ udalosti v hodnote enumu typu <see cref="CalendarSchedulerEventEventTypeEnum"/>.
        /// </summary>
        public int? type;

        /// <summary>
        /// Povolenie pridávania účastníkov udalosti.
        /// Túto funkciu nepodporuje Requestor IT Service generuje fale.
        /// </summary>
        public bool hasCrowd;

        /// <summary>
        /// Naplní skračovaný (koncový) názov v lokalizačnom jazyku pre používateľa plánovača.
        /// </summary>
        public string typeName;

        /// <summary>
        /// Naplní názov udalosti na vyobrazenie v podobe popisu <see cref="description"/>.
        /// Názov je typu <see cref="id"/> udalosti plánovača.
        /// </summary>
        public string fullName;

        /// <summary>
        /// UPN alebo prihlasovacie meno zástupcu udalosti. Jedná sa o hodnotu, ktorá nahrádza v plánovači okrem samotného plánovača.
        /// </summary>
        public string representationUserProviderKey;

        /// <summary>
        /// Zástupný typ pre vyobrazenie daného <see cref="fullName"/> typu <see cref="ApiCalendarSchedulerEventRepresentationTypeEnum"/>.
        /// </summary>
        public int representationType;

        /// <summary>
        /// Farba vyobrazenia plánovača v HEX formáte.
        /// </summary>
        public string borderColor;

        /// <summary>
        /// Farba vyobrazenia plánovača v HEX formáte.
        /// </summary>
        public string color;

        /// <summary>
        /// Farba vyobrazenia plánovača vnútorneho textu,
        /// v HEX formáte.
        /// </summary>
        public string textColor;

        /// <summary>
        /// Túto vlastnosť <i>Requestor IT Service</i> nepodporuje a teda je premenná implicitne nastavená na '0', teda konštanta <c>Static</c>.
        /// </summary>
        public int eventType;

        /// <summary>
        /// Jednoznačný identifikátor plánovača v rámci systému <see cref="CalendarScheduler"/>.
        /// </summary>
        public int calendarId;

        /// <summary>
        /// Miesto vykonania udalosti v plánovači <see cref="CalendarScheduler"/>.
        /// </summary>
        public string location;

        /// <summary>
        /// Generuje udalosti pridané v <see cref="CalendarScheduler"/> plánovači na editovanie.
        /// </summary>
        public bool canEdit;

        /// <summary>
        /// Farba vyobrazenia plánovača v HEX formáte.
        /// </summary>
        public string unavailabitlityBackgroundColor;

        /// <summary>
        /// Farba vyobrazenia plánovača v HEX formáte.
        /// Udalosť je vyobrazená výrazne v plánovači a pretie ju horizontálne tenká čiara preč.
        /// </summary>
        public string unavailabitlityBorderColor;

        /// <summary>
        /// Názov triedy pre vykreslenie udalosti.
        /// </summary>
        public string className;

        /// <summary>
        /// Generuje, či sa má posielať pripomienka pre každého. V našom prípade pre všetkých účastníkov udalosti.
        /// </summary>
        public bool sendReminderForEveryone;

        /// <summary>
        /// Zoznam identifikátorov tiketov prepojených s udalosťou.
        /// </summary>
        public IEnumerable<int> ticketIds;

        /// <summary>
        /// Zoznam tiketov prepojených s udalosťou.
        /// </summary>
        public IEnumerable<object> tickets;

        /// <summary>
        /// Zoznam neúplného modelu/view typu <see cref="ReminderModel"/>. Uchováva pripomienky.
        /// </summary>
        public IEnumerable<object> reminders;
    }

    /// <summary>
    /// Trieda uchováva dátový model pohľadu/prenosový objekt ako model plánovača <see cref="CalendarScheduler"/> 
    /// pre zobrazovanie v webovom rozhraní. Tento model uchováva tylinkový zoznam plánovačov pre operátora. Jeden z mála modelov
    /// ktorý uchováva v oband spomínaný tylinkový zoznam plánovačov aj odškrknuté plánovače.
    /// </summary>
    public class CalendarSchedulerLeftBoxModel
    {
        /// <summary>
        /// Zoznam odfiltrovaných plánovačov.
        /// </summary>
        public List<CalendarSchedulerViewModel> CalendarSchedulers { get; set; }

        /// <summary>
        /// Indexovaný slovník dostupných kalendárov [modelu <see cref="CalendarSchedulerViewModel"/>] na vykresenie v plánovači.
        /// <para>Pozn.: Boolean hodnota generuje, či plánovač je dostupný alebo je skrytý v plánovači.
        /// Implicitne buni všetky kalendáre, v ktorých je daný operátor.</para>
        /// </summary>
        public Dictionary<int, bool> SelectedCalendars { get; set; }
    }

    /// <summary>
    /// Trieda uchováva dátový model pohľadu/prenosový objekt ako model pripomienky <see cref="CalendarSchedulerEventReminder"/> 
    /// pre zobrazovanie v webovom rozhraní.
    /// </summary>
    public class ReminderModel
    {
        /// <summary>
        /// Jednoznačný identifikátor pripomienky.
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// Typ pripomienky typu <see cref="CalendarSchedulerEventReminderTypeEnum"/>.
        /// </summary>
        public CalendarSchedulerEventReminderTypeEnum Type { get; set; }

        /// <summary>
        /// Predvolený čas poslania pripomienky.
        /// </summary>
        public int Time { get; set; }
    }

    /// <summary>
    /// Trieda uchováva dátový model pohľadu/prenosový objekt ako model plánovača <see cref="CalendarScheduler"/> 
    /// pre zobrazovanie v rozbaľovacom menu plánovača.
    /// </summary>
    public class CalendarSchedulerDropDownModel
    {
        /// <summary>
        /// Zoznam plánovačov, do ktorých je možné pridávať udalosti.
        /// </summary>
        public List<CalendarSchedulerViewModel> CalendarsEnabledToAdd { get; set; }

        /// <summary>
        /// Názov plánovača.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// Trieda uchováva dátový model pre vykreslenie stránky <c>CalendarSchedulerController/Admin</c>.
    /// </summary>
    public class CalendarSchedulerManagerModel
    {
        /// <summary>
        /// Zoznam všetkých dostupných operátorov.
        /// </summary>
        public List<SelectListItem> Operators { get; set; }

        /// <summary>
        /// Zoznam všetkých dostupných skupín operátorov.
        /// </summary>
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }

        /// <summary>
        /// Zoznam všetkých plánovačov.
        /// </summary>
        public List<CalendarScheduler> CalendarSchedulers { get; set; }
    }
}
