using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using log4net;
using MimeKit;
using TORTEZA.MailExaminerCommon;
using TORTEZA.MessagingHelper;
using TORTEZA.Reader.Reader2;
using TORTEZA.SysMessagingItems;
using TORTEZA.SysMessagingItems.SysReader2Helper;

namespace TORTEZA.EudoraEngine
{
    /// <summary>
    /// Reads a Eudora mail folder: each *.mbx file in it is a mailbox, each *.fol subfolder a
    /// folder that holds more of both. The folder tree is saved in the destination as
    /// EudoraSession.ser, from which the reader can be rebuilt without the source being read again.
    /// </summary>
    public class EudoraMailAnalyser : IReader2
    {
        public const string SessionFileName = "EudoraSession.ser";
        private static readonly ILog m_objLog = LogManager.GetLogger(typeof(EudoraMailAnalyser));

        private readonly string m_strDestinationPath;
        private readonly string m_strReaderID = Guid.NewGuid().ToString();
        private readonly List<FolderInfo> m_objFolderInfos = new List<FolderInfo>();
        private readonly List<FolderObject> m_objFolderObjects = new List<FolderObject>();

        public EudoraMailAnalyser(string p_strSourcePath, string p_strDestFolderPath, string p_strkey)
        {
            m_strDestinationPath = p_strDestFolderPath;
            addFolders(p_strSourcePath, null);
            Directory.CreateDirectory(p_strDestFolderPath);
            using (FileStream v_objStream = File.Create(Path.Combine(p_strDestFolderPath, SessionFileName)))
            {
                new BinaryFormatter().Serialize(v_objStream, m_objFolderInfos);
            }
        }

        /// <summary>
        /// Rebuilds the tree from the session file; without a destination, the session file's
        /// folder is used.
        /// </summary>
        public EudoraMailAnalyser(DeSerialiseParams p_objDeSerialiseParams, string p_strkey)
        {
            using (FileStream v_objStream = File.OpenRead(p_objDeSerialiseParams.m_strDeserialiseFilePath))
            {
                m_objFolderInfos = (List<FolderInfo>)new BinaryFormatter().Deserialize(v_objStream);
            }
            m_strDestinationPath = String.IsNullOrEmpty(p_objDeSerialiseParams.m_strDestinationPath)
                ? Path.GetDirectoryName(Path.GetFullPath(p_objDeSerialiseParams.m_strDeserialiseFilePath))
                : p_objDeSerialiseParams.m_strDestinationPath;
        }

        private void addFolders(string p_strPath, string p_strParentId)
        {
            IEnumerable<string> v_objEntries = Directory.GetFiles(p_strPath, "*.mbx").Concat(Directory.GetDirectories(p_strPath, "*.fol"));
            foreach (string v_strEntry in v_objEntries.OrderBy(e => e, StringComparer.OrdinalIgnoreCase))
            {
                FolderInfo v_objInfo = new FolderInfo { Name = Path.GetFileNameWithoutExtension(v_strEntry), Id = (m_objFolderInfos.Count + 1).ToString(), Path = v_strEntry, ParentId = p_strParentId };
                m_objFolderInfos.Add(v_objInfo);
                if (Directory.Exists(v_strEntry))
                    addFolders(v_strEntry, v_objInfo.Id);
            }
        }

        /// <summary>
        /// One folder for each mailbox and .fol folder; its path is the names from the top, each
        /// led by a backslash.
        /// </summary>
        public Folder[] GetFolders()
        {
            m_objFolderObjects.Clear();
            foreach (FolderInfo v_objInfo in m_objFolderInfos)
            {
                Folder v_objFolder = new Folder
                {
                    m_folderPath = getFolderPath(v_objInfo),
                    m_objFolderID = new FolderID { m_objMailboxId = new MailboxID { m_strReaderID = m_strReaderID } }
                };
                m_objFolderObjects.Add(new FolderObject(v_objFolder, Path.GetDirectoryName(v_objInfo.Path), Path.GetFileName(v_objInfo.Path)));
            }
            return m_objFolderObjects.Select(o => o.m_oFolder).ToArray();
        }

