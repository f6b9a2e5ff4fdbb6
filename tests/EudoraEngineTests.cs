/*
 * Checks the reader built from a mailbox folder tree and the header mapping of a single EML file.
 * For the reader it covers the folders and mails it lists and rebuilding it from its saved session
 * file. Each test writes its files under its own temporary folder with the helpers below. The
 * shared assertion runs against both a freshly read reader and a rebuilt one.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using TORTEZA.EudoraEngine;
using TORTEZA.MailExaminerCommon;
using TORTEZA.MessagingHelper;
using TORTEZA.Reader.Reader2;
using TORTEZA.SysMessagingItems;
using TORTEZA.SysMessagingItems.SysReader2Helper;
using Xunit;

namespace Tests
{
    public class EudoraEngineTests
    {
        /// <summary>
        /// The name gets a new GUID for each test class instance, and xUnit makes one instance per
        /// test, so tests do not share files.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "eudora-" + Guid.NewGuid());

        /// <summary>
        /// The mbox separator line that begins each message in a mailbox file.
        /// </summary>
        private const string Marker = "From ???@??? Mon Dec 14 08:00:00 2026\n";

        /// <summary>
        /// Builds a minimal message with a fixed sender, two recipients and a date, with any extra
        /// headers placed right after Subject. A body that starts with "--" is sent as multipart
        /// with boundary b; any other body is plain text.
        /// </summary>
        private static string message(string subject, string extraHeaders = "", string body = "Hello.")
        {
            return "From: Ann <ann@example.com>\nTo: bob@example.com, carl@example.com\nSubject: " + subject + "\n" + extraHeaders +
                "Date: Mon, 14 Dec 2026 08:00:00 +0000\nMIME-Version: 1.0\n" +
                (body.StartsWith("--") ? "Content-Type: multipart/mixed; boundary=\"b\"\n\n" : "Content-Type: text/plain\n\n") + body + "\n\n";
        }

        /// <summary>
        /// In.mbx with two messages, and Personal.fol/Work.mbx with one that has an attachment.
        /// </summary>
        private string eudoraFolder()
        {
            // A .fol directory holds mailboxes and a .mbx file is a mailbox. The expected paths
            // below drop both extensions, so Personal.fol/Work.mbx becomes \Personal\Work.
            string source = Path.Combine(m_dir, "Eudora");
            Directory.CreateDirectory(Path.Combine(source, "Personal.fol"));
            File.WriteAllText(Path.Combine(source, "In.mbx"), Marker + message("Lunch") + Marker + message("Budget"));
            // A multipart body whose second part is a base64 attachment named plan.txt that holds
            // the bytes of "step one".
            string attached = "--b\nContent-Type: text/plain\n\nSee attached.\n--b\nContent-Type: text/plain; name=\"plan.txt\"\n" +
                "Content-Disposition: attachment; filename=\"plan.txt\"\nContent-Transfer-Encoding: base64\n\n" + Convert.ToBase64String(Encoding.ASCII.GetBytes("step one")) + "\n--b--";
            File.WriteAllText(Path.Combine(source, "Personal.fol", "Work.mbx"), Marker + message("Plan", body: attached));
            return source;
        }

        private static void assertFoldersAndMails(IReader2 reader)
        {
            Folder[] folders = reader.GetFolders();
            // Folders are expected in this order, parent before child, and the .fol folder itself
            // holds no mail.
            Assert.Equal(new[] { "\\In", "\\Personal", "\\Personal\\Work" }, folders.Select(f => f.m_folderPath));
            Mail[] inbox = reader.GetFolderItems(folders[0]).Cast<Mail>().ToArray();
            Assert.Equal(new[] { "Lunch", "Budget" }, inbox.Select(m => m.Subject));
            // The two To addresses are expected joined by ';', and each mail carries its folder's
            // path.
            Assert.All(inbox, m => Assert.Equal(("ann@example.com", "bob@example.com;carl@example.com", "\\In"), (m.SenderEmailAddress, m.To, m.m_strFolderPath)));
            // Same checks reference identity: a mail holds the very FolderID object of its folder.
            Assert.Same(folders[0].m_objFolderID, inbox[0].m_objMail_ID.m_objFolderID);
            Assert.Empty(reader.GetFolderItems(folders[1]));
            Attachment attachment = (Attachment)Assert.Single(((Mail)Assert.Single(reader.GetFolderItems(folders[2]))).Attachments);
            // The attachment is expected decoded from base64 back to its original bytes.
            Assert.Equal(("plan.txt", "step one"), (attachment.FileName, Encoding.ASCII.GetString(attachment.AsArray)));
        }

        [Fact]
        public void ReadsFoldersAndMailsFromAEudoraFolder()
        {
            IReader2 reader = new EudoraFactoryClass().CreateInstance(new CreateParam { m_strSourcePath = eudoraFolder(), m_strDestinationPath = Path.Combine(m_dir, "work") }, "key");

            assertFoldersAndMails(reader);
        }

        [Fact]
        public void RebuildsTheReaderFromTheSessionFileAlone()
        {
            string source = eudoraFolder();
            new EudoraFactoryClass().CreateInstance(new CreateParam { m_strSourcePath = source, m_strDestinationPath = Path.Combine(m_dir, "work") }, "key");
            // A mailbox added after the session was saved is not seen: the source is not read again.
            File.WriteAllText(Path.Combine(source, "Later.mbx"), Marker + message("Later"));

            assertFoldersAndMails(new EudoraFactoryClass().CreateInstance(new CreateParam { m_strDeSerialiseFilePath = Path.Combine(m_dir, "work", EudoraMailAnalyser.SessionFileName) }, "key"));
        }

        [Fact]
        public void FactoryAndMailManipulatorRules()
        {
            // With only a source path, and that folder not yet created, the factory is expected to
            // return null rather than throw.
            Assert.Null(new EudoraFactoryClass().CreateInstance(new CreateParam { m_strSourcePath = m_dir }, "key"));

            Directory.CreateDirectory(m_dir);
            string eml = Path.Combine(m_dir, "mail.eml");
            File.WriteAllText(eml, message("Urgent", "Cc: cc1@example.com, cc2@example.com\nBcc: bcc1@example.com, bcc2@example.com\nImportance: high\n"));
            MailManipulator manipulator = new MailManipulator();
            Assert.True(manipulator.MailHeaderPropertiesMapping(eml, "\\In", null, new AttachFilterOptions()));
            // Cc and Bcc lists are joined with ';' as To is, and "Importance: high" maps to 2.
            Assert.Equal(("cc1@example.com;cc2@example.com", "bcc1@example.com;bcc2@example.com", 2), (manipulator.m_objMail.CC, manipulator.m_objMail.BCC, manipulator.m_objMail.Importance));

            // A file that does not exist makes the mapping return false.
            Assert.False(new MailManipulator().MailHeaderPropertiesMapping(Path.Combine(m_dir, "missing.eml"), "\\In", null, new AttachFilterOptions()));
        }
    }
}
