/*
 * Stores recurring ticket schedules and turns each one into a readable sentence. TicketScheduler
 * keeps its weekday, month, day-of-month and ordinal choices as ';'-separated strings for storage.
 * It exposes them as unmapped integer lists whose getters parse the strings and whose setters
 * rebuild them. Summary reads the type, repeat interval, run time and these lists, and writes
 * Localization phrases and names from the current thread's culture into one StringBuilder. It
 * passes that builder to BuildDays and AddWeeks, which append weekday names and ordinals in place.
 * TicketSchedulerLog ties a ticket and its reference to a scheduler with a UTC timestamp.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Each row is one schedule. The Selected* string columns are the stored form of the list
    /// properties below, so writing either side changes the same data.
    /// </summary>
    public class TicketScheduler : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        /// <summary>
        /// Enumerations.TicketSchedulerTypeEnum
        /// </summary>
        public TicketSchedulerTypeEnum Type { get; set; }

        public string TimeZoneValue { get; set; }

        /// <summary>
        /// Summary uses only the time of day, formatted as 24-hour HH:mm; the date part plays no
        /// role there.
        /// </summary>
        public DateTime RunAt { get; set; }

        /// <summary>
        /// A Once schedule shows this date in the current culture's short date pattern.
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// This is the interval that the Daily and Weekly summaries print. 1 prints a phrase with
        /// no number, 2 and 3 get their own suffixes, and any other value prints the number with
        /// the general suffix. A null value falls to that default branch with empty number text.
        /// </summary>
        public int? RepeatEvery { get; set; }

        public int RunCount { get; set; }

        public DateTime? LastRunDate { get; set; }
        public DateTime? NextRun { get; set; }

        public TicketSchedulerEndTypeEnum EndType { get; set; }

        public TicketSchedulerMonthTypeEnum MonthType { get; set; }

        public string Subject { get; set; }

        public string Message { get; set; }

        public string SubmitterKey { get; set; }

        public TicketTypeEnum TicketType { get; set; }

        [ForeignKey("Customer")]
        public int? CustomerId { get; set; }
        public virtual Customer Customer { get; set; }

        [ForeignKey("Service")]
        public int? ServiceId { get; set; }
        /// <summary>
        /// Unlike Customer, this navigation is not virtual, so Entity Framework does not lazy-load
        /// it; it must be included or loaded explicitly.
        /// </summary>
        public Service Service { get; set; }

        public string SolverKey { get; set; }

        public DateTime? EndDate { get; set; }

        public long? Term { get; set; }

        /// <summary>
        /// The join rows use the composite key (TicketSchedulerId, PriorityId), so a scheduler
        /// holds at most one entry per priority.
        /// </summary>
        public virtual ICollection<TicketSchedulerPriority> TicketSchedulerPriorities { get; set; }
        /// <summary>
        /// These are the stored forms of DaysOfWeek and Months. Each is null when nothing is
        /// selected and is otherwise a ';'-separated list of numbers.
        /// </summary>
        public string SelectedDaysOfWeek { get; set; }
        public string SelectedMonths { get; set; }

        /// <summary>
        /// These are the stored forms of DaysInMonth and NthDaysOfWeekInMonth, with the same
        /// null-or-';'-list format.
        /// </summary>
        public string SelectedDaysInMonth { get; set; }
        public string SelectedNthDaysOfWeekInMonth { get; set; }

        /// <summary>
        /// Each get looks the id up among the system time zones. A null id throws
        /// ArgumentNullException and an id unknown on the host throws TimeZoneNotFoundException.
        /// The setter keeps only the zone's Id and needs a non-null zone.
        /// </summary>
        [NotMapped]
        public TimeZoneInfo TimeZone
        {
            get
            {
                return TimeZoneInfo.FindSystemTimeZoneById(this.TimeZoneValue);
            }
            set
            {
                this.TimeZoneValue = value.Id;
            }
        }

        /// <summary>
        /// Dny v týdnu, kdy tiket funguje.
        /// 1=Pondělí, 2=Úterý, 3=Středa, 4=Čtvrtek, 5=Pátek, 6=Sobota, 7=Neděle
        /// Jednotlivé dny jsou česle odděleny znakem ;
        /// </summary>
        [NotMapped]
        public List<int> DaysOfWeek
        {
            // Each access parses the string again and returns a new list, so adding to the
            // returned list changes nothing; assign the property to store a change. Empty entries
            // are skipped, so "1;;3" gives [1, 3]. A non-numeric entry makes Convert.ToInt32
            // throw.
            get
            {
                if (string.IsNullOrEmpty(SelectedDaysOfWeek))
                {
                    return new List<int>();
                }
                return SelectedDaysOfWeek.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Select(sl => Convert.ToInt32(sl)).ToList();
            }
            // Zeros are dropped before joining. A null list, an empty list or one holding only
            // zeros stores null. For example, [1, 0, 5] is stored as "1;5". Order and duplicates
            // are kept as given.
            set
            {
                if (value != null)
                {
                    var valueFiltered = value.Where(x => x != 0);
                    SelectedDaysOfWeek = valueFiltered.Count() > 0 ? String.Join(";", valueFiltered) : null;
                }
                else
                {
                    SelectedDaysOfWeek = null;
                }
            }
        }

        /// <summary>
        /// Kteréí dny v daných měsících budou spadat do intervalu vytvoření ticketu.
        /// 1=Pondělí, 2=Úterý, 3=Středa, 4=Čtvrtek, 5=Pátek, 6=Sobota, 7=Neděle
        /// Jednotlivé dny jsou česle odděleny znakem ;
        /// </summary>
        [NotMapped]
        public List<int> NthDaysOfWeekInMonth
        {
            // This getter parses the same way as DaysOfWeek. AddWeeks reads this list in stored
            // order, not sorted, and renders only the values 1 to 5.
            get
            {
                if (string.IsNullOrEmpty(SelectedNthDaysOfWeekInMonth))
                {
                    return new List<int>();
                }
                return SelectedNthDaysOfWeekInMonth.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Select(sl => Convert.ToInt32(sl)).ToList();
            }
            // Zeros are dropped here too, and an empty result stores null.
            set
            {
                if (value != null)
                {
                    var valueFiltered = value.Where(x => x != 0);
                    SelectedNthDaysOfWeekInMonth = valueFiltered.Count() > 0 ? String.Join(";", valueFiltered) : null;
                }
                else
                {
                    SelectedNthDaysOfWeekInMonth = null;
                }
            }
        }

        /// <summary>
        /// Dny v měsíci, kdy ticket bude běžet. Je použitelné pokud je tento dotaz aktivní MonthType=TicketSchedulerMonthTypeEnum.Days
        /// Může obsahovat i číslo 32, které značí poslední den v měsíci.
        /// Jednotlivé dny jsou oddělené znakem ;
        /// </summary>
        [NotMapped]
        public List<int> DaysInMonth
        {
            // The parsing matches the other lists. The values may include 32, which Summary writes
            // as a last-day phrase instead of a number.
            get
            {
                if (string.IsNullOrEmpty(SelectedDaysInMonth))
                {
                    return new List<int>();
                }
                return SelectedDaysInMonth.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Select(sl => Convert.ToInt32(sl)).ToList();
            }
            // Zeros are filtered out, and a list left empty is stored as null.
            set
            {
                if (value != null)
                {
                    var valueFiltered = value.Where(x => x != 0);
                    SelectedDaysInMonth = valueFiltered.Count() > 0 ? String.Join(";", valueFiltered) : null;
                }
                else
                {
                    SelectedDaysInMonth = null;
                }
            }
        }


        /// <summary>
        /// Dny v roce, kdy ticket funguje.
        /// 1=Leden, 2=Únor, 3=Březen, 4=Duben, 5=Květen, 6=Červen, 7=Červenec, 8=Srpen, 9=Září, 10=Říjen, 11=Listopad, 12=Prosinec, 13=Každý/Všechny
        /// Jednotlivé dny jsou česle odděleny znakem ;
        /// </summary>
        [NotMapped]
        public List<int> Months
        {
            // Summary passes each value to the culture's GetMonthName, which throws for values
            // outside 1 to 13.
            get
            {
                if (string.IsNullOrEmpty(SelectedMonths))
                {
                    return new List<int>();
                }
                return SelectedMonths.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Select(sl => Convert.ToInt32(sl)).ToList();
            }
            // The setter uses the same zero filtering and null-on-empty storage as the other list
            // setters.
            set
            {
                if (value != null)
                {
                    var valueFiltered = value.Where(x => x != 0);
                    SelectedMonths = valueFiltered.Count() > 0 ? String.Join(";", valueFiltered) : null;
                }
                else
                {
                    SelectedMonths = null;
                }
            }
        }

        [NotMapped]
        public string Summary
        {
            // The sentence is rebuilt on every read. A Type outside the four handled cases yields
            // an empty string. A Monthly schedule whose MonthType is neither Days nor On throws
            // NotImplementedException.
            get
            {
                //PŘIKLADY:
                //Každý den v 7:00
                //Každý 3. den v týdnu v 7:00
                //Každý 1. pondělí v 7:00
                //V pondělí, úterý, středa, pátek a sobota v 7:00
                //V pondělí, středu a pátek v 7:00

                //Výjímka - v úterý(2.16.)
                //5.vv lednu v pondělí(10) a pátek(14) v 7:20
                //Každý 2. týden v pondělí, úterý, pátek a sobota v 7:00

                var summary = new StringBuilder();
                switch (this.Type)
                {
                    case TicketSchedulerTypeEnum.Daily:
                        {
                            // With RepeatEvery 2 and RunAt 07:00, the Daily text is EveryBig, a
                            // space, "2" plus SecondDay, then At and "07:00".
                            summary.Append(Localization.EveryBig + " ");

                            // For 1 only FirstDay is appended, without the number.
                            switch (RepeatEvery)
                            {
                                case 1:
                                    summary.Append(Localization.FirstDay); break;
                                case 2:
                                    summary.Append(RepeatEvery.ToString() + Localization.SecondDay); break;
                                case 3:
                                    summary.Append(RepeatEvery.ToString() + Localization.ThirdDay); break;
                                default:
                                    summary.Append(RepeatEvery.ToString() + Localization.OtherDay); break;
                            }
                            summary.Append(" " + Localization.At + " " + RunAt.ToString("HH:mm"));
                            break;
                        }

                    case TicketSchedulerTypeEnum.Weekly:
                        {
                            //Výjímka - v úterý(2.16.)
                            BuildDays(ref summary, true);
                            // BuildDays has already written the capitalised opening word and the
                            // day list. The time and the week interval follow. For days "5;1" with
                            // RepeatEvery 2 this gives the Monday and Friday names, At 07:00, then
                            // ", " Every "2" plus SecondWeek.
                            summary.Append(" " + Localization.At + " " + RunAt.ToString("HH:mm"));
                            summary.Append(", " + Localization.Every + " ");
                            switch (RepeatEvery)
                            {
                                case 1:
                                    summary.Append(Localization.FirstWeek); break;
                                case 2:
                                    summary.Append(RepeatEvery.ToString() + Localization.SecondWeek); break;
                                case 3:
                                    summary.Append(RepeatEvery.ToString() + Localization.ThirdWeek); break;
                                default:
                                    summary.Append(RepeatEvery.ToString() + Localization.OtherWeek); break;
                            }
                            break;
                        }

                    case TicketSchedulerTypeEnum.Monthly:
                        {
                            // Month and day names come from the calling thread's culture, so the
                            // same schedule reads differently under different cultures.
                            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;

                            //5.vv lednu (v pondělí(10) a pátek(14)) v 7:20
                            //Je aktivní list Months, který v UI vypadá tak, že dokáže zachytit pouze jeden měsíc v roce
                            //Ale je na serveru uložený List, takže je naprosto tak bez problému lze upravit, že může běžet 4-krát za rok
                            //Nebo 1-krát měsíčně
                            bool firstRound = true;
                            // i tracks the position in Months so the final month gets " a " and
                            // the others get ", ". For months [1, 4, 7] the text is EveryBig,
                            // January, ", " April, " a " July, using the culture's names. With a
                            // single month only the opening word and that month's name are
                            // written.
                            var i = -1;
                            foreach (var month in this.Months)
                            {
                                i++;
                                //Každý den v 7:00

                                if (firstRound)
                                {
                                    summary.Append(Localization.EveryBig + " ");
                                    firstRound = false;
                                }
                                else if (i == (this.Months.Count - 1)) //je to poslední 
                                {
                                    summary.Append(" a ");
                                }
                                else
                                {
                                    summary.Append(", ");
                                }

                                //1 2 3 4 -- leden únor březen duben
                                string monthName = culture.DateTimeFormat.GetMonthName(month);
                                summary.Append(monthName);
                            }

                            // In Days mode the listed days of the month follow the month names.
                            if (MonthType == TicketSchedulerMonthTypeEnum.Days)
                            {
                                //Každý den v 7:00... montly days v 7:00
                                summary.Append(", ");

                                bool firstRoundDay = true;

                                var ii = -1;
                                // The days are written in ascending order. For stored "15;1;32",
                                // the order is 1, 15, 32, and the text reads " Every 1"+FirstDay,
                                // ", 15"+OtherDay, " a " and then the last-day phrase. The
                                // last-item test compares against DaysInMonth.Count, which equals
                                // the sorted count.
                                foreach (var day in DaysInMonth.OrderBy(x => x))//Dny v měsíci
                                {
                                    ii++;

                                    if (firstRoundDay)
                                    {
                                        firstRoundDay = false;
                                        summary.Append(" " + Localization.Every + " ");
                                    }
                                    else if (ii == (DaysInMonth.Count - 1)) //je to poslední 
                                    {
                                        summary.Append(" a ");
                                    }
                                    else
                                    {
                                        summary.Append(", ");
                                    }

                                    // 32 marks the last day of the month and is written as a fixed
                                    // phrase with no number.
                                    if (day == 32)
                                    {
                                        summary.Append("poslední den ");
                                    }
                                    else
                                    {
                                        // Unlike the Daily case, day 1 keeps its number here: 1
                                        // gives "1"+FirstDay.
                                        switch (day)
                                        {
                                            case 1:
                                                summary.Append(day.ToString() + Localization.FirstDay); break;
                                            case 2:
                                                summary.Append(day.ToString() + Localization.SecondDay); break;
                                            case 3:
                                                summary.Append(day.ToString() + Localization.ThirdDay); break;
                                            default:
                                                summary.Append(day.ToString() + Localization.OtherDay); break;
                                        }
                                    }
                                }
                                summary.Append(" " + Localization.At + " " + RunAt.ToString("HH:mm"));
                            }
                            else if (MonthType == TicketSchedulerMonthTypeEnum.On)
                            {
                                //Např: Pokaždé každý první pondělí a první pátek v lednu a každý druhý pondělí a druhý pátek v únoru v 7:00
                                summary.Append(", ");

                                // For example, with DaysOfWeek "5;1" and NthDaysOfWeekInMonth
                                // "1;3", the text is Every3, "1"+First, And, "3"+Third, then
                                // Monday, And, Friday, and finally At with the time.
                                bool firstRoundDay = true;
                                var ii = -1;
                                // Days are sorted, and only the first one writes the opening word
                                // and calls AddWeeks. The ordinals are therefore written once and
                                // apply to every listed day. The opening word depends on that
                                // first day: Every3 for Monday and Tuesday, Every2 for Wednesday,
                                // Saturday and Sunday, Every for Thursday and Friday. Values
                                // outside 1 to 7 match no case and add nothing, but they still
                                // advance ii.
                                foreach (var day in DaysOfWeek.OrderBy(x => x))
                                {
                                    ii++;

                                    switch (day)
                                    {
                                        case 1:
                                            {
                                                if (firstRoundDay)
                                                {
                                                    summary.Append(Localization.Every3 + " ");
                                                    AddWeeks(ref summary);


                                                    firstRoundDay = false;
                                                }
                                                else if (ii == (DaysOfWeek.Count - 1)) //je to poslední 
                                                {
                                                    summary.Append(" " + Localization.And + " ");
                                                }
                                                else
                                                {
                                                    summary.Append(", ");
                                                }
                                                summary.Append(culture.DateTimeFormat.GetDayName(DayOfWeek.Monday));

                                                break;
                                            }
                                        case 2:
                                            {
                                                if (firstRoundDay)
                                                {
                                                    summary.Append(Localization.Every3 + " ");
                                                    AddWeeks(ref summary);
                                                    firstRoundDay = false;
                                                }
                                                else if (ii == (DaysOfWeek.Count - 1)) //je to poslední 
                                                {
                                                    summary.Append(" " + Localization.And + " ");
                                                }
                                                else
                                                {
                                                    summary.Append(", ");
                                                }
                                                summary.Append(culture.DateTimeFormat.GetDayName(DayOfWeek.Tuesday));

                                                break;
                                            }
                                        case 3:
                                            {
                                                if (firstRoundDay)
                                                {
                                                    summary.Append(Localization.Every2 + " ");
                                                    AddWeeks(ref summary);
                                                    firstRoundDay = false;
                                                }
                                                else if (ii == (DaysOfWeek.Count - 1)) //je to poslední 
                                                {
                                                    summary.Append(" " + Localization.And + " ");
                                                }
                                                else
                                                {
                                                    summary.Append(", ");
                                                }
                                                summary.Append(culture.DateTimeFormat.GetDayName(DayOfWeek.Wednesday));

                                                break;
                                            }
                                        case 4:
                                            {
                                                if (firstRoundDay)
                                                {
                                                    summary.Append(Localization.Every + " ");
                                                    AddWeeks(ref summary);
                                                    firstRoundDay = false;
                                                }
                                                else if (ii == (DaysOfWeek.Count - 1)) //je to poslední 
                                                {
                                                    summary.Append(" " + Localization.And + " ");
                                                }
                                                else
                                                {
                                                    summary.Append(", ");
                                                }
                                                summary.Append(culture.DateTimeFormat.GetDayName(DayOfWeek.Thursday));

                                                break;
                                            }
                                        case 5:
                                            {
                                                if (firstRoundDay)
                                                {
                                                    summary.Append(Localization.Every + " ");
                                                    AddWeeks(ref summary);
                                                    firstRoundDay = false;
                                                }
                                                else if (ii == (DaysOfWeek.Count - 1)) //je to poslední 
                                                {
                                                    summary.Append(" " + Localization.And + " ");
                                                }
                                                else
                                                {
                                                    summary.Append(", ");
                                                }
                                                summary.Append(culture.DateTimeFormat.GetDayName(DayOfWeek.Friday));

                                                break;
                                            }
                                        case 6:
                                            {
                                                if (firstRoundDay)
                                                {
                                                    summary.Append(Localization.Every2 + " ");
                                                    AddWeeks(ref summary);
                                                    firstRoundDay = false;
                                                }
                                                else if (ii == (DaysOfWeek.Count - 1)) //je to poslední 
                                                {
                                                    summary.Append(" " + Localization.And + " ");
                                                }
                                                else
                                                {
                                                    summary.Append(", ");
                                                }
                                                summary.Append(culture.DateTimeFormat.GetDayName(DayOfWeek.Saturday));

                                                break;
                                            }
                                        case 7:
                                            {
                                                if (firstRoundDay)
                                                {
                                                    summary.Append(Localization.Every2 + " ");
                                                    AddWeeks(ref summary);
                                                    firstRoundDay = false;
                                                }
                                                else if (ii == (DaysOfWeek.Count - 1)) //je to poslední 
                                                {
                                                    summary.Append(" " + Localization.And + " ");
                                                }
                                                else
                                                {
                                                    summary.Append(", ");
                                                }
                                                summary.Append(culture.DateTimeFormat.GetDayName(DayOfWeek.Sunday));
                                                break;
                                            }
                                    }
                                }
                                summary.Append(" " + Localization.At + " " + RunAt.ToString("HH:mm"));
                            }
                            else
                            {
                                // Any other MonthType stops the whole Summary read with this
                                // exception.
                                throw new NotImplementedException();
                            }

                            break;
                        }
                    case TicketSchedulerTypeEnum.Once:
                        {
                            // A one-off schedule shows only its start date and the time, with no
                            // interval or day lists.
                            summary.Append(this.StartDate.ToString("d") + " " + Localization.At + " " + RunAt.ToString("HH:mm"));
                            break;
                        }
                }
                return summary.ToString();
            }
        }

        /// <summary>
        /// This method appends the ordinals from NthDaysOfWeekInMonth in stored order, separated
        /// like the other lists. It ends with a space so that the caller's day name follows. 5
        /// writes the Latest word with no number, and 1 to 4 write the number with its suffix. Any
        /// other value writes nothing but still receives a separator. An empty list leaves only the
        /// trailing space.
        /// </summary>
        private void AddWeeks(ref StringBuilder summary)
        {
            bool firstRoundDay = true;
            var ii = -1;
            // The count is read once so the last-item test does not parse the string again on
            // every pass.
            var count = this.NthDaysOfWeekInMonth.Count;
            foreach (var day in NthDaysOfWeekInMonth)
            {
                ii++;

                if (firstRoundDay)
                {
                    firstRoundDay = false;
                }
                else if (ii == (count - 1)) //je to poslední 
                {
                    summary.Append(" " + Localization.And + " ");
                }
                else
                {
                    summary.Append(", ");
                }

                if (day == 5)
                {
                    summary.Append(Localization.Latest + " ");
                }
                else if (day == 1)
                {
                    summary.Append(day.ToString() + Localization.First);
                }
                else if (day == 2)
                {
                    summary.Append(day.ToString() + Localization.Second);
                }
                else if (day == 3)
                {
                    summary.Append(day.ToString() + Localization.Third);
                }
                else if (day == 4)
                {
                    summary.Append(day.ToString() + Localization.Fourth);
                }
            }


            summary.Append(" ");
        }

        /// <summary>
        /// This method appends weekday names from DaysOfWeek in ascending order. The first valid
        /// day writes its opening word, capitalised when everyStartWithUpperChar is true. The last
        /// day is preceded by that day's own lastSeparator, and the days in between get ", ". For
        /// example, stored "3;1;5" gives EveryBig3 Monday, ", " Wednesday, " And " Friday.
        /// </summary>
        private void BuildDays(ref StringBuilder summary, bool everyStartWithUpperChar)
        {
            bool firstRoundDay = true;
            var ii = -1;
            // count includes out-of-range values, so the last-separator test uses the full list
            // length, not only the days actually written.
            var count = this.DaysOfWeek.Count;
            foreach (var day in DaysOfWeek.OrderBy(x => x))
            {
                ii++;
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;

                DayOfWeek dayOfWeek;
                string everyBig;
                string every;
                string lastSeparator;
                // Each day supplies its own wording. Monday, Tuesday and Friday use the Every3
                // forms, Wednesday, Saturday and Sunday the Every4 forms, and Thursday the Every5
                // forms. The final joiner is " Every3 " for Monday and Tuesday, " a " for
                // Wednesday and " And " for the rest.
                switch (day)
                {
                    case 1:
                        dayOfWeek = DayOfWeek.Monday;
                        everyBig = Localization.EveryBig3;
                        every = Localization.Every3;
                        lastSeparator = " " + Localization.Every3 + " ";
                        break;
                    case 2:
                        dayOfWeek = DayOfWeek.Tuesday;
                        everyBig = Localization.EveryBig3;
                        every = Localization.Every3;
                        lastSeparator = " " + Localization.Every3 + " ";
                        break;
                    case 3:
                        dayOfWeek = DayOfWeek.Wednesday;
                        everyBig = Localization.EveryBig4;
                        every = Localization.Every4;
                        lastSeparator = " a ";
                        break;
                    case 4:
                        dayOfWeek = DayOfWeek.Thursday;
                        everyBig = Localization.EveryBig5;
                        every = Localization.Every5;
                        lastSeparator = " " + Localization.And + " ";
                        break;
                    case 5:
                        dayOfWeek = DayOfWeek.Friday;
                        everyBig = Localization.EveryBig3;
                        every = Localization.Every3;
                        lastSeparator = " " + Localization.And + " ";
                        break;
                    case 6:
                        dayOfWeek = DayOfWeek.Saturday;
                        everyBig = Localization.EveryBig4;
                        every = Localization.Every4;
                        lastSeparator = " " + Localization.And + " ";
                        break;
                    case 7:
                        dayOfWeek = DayOfWeek.Sunday;
                        everyBig = Localization.EveryBig4;
                        every = Localization.Every4;
                        lastSeparator = " " + Localization.And + " ";
                        break;
                    default:
                        // An unknown value is skipped after ii has already advanced. If it comes
                        // first, the next valid day still gets the opening word.
                        continue;
                }

                if (firstRoundDay)
                {
                    summary.Append((everyStartWithUpperChar ? everyBig : every) + " ");
                    firstRoundDay = false;
                }
                else if (ii == (count - 1)) //je to poslední 
                {
                    summary.Append(lastSeparator);
                }
                else
                {
                    summary.Append(", ");
                }
                summary.Append(culture.DateTimeFormat.GetDayName(dayOfWeek));
            }
        }
    }




    /// <summary>
    /// Links a ticket and a scheduler with a UTC timestamp and a ticket reference of up to 20
    /// characters. Both links are nullable, so a row can exist without either.
    /// </summary>
    public class TicketSchedulerLog : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public DateTime DateAddUtc { get; set; }

        [MaxLength(20)]
        public string TicketRef { get; set; }

        [ForeignKey("Ticket")]
        public int? TicketId { get; set; }
        public virtual Ticket Ticket { get; set; }

        [ForeignKey("Scheduler")]
        public int? TicketSchedulerId { get; set; }
        public virtual TicketScheduler Scheduler { get; set; }
    }
}
