/*
 * Gathers the fixed strings the Notes writer needs into one static class for each kind of
 * document, plus one for database-wide settings. Every member is a compile-time const, so its
 * value is copied into each assembly that reads it, and a changed value takes effect there only
 * once that assembly is rebuilt. The classes hold no state and run no code. Each string counts
 * only as exact text, casing included, so it must be used as spelled.
 */
namespace TORTEZA.Constants
{
    /// <summary>
    /// The notes.ini variables that name the templates, and the titles and size of the databases the writer creates.
    /// </summary>
    public static class CommonMessageLiterals
    {
        public const string MailTemplate = "MailTemplate";
        /// <summary>
        /// Maximum size, in gigabytes, passed to CreateCopy.
        /// </summary>
        public const int Size = 4;
        /// <summary>
        /// NSFTittle, NSFNamesTittle and NSFJournalTittle are titles for the created databases,
        /// whereas MailTemplate and JournalTemplate are variable names to look up; all are plain
        /// strings, so the compiler cannot stop one kind being passed where the other is meant.
        /// </summary>
        public const string NSFTittle = "Mail";
        public const string NSFNamesTittle = "Contacts";
        public const string JournalTemplate = "JournalTemplate";
        public const string NSFJournalTittle = "Journal";
    }

    /// <summary>
    /// Notes item names shared by every kind of document.
    /// </summary>
    public static class CommonItemLiterals
    {
        /// <summary>
        /// Casing varies between members, as STARTDATE and STARTDATETIME against StartTime and
        /// EndDateTime show, and each constant name copies its value's casing; refer to the
        /// constant rather than retyping the text.
        /// </summary>
        public const string Form = "Form";
        public const string Attachment = "Attachment";
        public const string Type = "Type";
        public const string Subject = "Subject";
        public const string Body = "Body";
        /// <summary>
        /// STARTDATE, CalendarDateTime and STARTDATETIME are three distinct item names, as
        /// EndDateTime, EndDate and EndTime below are.
        /// </summary>
        public const string STARTDATE = "STARTDATE";
        public const string From = "From";
        public const string Categories = "Categories";
        public const string CalendarDateTime = "CalendarDateTime";
        public const string STARTDATETIME = "STARTDATETIME";
        public const string EndDateTime = "EndDateTime";
        public const string EndDate = "EndDate";
        public const string StartTime = "StartTime";
        public const string EndTime = "EndTime";
    }

    /// <summary>
    /// Notes item names and values of a mail (Memo) document.
    /// </summary>
    public static class CommonMailLiterals
    {
        /// <summary>
        /// SendTo appears only here, while CopyTo and BlindCopyTo carry the same strings as the
        /// members of those names in CommonCalLiterals, so either class's constant yields the same
        /// item.
        /// </summary>
        public const string SendTo = "SendTo";
        public const string BlindCopyTo = "BlindCopyTo";
        public const string CopyTo = "CopyTo";
        public const string Memo = "Memo";
        public const string DeliveryPriority = "DeliveryPriority";
        /// <summary>
        /// Importance_L and Importance_H are values to store, not item names; the single letters
        /// are used exactly as shown.
        /// </summary>
        public const string Importance_L = "L";
        public const string Importance_H = "H";
        /// <summary>
        /// Equal to CommonTaskLiterals.Importance, so mails and tasks use one item name for it.
        /// </summary>
        public const string Importance = "Importance";
        public const string KeepPrivate = "KeepPrivate";
        public const string OrgConfidential = "OrgConfidential";
        /// <summary>
        /// PostedDate, DocCreatedDate, DisplayDate and DeliveredDate are four separate item names,
        /// and each needs its own value.
        /// </summary>
        public const string PostedDate = "PostedDate";
        public const string DocCreatedDate = "DocCreatedDate";
        public const string DisplayDate = "DisplayDate";
        public const string DeliveredDate = "DeliveredDate";
    }

