using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.Writer
{
    /// <summary>
    /// One item handed to a writer.
    /// </summary>
    public class CreateParams
    {
        public TORTEZA.SysMessagingItems.GenericMessageItem objGenericMsgItem;
    }

    /// <summary>
    /// Where and how a writer writes. SizeLimit is in bytes, 0 for none.
    /// </summary>
    public class CreateWriterParams
    {
        public string p_strPath;
        public Mode objMode;
        public long SizeLimit;
        public bool IsHtml;
    }
}
