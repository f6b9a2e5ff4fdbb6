namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>
    /// Create always starts a new file; Append opens the file when it exists.
    /// </summary>
    public enum Mode
    {
        Create,
        Append
    }

    public enum ItemType
    {
        Mail,
        Calendar,
        Task,
        Contact,
        ContactGroup,
        Journal
    }

    /// <summary>
    /// What a writer reports of one item it wrote or failed to write.
    /// </summary>
    public class ItemInfo
    {
        public string FolderPath;
        public string ReaderID;
        public string Subject;
        public ItemType Type;
        public string EmlPath;
        public string ErrorMsg;
    }

    /// <summary>
    /// A folder name that a writer had to change, and what it became.
    /// </summary>
    public class ExportFileInfo
    {
        public string OriginalFileName;
        public string ChangedFileName;
    }

    public delegate void ExportSuccess(ItemInfo p_objItemInfo);
    public delegate void ExportFailure(ItemInfo p_objItemInfo);
    public delegate void ExportFileNameChanged(ExportFileInfo p_objExportFileInfo);
}
