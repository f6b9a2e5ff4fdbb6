namespace TORTEZA.SysMessagingItems.SysReader2Helper
{
    /// <summary>
    /// What a reader is rebuilt from: the saved session file, with the paths and type it was made for.
    /// </summary>
    public struct DeSerialiseParams
    {
        public string m_strDeserialiseFilePath;
        public string m_strSourcePath;
        public string m_strDestinationPath;
        public string m_strType;
    }

    /// <summary>
    /// What a reader is created from: a session file, or source and destination paths.
    /// </summary>
    public class CreateParam
    {
        public string m_strDeSerialiseFilePath;
        public string m_strSourcePath;
        public string m_strDestinationPath;
        public string m_strFileType;
    }
}
