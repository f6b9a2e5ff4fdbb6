/*
 * Copies every folder of a mailbox tree into a new .nsf database from the command line. The reader
 * takes the source folder and a work folder, where its session file is saved. The writer is then
 * fed each folder in turn, the folder first and its items after. Its success and failure events
 * print one line per item.
 */
using System;
using System.IO;
using TORTEZA.EudoraEngine;
using TORTEZA.NSFWriter;
using TORTEZA.Reader.Reader2;
using TORTEZA.SysMessagingItems;
using TORTEZA.SysMessagingItems.SysReader2Helper;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace EudoraToNsf
{
    /// <summary>
    /// Reads a Eudora mail folder and writes its mail into a Notes database, as a host does:
    /// EudoraToNsf.exe &lt;eudora folder&gt; &lt;work folder&gt; &lt;nsf file&gt;
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // Exactly three arguments are needed; anything else prints the usage and exits with
            // code 1.
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Usage: EudoraToNsf.exe <eudora folder> <work folder> <nsf file>");
                return 1;
            }
            IReader2 reader = new EudoraFactoryClass().CreateInstance(new CreateParam { m_strSourcePath = args[0], m_strDestinationPath = args[1] }, "");
            NSFWriter writer = new NSFWriterFactoryClass().CreateInstance(new CreateWriterParams { p_strPath = Path.GetFullPath(args[2]), objMode = Mode.Create });
            writer.OnExportSuccess += item => Console.WriteLine("Written: " + item.Subject + " in " + item.FolderPath);
            writer.OnExportFailure += item => Console.WriteLine("Failed: " + item.Subject + " in " + item.FolderPath);
            // Items are still written when some fail; failures show only through the event, and
            // the exit code stays 0.
            foreach (Folder folder in reader.GetFolders())
            {
                writer.AddFolder(folder);
                writer.AddFolderItems(folder, reader.GetFolderItems(folder));
            }
            Console.WriteLine("Session file: " + Path.Combine(args[1], EudoraMailAnalyser.SessionFileName));
            writer.Release();
            return 0;
        }
    }
}
