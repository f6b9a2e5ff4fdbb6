/*
 * Creates EudoraMailAnalyser readers for the reader framework, either from a source and
 * destination path or from parameters that restore a saved analysis. Each overload passes its
 * arguments, plus the key, to an analyser constructor. The CreateParam overload picks which
 * constructor to use and can return null.
 */
using System;
using System.IO;
using System.Resources;
using TORTEZA.Reader;
using TORTEZA.SysMessagingItems.SysReader2Helper;
using log4net;

using TORTEZA.MailExaminerCommon;
using TORTEZA.Reader.Reader2;


namespace TORTEZA.EudoraEngine
{
    public class EudoraFactoryClass : IReaderFactory2
    {
        /// <summary>
        ///   Function to create a new instance of Eudora analyzer object using Reader interface
        /// </summary>
        /// <param name="p_strSourcePath">Path of the Eudora mail source to be analyzed.</param>
        /// <param name="p_strDestFolderPath">A valid folder path to which the output has to be written.</param>
        /// <param name="p_strFileType">The type of source to be analyzed.</param>
        public override IReader CreateInstance(string p_strSourcePath, String p_strDestFolderPath, String p_strFileType, string p_strkey)
        {
            return new EudoraMailAnalyser(p_strSourcePath, p_strDestFolderPath,p_strkey);
        }

        public override IReader CreateInstance(string p_strSourcePath, String p_strDestFolderPath, string p_strkey)
        {
            return new EudoraMailAnalyser(p_strSourcePath, p_strDestFolderPath,p_strkey);
        }

        /// <summary>
        /// Builds the analyser from deserialisation parameters rather than from raw paths.
        /// </summary>
        public override IReader CreateInstance(DeSerialiseParams p_objDeSerialiseParams, string p_strkey)
        {
            return new EudoraMailAnalyser(p_objDeSerialiseParams, p_strkey);
        }

        public override IReader2 CreateInstance(CreateParam p_objCreateInstanceParams,string p_strkey)
        {
            // A null or empty deserialise path means a fresh analysis. Otherwise the parameters
            // are copied into a DeSerialiseParams so a saved analysis can be restored.
            if (String.IsNullOrEmpty(p_objCreateInstanceParams.m_strDeSerialiseFilePath))
            {
                if (!String.IsNullOrEmpty(p_objCreateInstanceParams.m_strDestinationPath) && !String.IsNullOrEmpty(p_objCreateInstanceParams.m_strSourcePath))
                    return new EudoraMailAnalyser(p_objCreateInstanceParams.m_strSourcePath, p_objCreateInstanceParams.m_strDestinationPath,p_strkey);
                // Reached when the source or destination path is null or empty; for example, a
                // source path with an empty destination gives null instead of an analyser.
                return null;
            }
            else
            {
                // This is declared without new and then read, so DeSerialiseParams is a struct,
                // and these four assignments must set every field for the code to compile.
                DeSerialiseParams objDeSerialiseParams;
                objDeSerialiseParams.m_strDeserialiseFilePath = p_objCreateInstanceParams.m_strDeSerialiseFilePath;
                objDeSerialiseParams.m_strSourcePath = p_objCreateInstanceParams.m_strSourcePath;
                objDeSerialiseParams.m_strDestinationPath = p_objCreateInstanceParams.m_strDestinationPath;
                // The CreateParam file type is carried over as the struct's type field.
                objDeSerialiseParams.m_strType = p_objCreateInstanceParams.m_strFileType;
                return new EudoraMailAnalyser(objDeSerialiseParams, p_strkey);
            }
        }
    }
}
