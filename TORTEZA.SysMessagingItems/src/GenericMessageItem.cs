/*
 * Defines the item model that readers fill and writers consume: a base GenericMessageItem with the
 * fields every kind shares, and one subclass for each kind. IPMClassType names the kind, but
 * nothing in these types ties a subclass to its value, so the code that creates an item must set
 * m_objIPMClassType itself (MailManipulator sets IPM_Note on its Mail). All members are public and
 * mutable, with no checks. Dates stay DateTime.MinValue and strings stay null until set.
 */
using System;
using System.Collections;

namespace TORTEZA.SysMessagingItems
{
    public enum IPMClassType
    {
        IPM_Note,
        IPM_Appointment,
        IPM_Task,
        IPM_Contact,
        IPM_DistList,
        IPM_Journal
    }

    /// <summary>
    /// One item of a mailbox; m_objIPMClassType tells which kind it is. Importance is 0 low,
    /// 1 normal or 2 high, and a new item starts at normal.
    /// </summary>
    public class GenericMessageItem
    {
        public IPMClassType m_objIPMClassType;
        /// <summary>
        /// Created with each item so that keys can be added without a null check; a missing key
        /// reads as null, and every value comes out as object, so callers must cast.
        /// </summary>
        public Hashtable m_objCustomPropertiesHash = new Hashtable();
        public string Subject { get; set; }
        public string Body { get; set; }
        public string SenderEmailAddress { get; set; }
        public string Categories { get; set; }
        public int Importance { get; set; } = 1;
        public DateTime CreationTime { get; set; }
        /// <summary>
        /// Holds Attachment objects.
        /// </summary>
        public ArrayList Attachments { get; set; } = new ArrayList();
    }

    public class Attachment
    {
        /// <summary>
        /// FileName is whatever the source part names and can be null; AsArray holds the whole
        /// decoded content in memory.
        /// </summary>
        public string FileName { get; set; }
        public byte[] AsArray { get; set; }
    }

    public class Mail : GenericMessageItem
    {
        public MailID m_objMail_ID;
        public string m_strFolderPath;
        public string m_strEMLFilePath;
        /// <summary>
        /// Addresses joined with ';'.
        /// </summary>
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public int Sensitivity { get; set; }
        public bool UnRead { get; set; }
        /// <summary>
        /// MailManipulator sets SentOn, ReceivedDateTime and the base CreationTime all from the
        /// message's Date in local time, so after mapping the three are equal.
        /// </summary>
        public DateTime SentOn { get; set; }
        public DateTime ReceivedDateTime { get; set; }
    }

    public class AppointmentItem : GenericMessageItem
    {
        /// <summary>
        /// CC and BCC are declared here afresh, not inherited, and are unrelated to Mail's
        /// properties of the same names; code holding a GenericMessageItem must cast to the
        /// concrete type to reach either.
        /// </summary>
        public string CC { get; set; }
        public string BCC { get; set; }
        public string Resources { get; set; }
        public string RequiredAttendees { get; set; }
        public string OptionalAttendees { get; set; }
        public string Location { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool ReminderSet { get; set; }
        public int ReminderMinutesBeforeStart { get; set; }
        public Recurrence RecurrenceObject { get; set; }
        public string ICSPath { get; set; }
    }

    public class TaskItem : GenericMessageItem
    {
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
    }

    public class ContactItem : GenericMessageItem
    {
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string NickName { get; set; }
        public string Department { get; set; }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string BusinessAddressStreet { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeAddressCountry { get; set; }
        public string OtherAddressStreet { get; set; }
        public string OtherAddressCity { get; set; }
        public string OtherAddressState { get; set; }
        public string OtherAddressPostalCode { get; set; }
        public string OtherAddressCountry { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string Email3Address { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string Spouse { get; set; }
        public string ManagerName { get; set; }
        public string AssistantName { get; set; }
        /// <summary>
        /// Both are non-nullable, so a contact without them reads DateTime.MinValue; compare
        /// against that value to tell an unset date.
        /// </summary>
        public DateTime Birthday { get; set; }
        public DateTime Anniversary { get; set; }
    }

    /// <summary>
    /// A contact group; its display name is kept in m_objCustomPropertiesHash["DisplayName"].
    /// </summary>
    public class DistListItem : GenericMessageItem
    {
        /// <summary>
        /// DLName is a property of its own, apart from the display name in the hashtable; setting
        /// one leaves the other as it was.
        /// </summary>
        public string DLName { get; set; }
    }

    public class JournalItem : GenericMessageItem
    {
        public DateTime Start { get; set; }
    }
}