        private string getFolderPath(FolderInfo p_objInfo)
        {
            FolderInfo v_objParent = m_objFolderInfos.Find(f => f.Id == p_objInfo.ParentId);
            return (v_objParent == null ? "" : getFolderPath(v_objParent)) + "\\" + p_objInfo.Name;
        }

        /// <summary>
        /// Writes each message of a mailbox to an .eml file in the destination and maps it to a
        /// Mail. A .fol folder has no items.
        /// </summary>
        public GenericMessageItem[] GetFolderItems(Folder p_objFolder)
        {
            List<GenericMessageItem> v_objItems = new List<GenericMessageItem>();
            FolderObject v_objFolderObject = m_objFolderObjects.Find(o => o.m_oFolder.m_folderPath == p_objFolder.m_folderPath);
            string v_strMailboxPath = Path.Combine(v_objFolderObject.m_sFolderPath, v_objFolderObject.m_sFileName);
            if (!File.Exists(v_strMailboxPath))
                return v_objItems.ToArray();
            try
            {
                using (FileStream v_objStream = File.OpenRead(v_strMailboxPath))
                {
                    foreach (MessageOffset v_objOffset in getMessageOffsets(v_objStream, p_objFolder, Path.GetFileNameWithoutExtension(v_strMailboxPath)))
                    {
                        MailManipulator v_objMailManipulator = new MailManipulator();
                        v_objMailManipulator.m_objMail.m_objMail_ID = v_objOffset.mailId;
                        if (v_objMailManipulator.MailHeaderPropertiesMapping(writeEML(v_objStream, v_objOffset), v_objOffset.FolderPath, null, new AttachFilterOptions()))
                            v_objItems.Add(v_objMailManipulator.m_objMail);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLog.Error("GetFolderItems: " + v_strMailboxPath, ex);
            }
            return v_objItems.ToArray();
        }

        /// <summary>
        /// Each message starts at its "From " marker line and runs to the next one, or to the end.
        /// </summary>
        private static List<MessageOffset> getMessageOffsets(Stream p_objStream, Folder p_objFolder, string p_strFolderName)
        {
            List<long> v_objMarkers = new List<long>();
            MimeParser v_objParser = new MimeParser(p_objStream, MimeFormat.Mbox);
            while (!v_objParser.IsEndOfStream)
            {
                v_objParser.ParseMessage();
                v_objMarkers.Add(v_objParser.MboxMarkerOffset);
            }
            v_objMarkers.Add(p_objStream.Length);
            List<MessageOffset> v_objOffsets = new List<MessageOffset>();
            for (int i = 0; i + 1 < v_objMarkers.Count; i++)
            {
                MailID v_objMailID = new MailID { m_objFolderID = p_objFolder.m_objFolderID };
                v_objOffsets.Add(new MessageOffset(v_objMailID, (Int32)v_objMarkers[i], (Int32)(v_objMarkers[i + 1] - v_objMarkers[i]), p_objFolder.m_folderPath, p_strFolderName));
            }
            return v_objOffsets;
        }

        /// <summary>
        /// Copies one message, without its marker line, to a new .eml file and returns its path.
        /// </summary>
        private string writeEML(Stream p_objStream, MessageOffset p_objOffset)
        {
            byte[] v_objBytes = new byte[p_objOffset.MSGSize];
            p_objStream.Seek(p_objOffset.MBXOffset, SeekOrigin.Begin);
            p_objStream.Read(v_objBytes, 0, v_objBytes.Length);
            int v_iStart = Array.IndexOf(v_objBytes, (byte)'\n') + 1;
            string v_strEMLPath = Path.Combine(m_strDestinationPath, Guid.NewGuid() + ".eml");
            using (FileStream v_objEML = File.Create(v_strEMLPath))
            {
                v_objEML.Write(v_objBytes, v_iStart, v_objBytes.Length - v_iStart);
            }
            return v_strEMLPath;
        }
    }
}
