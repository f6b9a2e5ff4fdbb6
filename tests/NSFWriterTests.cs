/*
 * Checks the writer that turns message items into .nsf databases, reading each database back as
 * text after writing. Mails, appointments and tasks go to the named file, contacts and groups to a
 * _Names file beside it, and journal entries to a _Journal file. The tests also cover how Create
 * and Append treat an existing file and how a size limit spills into numbered files. They also
 * cover how Sent, Drafts and long folder paths are renamed. Each writer is made through
 * createWriter, so its three events feed the lists that the asserts read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TORTEZA.NSFWriter;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;
using Xunit;

namespace Tests
{
    public class NSFWriterTests
    {
        /// <summary>
        /// A fresh temporary folder per test instance, so file names such as Box.nsf do not clash
        /// between tests.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "nsf-" + Guid.NewGuid());
        /// <summary>
        /// Filled by the writer's events, in the order items are reported.
        /// </summary>
        private readonly List<ItemInfo> m_succeeded = new List<ItemInfo>();
        private readonly List<ItemInfo> m_failed = new List<ItemInfo>();
        private readonly List<ExportFileInfo> m_renamed = new List<ExportFileInfo>();

        public NSFWriterTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        private string nsf(string name)
        {
            return Path.Combine(m_dir, name);
        }

        /// <summary>
        /// sizeLimit defaults to 0, the value used by every test except the overflow ones.
        /// </summary>
        private TORTEZA.NSFWriter.NSFWriter createWriter(string name, Mode mode, long sizeLimit = 0)
        {
            TORTEZA.NSFWriter.NSFWriter writer = new NSFWriterFactoryClass().CreateInstance(new CreateWriterParams { p_strPath = nsf(name), objMode = mode, SizeLimit = sizeLimit });
            writer.OnExportSuccess += m_succeeded.Add;
            writer.OnExportFailure += m_failed.Add;
            writer.OnLongPathToExport += m_renamed.Add;
            return writer;
        }

        private static Folder folder(string path)
        {
            // All folders share one reader ID; a mail is tied to its folder through the same
            // FolderID object.
            return new Folder { m_folderPath = path, m_objFolderID = new FolderID { m_objMailboxId = new MailboxID { m_strReaderID = "reader-1" } } };
        }

        private static CreateParams item(GenericMessageItem messageItem)
        {
            return new CreateParams { objGenericMsgItem = messageItem };
        }

        private static TaskItem task(string subject)
        {
            return new TaskItem { m_objIPMClassType = IPMClassType.IPM_Task, Subject = subject, Body = "before Friday" };
        }

        [Fact]
        public void WritesMailAppointmentTaskContactGroupAndJournal()
        {
            TORTEZA.NSFWriter.NSFWriter writer = createWriter("Box.nsf", Mode.Create);
            Folder inbox = folder("\\Inbox");
            // Each item sets m_objIPMClassType to match its kind alongside its C# type.
            Mail mail = new Mail
            {
                m_objIPMClassType = IPMClassType.IPM_Note, Subject = "Quarterly report", To = "ann@example.com;bob@example.com",
                SenderEmailAddress = "eve@example.com", Body = "Figures attached.", m_strFolderPath = "\\Inbox",
                m_objMail_ID = new MailID { m_objFolderID = inbox.m_objFolderID }
            };
            mail.Attachments.Add(new Attachment { FileName = "figures.txt", AsArray = Encoding.ASCII.GetBytes("revenue 42") });
            // Weekly on weekdays "1" and "3", numbered with 0 for Sunday, so Monday and Wednesday,
            // for ten occurrences.
            AppointmentItem appointment = new AppointmentItem
            {
                m_objIPMClassType = IPMClassType.IPM_Appointment, Subject = "Standup", Start = new DateTime(2026, 12, 14, 9, 0, 0), End = new DateTime(2026, 12, 14, 9, 15, 0),
                RecurrenceObject = new Recurrence { RecurrencePattern = RecType.Weekly, WeeklyRecurrence = new WeeklyRecurrencePart { Occurrence = 10, Interval = 1, WeekDays = new[] { "1", "3" } } }
            };
            ContactItem contact = new ContactItem { m_objIPMClassType = IPMClassType.IPM_Contact, Subject = "Ada Lovelace", FirstName = "Ada", LastName = "Lovelace" };
            DistListItem group = new DistListItem { m_objIPMClassType = IPMClassType.IPM_DistList, Subject = "Team", DLName = "Team" };
            // The group's display name goes into the custom properties; the next test shows that a
            // group without it fails.
            group.m_objCustomPropertiesHash["DisplayName"] = "The Team";
            JournalItem journal = new JournalItem { m_objIPMClassType = IPMClassType.IPM_Journal, Subject = "Diary", Body = "Wrote the tests." };

            Assert.True(writer.AddFolder(inbox));
            Assert.True(writer.AddFolderItems(inbox, new GenericMessageItem[] { mail }));
            Assert.True(writer.AddItem(folder("\\Calendar"), item(appointment)));
            Assert.True(writer.AddItem(folder("\\Tasks"), item(task("Pay invoices"))));
            Assert.True(writer.AddItem(folder("\\Contacts"), item(contact)));
            Assert.True(writer.AddItem(folder("\\Contacts"), item(group)));
            Assert.True(writer.AddItem(folder("\\Journal"), item(journal)));
            // Release comes after all the items, and the files are read only then.
            writer.Release();

            Assert.Empty(m_failed);
            // Success events are expected in the order the items were added, mail first.
            Assert.Equal(new[] { "Quarterly report", "Standup", "Pay invoices", "Ada Lovelace", "Team", "Diary" }, m_succeeded.ConvertAll(i => i.Subject));
            string mailDatabase = File.ReadAllText(nsf("Box.nsf"));
            Assert.Contains("  Subject: Quarterly report", mailDatabase);
            // The recipients are expected joined by "; ", the form a saved list of values takes in
            // the database text.
            Assert.Contains("  SendTo: ann@example.com; bob@example.com", mailDatabase);
            // The attachment is embedded into rich text, which records the file name and the
            // file's content in brackets.
            Assert.Contains("[figures.txt: revenue 42]", mailDatabase);
            // The folder path loses its leading backslash when the mail is filed.
            Assert.Contains("Document put in folder: Inbox", mailDatabase);
            // RepeatUnit W stands for the weekly pattern, and RepeatAdjust lists the two weekdays
            // as separate values.
            Assert.Contains("  RepeatUnit: W", mailDatabase);
            Assert.Contains("  RepeatAdjust: 1; 3", mailDatabase);
            Assert.Contains("  Subject: Pay invoices", mailDatabase);
            // Contacts and groups land in a second database named after the first with _Names
            // added, and the journal in one with _Journal added.
            string names = File.ReadAllText(nsf("Box_Names.nsf"));
            Assert.Contains("  FirstName: Ada", names);
            Assert.Contains("  ListName: Team", names);
            Assert.Contains("  Subject: Diary", File.ReadAllText(nsf("Box_Journal.nsf")));
        }

        [Fact]
        public void GroupWithoutDisplayNameAndMailWithoutItsImporterFailAndNullPathThrows()
        {
            TORTEZA.NSFWriter.NSFWriter writer = createWriter("Box.nsf", Mode.Create);
            Folder inbox = folder("\\Inbox");
            Mail eml = new Mail { m_objIPMClassType = IPMClassType.IPM_Note, Subject = "Imported", m_strEMLFilePath = nsf("Imported.eml"), m_objMail_ID = new MailID { m_objFolderID = inbox.m_objFolderID } };

            // With no DisplayName entry in the custom properties, the group is reported as failed.
            Assert.False(writer.AddItem(folder("\\Contacts"), item(new DistListItem { m_objIPMClassType = IPMClassType.IPM_DistList, Subject = "Nameless", DLName = "Nameless" })));
            // A mail with an EML file path is expected to fail here, and AddItem returns false
            // rather than throwing.
            Assert.False(writer.AddItem(inbox, item(eml)));
            Assert.Equal(2, m_failed.Count);
            // Failures are reported in call order, so the group comes first.
            Assert.Equal("Nameless", m_failed[0].Subject);
            Assert.Empty(m_succeeded);

            NSFWriterException error = Assert.Throws<NSFWriterException>(() => new NSFWriterFactoryClass().CreateInstance(new CreateWriterParams { p_strPath = null }));
            // The NSF writer's path-null code is 2, unlike the ICS writer's 1 for the same
            // message.
            Assert.Equal(("Path is Null", 2), (error.WriterMessage, error.ErrorCode));
        }

        [Fact]
        public void CreateStartsANewFileAppendReopensAndAFullFileOverflows()
        {
            // Three writers in turn, none released. Create on an existing Box.nsf leaves that file
            // alone and opens Box(1).nsf, while Append writes into Box.nsf again.
            createWriter("Box.nsf", Mode.Create).AddFolder(folder("\\First"));
            createWriter("Box.nsf", Mode.Create).AddFolder(folder("\\Second"));
            createWriter("Box.nsf", Mode.Append).AddFolder(folder("\\Third"));

            Assert.Contains("Folder: First", File.ReadAllText(nsf("Box.nsf")));
            Assert.DoesNotContain("Second", File.ReadAllText(nsf("Box.nsf")));
            Assert.Contains("Folder: Second", File.ReadAllText(nsf("Box(1).nsf")));
            Assert.Contains("Folder: Third", File.ReadAllText(nsf("Box.nsf")));

            // With a 100-byte limit, the second task is expected in the next numbered file,
            // Small(1).nsf, and not in Small.nsf.
            TORTEZA.NSFWriter.NSFWriter limited = createWriter("Small.nsf", Mode.Create, 100);
            limited.AddItem(folder("\\Tasks"), item(task("First task")));
            limited.AddItem(folder("\\Tasks"), item(task("Second task")));

            Assert.Contains("Subject: First task", File.ReadAllText(nsf("Small.nsf")));
            Assert.DoesNotContain("Second task", File.ReadAllText(nsf("Small.nsf")));
            Assert.Contains("Subject: Second task", File.ReadAllText(nsf("Small(1).nsf")));
        }

        [Fact]
        public void EachDatabaseOverflowsByItsOwnSize()
        {
            TORTEZA.NSFWriter.NSFWriter writer = createWriter("Big.nsf", Mode.Create, 1000);
            string page = new string('x', 1000);

            // Diary 1 carries the 1000-character page into Big_Journal.nsf, so Diary 2 is expected
            // in Big_Journal(1).nsf.
            writer.AddItem(folder("\\Journal"), item(new JournalItem { m_objIPMClassType = IPMClassType.IPM_Journal, Subject = "Diary 1", Body = page }));
            writer.AddItem(folder("\\Journal"), item(new JournalItem { m_objIPMClassType = IPMClassType.IPM_Journal, Subject = "Diary 2", Body = page }));
            // Big.nsf holds only Short when Long arrives, and both are expected there. A file
            // still under the limit takes the next item whatever that item's size.
            writer.AddItem(folder("\\Tasks"), item(task("Short")));
            writer.AddItem(folder("\\Tasks"), item(new TaskItem { m_objIPMClassType = IPMClassType.IPM_Task, Subject = "Long", Body = page }));
            writer.AddFolderItems(folder("\\Contacts"), new GenericMessageItem[]
            {
                new ContactItem { m_objIPMClassType = IPMClassType.IPM_Contact, Subject = "Ada", FirstName = "Ada" },
                new ContactItem { m_objIPMClassType = IPMClassType.IPM_Contact, Subject = "Bob", FirstName = "Bob" }
            });

            Assert.Contains("Subject: Diary 1", File.ReadAllText(nsf("Big_Journal.nsf")));
            Assert.Contains("Subject: Diary 2", File.ReadAllText(nsf("Big_Journal(1).nsf")));
            Assert.Contains("Subject: Short", File.ReadAllText(nsf("Big.nsf")));
            Assert.Contains("Subject: Long", File.ReadAllText(nsf("Big.nsf")));
            Assert.Contains("FirstName: Bob", File.ReadAllText(nsf("Big_Names.nsf")));
            // Two small contacts stay in one names file, and no overflow file is made.
            Assert.False(File.Exists(nsf("Big_Names(1).nsf")));
        }

        [Fact]
        public void PlainAppointmentDoesNotRepeatAndATaskHasOnlyTheDatesItWasGiven()
        {
            TORTEZA.NSFWriter.NSFWriter writer = createWriter("Box.nsf", Mode.Create);

            writer.AddItem(folder("\\Calendar"), item(new AppointmentItem { m_objIPMClassType = IPMClassType.IPM_Appointment, Subject = "Lunch", Start = new DateTime(2026, 12, 14, 12, 0, 0), End = new DateTime(2026, 12, 14, 13, 0, 0) }));
            // A task with no dates set. Default DateTime values would show as 01/01/0001 in the
            // text, and the assert below rules that out.
            writer.AddItem(folder("\\Tasks"), item(task("Someday")));
            writer.AddItem(folder("\\Tasks"), item(new TaskItem { m_objIPMClassType = IPMClassType.IPM_Task, Subject = "Dated", DueDate = new DateTime(2026, 12, 18) }));

            string database = File.ReadAllText(nsf("Box.nsf"));
            Assert.Contains("Subject: Someday", database);
            // An appointment with no RecurrenceObject is expected to write no Repeats item.
            Assert.DoesNotContain("Repeats", database);
            Assert.DoesNotContain("01/01/0001", database);
            // A due date that is set is written in the invariant month/day/year format with the
            // time.
            Assert.Contains("  DueDate: 12/18/2026 00:00:00", database);
        }

        [Fact]
        public void SentAndDraftsAreRenamedAndALongPathMovesUnderUpdatedFolder()
        {
            TORTEZA.NSFWriter.NSFWriter writer = createWriter("Box.nsf", Mode.Create);
            // Three segments of 60 characters, each after a backslash, give a path of 183
            // characters, long enough for it to be moved.
            string segment = new string('a', 60);
            string longPath = "\\" + segment + "\\" + segment + "\\" + segment.Replace('a', 'b');

            writer.AddFolder(folder("\\Sent"));
            writer.AddFolder(folder("\\Drafts"));
            writer.AddFolder(folder(longPath));

            string database = File.ReadAllText(nsf("Box.nsf"));
            // Sent and Drafts are written with " Mail" appended to their names.
            Assert.Contains("Folder: Sent Mail", database);
            Assert.Contains("Folder: Drafts Mail", database);
            // The long path keeps only its last segment under UpdatedFolder. The rename event
            // fires once, with the original path and the new one, which has a leading backslash.
            Assert.Contains("Folder: UpdatedFolder\\" + segment.Replace('a', 'b'), database);
            ExportFileInfo renamed = Assert.Single(m_renamed);
            Assert.Equal(longPath, renamed.OriginalFileName);
            Assert.Equal("\\UpdatedFolder\\" + segment.Replace('a', 'b'), renamed.ChangedFileName);
        }
    }
}
