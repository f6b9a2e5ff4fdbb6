using System;

namespace TORTEZA.SysMessagingItems
{
    public enum RecType
    {
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    public enum RecSubType
    {
        Day,
        WeekDay
    }

    /// <summary>
    /// Where an occurrence that falls on a weekend is moved.
    /// </summary>
    public enum MoveRecurrence
    {
        Normal,
        Previous,
        Following,
        Modified
    }

    /// <summary>
    /// How an appointment repeats; only the part that RecurrencePattern names is read.
    /// </summary>
    public class Recurrence
    {
        public RecType RecurrencePattern { get; set; }
        public RecurrencePart DailyRecurrence { get; set; }
        public WeeklyRecurrencePart WeeklyRecurrence { get; set; }
        public MonthlyRecurrencePart MonthlyRecurrence { get; set; }
        public RecurrencePart YearlyRecurrence { get; set; }
        public MoveRecurrence MoveRecurrence { get; set; }
        public DateTime RecurrenceStartDate { get; set; }
        public DateTime RecurrenceEndDate { get; set; }
    }

    public class RecurrencePart
    {
        public int Occurrence { get; set; }
        public int Interval { get; set; }
        public string RepeatforUnit { get; set; }
        public bool NoEndDate { get; set; }
    }

    public class WeeklyRecurrencePart : RecurrencePart
    {
        /// <summary>
        /// Weekday numbers, "0" for Sunday to "6".
        /// </summary>
        public string[] WeekDays { get; set; }
    }

    public class MonthlyRecurrencePart : RecurrencePart
    {
        public RecSubType RecSubType { get; set; }
        public string DayOfMonth { get; set; }
        public string Week_Day { get; set; }
    }
}
