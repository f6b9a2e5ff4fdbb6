using TORTEZA.SysMessagingItems;
using TORTEZA.SysMessagingItems.SysReader2Helper;

namespace TORTEZA.Reader
{
    /// <summary>
    /// A mailbox reader as a host holds it: the folders it found, then each folder's items.
    /// </summary>
    public interface IReader
    {
        Folder[] GetFolders();
        GenericMessageItem[] GetFolderItems(Folder p_objFolder);
    }
}

namespace TORTEZA.Reader.Reader2
{
    public interface IReader2 : IReader
    {
    }

    /// <summary>
    /// Builds readers from source and destination paths, or from a saved session file.
    /// </summary>
    public abstract class IReaderFactory2
    {
        public abstract IReader CreateInstance(string p_strSourcePath, string p_strDestFolderPath, string p_strFileType, string p_strkey);
        public abstract IReader CreateInstance(string p_strSourcePath, string p_strDestFolderPath, string p_strkey);
        public abstract IReader CreateInstance(DeSerialiseParams p_objDeSerialiseParams, string p_strkey);
        public abstract IReader2 CreateInstance(CreateParam p_objCreateInstanceParams, string p_strkey);
    }
}