    /// <summary>
    /// Notes item names and values of an appointment and its repeats.
    /// </summary>
    public static class CommonCalLiterals
    {
        public const string AltChair = "AltChair";
        public const string Chair = "Chair";
        public const string CopyTo = "CopyTo";
        public const string BlindCopyTo = "BlindCopyTo";
        /// <summary>
        /// Each attendee role, FYI, required and optional, has an Alt, an INet and a tmp name side
        /// by side, for example AltRequiredNames, INetRequiredNames and tmpRequiredAttendees; Chair
        /// and AltChair follow the same plain and Alt pattern.
        /// </summary>
        public const string AltFYINames = "AltFYINames";
        public const string FYIAttendees = "FYIAttendees";
        public const string INetFYINames = "INetFYINames";
        public const string tmpFYIAttendees = "tmpFYIAttendees";
        public const string RequiredAttendees = "RequiredAttendees";
        public const string AltRequiredNames = "AltRequiredNames";
        public const string INetRequiredNames = "INetRequiredNames";
        public const string tmpRequiredAttendees = "tmpRequiredAttendees";
        public const string AltOptionalNames = "AltOptionalNames";
        public const string INetOptionalNames = "INetOptionalNames";
        public const string tmpOptionalAttendees = "tmpOptionalAttendees";
        public const string AppointmentType = "AppointmentType";
        public const string Location = "Location";
        public const string Alarm = "Alarm";
        public const string AlarmOffset = "AlarmOffset";
        public const string AlarmUnit = "AlarmUnit";
        public const string RepeatAdjust = "RepeatAdjust";
        public const string Repeats = "Repeats";
        public const string OrgRepeats = "OrgRepeats";
        public const string RepeatFor = "RepeatFor";
        public const string RepeatUnit = "RepeatUnit";
        public const string RepeatInterval = "RepeatInterval";
        public const string RepeatForUnit = "RepeatForUnit";
        public const string RepeatHow = "RepeatHow";
        /// <summary>
        /// RepeatHow_U and RepeatHow_F are values for the RepeatHow item, not item names; the
        /// letters are used as shown.
        /// </summary>
        public const string RepeatHow_U = "U";
        public const string RepeatHow_F = "F";
        public const string RepeatWeekends = "RepeatWeekends";
        /// <summary>
        /// RepeatStartDate is singular and RepeatEndDates plural; each must be used exactly as
        /// spelled.
        /// </summary>
        public const string RepeatStartDate = "RepeatStartDate";
        public const string RepeatEndDates = "RepeatEndDates";
        public const string RepeatUntil = "RepeatUntil";
    }

    /// <summary>
    /// Notes item names of a task.
    /// </summary>
    public static class CommonTaskLiterals
    {
        public const string DueDate = "DueDate";
        public const string Importance = "Importance";
    }

    /// <summary>
    /// Notes item names and values of a contact (Person) and a group.
    /// </summary>
    public static class CommonContactsLiterals
    {
        public const string FirstName = "FirstName";
        public const string MiddleInitial = "MiddleInitial";
        public const string LastName = "LastName";
        public const string AltFullName = "AltFullName";
        public const string Comment = "Comment";
        public const string Department = "Department";
        public const string CompanyName = "CompanyName";
        public const string JobTitle = "JobTitle";
        public const string PhoneNumber_6 = "PhoneNumber_6";
        public const string OfficePhoneNumber = "OfficePhoneNumber";
        public const string OfficeFaxPhoneNumber = "OfficeFaxPhoneNumber";
        public const string OfficeCity = "OfficeCity";
        public const string OfficeZip = "OfficeZip";
        public const string OfficeState = "OfficeState";
        public const string OfficeStreetAddress = "OfficeStreetAddress";
        public const string OfficeCountry = "OfficeCountry";
        /// <summary>
        /// PhoneNumber and PhoneNumber_6 are different items despite the shared stem.
        /// </summary>
        public const string PhoneNumber = "PhoneNumber";
        public const string HomePhoneNumber2 = "HomePhoneNumber2";
        public const string HomeFaxPhoneNumber = "HomeFaxPhoneNumber";
        public const string City = "City";
        public const string Country = "Country";
        public const string Zip = "Zip";
        public const string State = "State";
        public const string StreetAddress = "StreetAddress";
        public const string OtherCity = "OtherCity";
        public const string OtherCountry = "OtherCountry";
        public const string OtherZip = "OtherZip";
        public const string OtherState = "OtherState";
        public const string OtherStreetAddress = "OtherStreetAddress";
        public const string MailAddress = "MailAddress";
        public const string dspEmail1 = "dspEmail1";
        public const string dspEmail2 = "dspEmail2";
        public const string MiscPhone1 = "MiscPhone1";
        public const string MiscPhone2 = "MiscPhone2";
        public const string CellPhoneNumber = "CellPhoneNumber";
        public const string Spouse = "Spouse";
        public const string ManagerName = "ManagerName";
        public const string AssistantName = "AssistantName";
        /// <summary>
        /// Here the constant names differ from their values: BirthdayDate holds Birthday and
        /// AniversryDate holds Anniversary, so search by value when matching an item seen in a
        /// database.
        /// </summary>
        public const string BirthdayDate = "Birthday";
        public const string AniversryDate = "Anniversary";
        public const string Group = "Group";
        public const string ListName = "ListName";
        /// <summary>
        /// Holds the same string as the key under which DistListItem keeps its display name in
        /// m_objCustomPropertiesHash.
        /// </summary>
        public const string DisplayName = "DisplayName";
    }

    /// <summary>
    /// Notes item names and values of a journal entry.
    /// </summary>
    public static class CommonJournalLiterals
    {
        public const string JournalEntry = "JournalEntry";
        /// <summary>
        /// The constant name DairyDate holds the item name DiaryDate; code that matches stored
        /// items must use the value.
        /// </summary>
        public const string DairyDate = "DiaryDate";
        public const string TimeCreated = "TimeCreated";
    }
}
