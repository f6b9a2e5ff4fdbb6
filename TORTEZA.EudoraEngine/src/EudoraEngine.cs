/*
 * Plain data holders that pair a message or contact with the folder it belongs to, plus a
 * serializable folder record. Nothing here validates or computes anything; each constructor only
 * copies its arguments into public fields.
 */
using System;
using System.IO;
using TORTEZA.Reader;
using TORTEZA.Reader.Reader2;
using log4net;
using TORTEZA.MailExaminerCommon;
using TORTEZA.MessagingHelper;
using TORTEZA.SysMessagingItems;
using TORTEZA.SysMessagingItems.SysReader2Helper;

namespace TORTEZA.EudoraEngine
{
    public class MessageOffset
    {
        public MailID mailId = null;
        /// <summary>
        /// Signed 32-bit, so this offset and the size below cannot exceed Int32.MaxValue.
        /// </summary>
        public Int32 MBXOffset = 0;
        public Int32 MSGSize = 0;
        public string FolderPath = null;
        public string FolderName = null;

        public MessageOffset(MailID p_mailId, Int32 p_MBXOffset, Int32 p_MSGSize, string p_FolderPath, string p_FolderName)
        {
            this.mailId = p_mailId;
            this.MBXOffset = p_MBXOffset;
            this.MSGSize = p_MSGSize;
            this.FolderPath = p_FolderPath;
            this.FolderName = p_FolderName;
        }
    }
    
    public class ContactOffset
    {
        public ContactID ContactId = null;
        public ContactEntry ContactEntry = null;
        public string FolderPath = null;
        public string FolderName = null;

        /// <summary>
        /// The contact id is the last parameter, although it is the first field.
        /// </summary>
        public ContactOffset(ContactEntry p_ContactEntry, string p_FolderPath, string p_FolderName, ContactID p_ContactId)
        {
            this.ContactEntry = p_ContactEntry;
            this.FolderPath = p_FolderPath;
            this.FolderName = p_FolderName;
            this.ContactId = p_ContactId;
        }
    }

    /// <summary>
    /// Marked Serializable so instances can pass through .NET serialization. Its four internal
    /// string fields have no defaults and stay null until assigned.
    /// </summary>
    [Serializable]
    internal class FolderInfo
    {
        internal string Name;
        internal string Id;
        internal string Path;
        internal string ParentId;
    }
}
