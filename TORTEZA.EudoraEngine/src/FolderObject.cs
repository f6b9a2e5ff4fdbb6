/*
 * Holds a Folder together with a folder path and file name as public, writable fields, which the
 * constructor fills directly from its arguments.
 */
using System;

using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using TORTEZA.MessagingHelper;


namespace TORTEZA.EudoraEngine
{
    public class FolderObject
    {
        public Folder m_oFolder;
        public String m_sFolderPath;
        public String m_sFileName;

        public FolderObject(Folder p_oFolder, String p_sFolderPath, String p_sFileName)
        {
            m_oFolder = p_oFolder;
            m_sFolderPath = p_sFolderPath;
            m_sFileName = p_sFileName;
        }
    }
}
