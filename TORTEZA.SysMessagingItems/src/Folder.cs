namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A mailbox folder as readers hand it to writers: its path from the top, led by a backslash.
    /// </summary>
    public class Folder
    {
        public string m_folderPath;
        public FolderID m_objFolderID;
    }

    public class MailboxID
    {
        public string m_strReaderID;
    }

    public class FolderID
    {
        public MailboxID m_objMailboxId;
    }

    public class MailID
    {
        public FolderID m_objFolderID;
    }

    public class ContactID
    {
    }

    public class ContactEntry
    {
    }
}
