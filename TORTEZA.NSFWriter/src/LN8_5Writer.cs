/*
 * Exports mailbox items into Notes databases through a static Domino session that
 * loadDominoAssembly must create first, or the constructor throws SessionNull. The constructor
 * fixes the destination path and opens or creates the mail database. AddFolder creates folders,
 * while AddItem and the AddFolderItems overloads pass each item to Add, which picks a write method
 * by item class. Each write method checks the size limit, creates or rolls over its database and
 * hands a new document to an assigning method that sets items, embeds attachments, saves the
 * document and files it in a folder. A rollover of the mail database changes m_DestionationPath
 * and rebuilds m_LNWriter, and Release frees the writer, session and databases.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using TORTEZA.SysMessagingItems;
using System.Collections;
using TORTEZA.Logger;
using Domino;
using TORTEZA.Constants;
using System.ComponentModel;
using TORTEZA.MailExaminerCommon;
using TORTEZA.MessagingHelper;
using System.Diagnostics;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;
using System.Runtime.InteropServices;
using PrinoVexLNWriterLib;
using Microsoft.Win32;


namespace TORTEZA.NSFWriter
{
    /// <summary>
    /// Writes mailbox items into Notes databases. Mail, tasks and calendar entries go to the mail
    /// database, contacts and groups go to a "_Names" database, and journal entries go to a
    /// "_Journal" database. Each database is copied from a template and rolls over to a numbered
    /// file once m_Size is reached.
    /// </summary>
    internal class LN8_5Writer : NSFWriter
    {
        public event ExportSuccess OnExportSuccess1;

        public event ExportFailure OnExportFailure;

        /// <summary>
        /// Takes no arguments, so listeners learn only that a write hit a full drive. Add, both
        /// createNSF overloads and nothing else in this class raise it, and each does so only when
        /// an exception message contains the disk-space text.
        /// </summary>
        public delegate void ExportDriveFullInfo();
        public event ExportDriveFullInfo eDriveFullInfo;
        #region Members

        /// <summary>
        /// Raised by AddFolder and CreateOverflowNSF when a folder path is shortened. The
        /// constructor subscribes a handler that passes the same ExportFileInfo on to
        /// RaiseOnLongPathToExport.
        /// </summary>
        public event ExportFileNameChanged onExportFileNameChanged;

        /// <summary>
        /// Static, so every instance and every static helper below (readRegistry, RegisterCOMdll,
        /// registerDll, RegisterLNCOM, loadDominoAssembly) log through this one object.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("LN8_5Writer");

        /// <summary>
        /// Mode of NSF file to be written 
        /// </summary>
        private TORTEZA.Writer.SysWriterCommon.Mode m_objMode;

        /// <summary>
        /// Session object of Lotus notes
        /// </summary>
        private static Domino.NotesSession m_LotusNotesSession = null;
        
        /// <summary>
        /// Lotus mail object
        /// </summary>
        private Domino.NotesDatabase m_MailNotesDatabase = null;
       
        /// <summary>
        /// Lotus name object
        /// </summary>
        private Domino.NotesDatabase m_NamesNotesDatabase = null;
        
        /// <summary>
        /// Lotus Journal object
        /// </summary>
        private Domino.NotesDatabase m_JornalNotesDatabase = null;
       
        /// <summary>
        /// Lotus destination path
        /// </summary>
        private string m_DestionationPath = null;
        
        /// <summary>
        /// Lotus NSf file
        /// </summary>
        private string m_NSFFile = null;
        
        /// <summary>
        /// Lotus HTML option
        /// </summary>
        private bool m_IsHTML = false;

        /// <summary>
        /// Size of NSf file
        /// </summary>
        private long m_Size = 0;
        private int m_Count = 0;
        /// <summary>
        /// Created once per instance in the constructor and never reassigned, so GetWriterID
        /// returns the same value for the writer's whole life.
        /// </summary>
        Guid m_guid;
        /// <summary>
        /// m_WriterIDTable is never assigned in this class.
        /// </summary>
        static Hashtable m_WriterIDTable;

        /// <summary>
        /// COM writer bound to the current mail database file. Every branch of both createNSF
        /// overloads that opens or creates the mail file closes the previous instance with
        /// DataBaseClose and creates a fresh one initialised on m_DestionationPath. Add then uses
        /// it for EML imports, and Release closes it.
        /// </summary>
        PrinoVexLNWriterLib.LotusNotesWriter m_LNWriter = null ;

        #endregion Members

        #region ctor - Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p_objCreateParam"></param>
        /// <returns></returns>
        /// <exception cref="NSFWriterException">SessionNull</exception>
        /// <exception cref="NSFWriterException">PathNull</exception>
       
        public LN8_5Writer(CreateWriterParams p_objCreateParam)
        {
            // Fields are reset before the try block, so a constructor that fails part-way still
            // leaves these known defaults in place.
            m_MailNotesDatabase = null;
            m_NamesNotesDatabase = null;
            m_JornalNotesDatabase = null;
            m_DestionationPath = null;
            m_NSFFile = null;
            m_IsHTML = false;
            m_Size = 0;
            m_Count = 0;
            m_LNWriter = null;
            try
            {
                // m_DestionationPath is the full path of the mail file, and the rollover code in
                // createNSF can replace it later.
                m_DestionationPath = p_objCreateParam.p_strPath;
                m_objMode = p_objCreateParam.objMode;
                // m_Size is compared in bytes against FileInfo.Length in checkSize.
                m_Size = p_objCreateParam.SizeLimit;
                // m_IsHTML picks the route in writeEMLtoNSF: field-by-field when false, the COM
                // writer's AddToView when true.
                m_IsHTML = p_objCreateParam.IsHtml;
                // The class subscribes to its own events, so a drive-full or renamed-folder
                // notification is forwarded through the base class Raise methods.
                eDriveFullInfo += new ExportDriveFullInfo(LN8_5Writer_eDriveFullInfo);
                onExportFileNameChanged += new ExportFileNameChanged(LN8_5Writer_eOnLongPathToExport);
                // A new Guid per construction, so two writers on the same path still report
                // different IDs.
                m_guid = Guid.NewGuid();
                // isNew stays false, so the constructor's createNSF call skips the overflow probe.
                // In Create mode the Mode branch still probes for a free name.
                bool isNew = false;
                try
                {
                    // If the COM writer cannot be created, the helper DLLs are copied and
                    // registered, and m_LNWriter stays null. createNSF below creates a new
                    // instance after the database is opened.
                    m_LNWriter = (PrinoVexLNWriterLib.LotusNotesWriter)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("42589309-28AE-42AC-8737-AE0492925000")));

                }
                catch (Exception ex)
                {

                    object version = Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Lotus\Notes\", "Path", null);
                    //register LotusNotesWriter.dll
                    RegisterCOMdll("PrinoVexLNWriter.dll");
                }

                // The path check comes first. With a null path the constructor throws PathNull
                // without touching the session or the COM writer.
                if (m_DestionationPath != null)
                {
                    // m_NSFFile is the base name without folder or extension. For example
                    // "C:\out\Box.nsf" gives "Box". It names the overflow files and the _Names and
                    // _Journal files, and it prefixes contact folders.
                    m_NSFFile = System.IO.Path.GetFileNameWithoutExtension(m_DestionationPath);
                    // Strips an overflow suffix so later overflow names count from the base name.
                    // For example "Box(3)" becomes "Box", and the next overflow probes Box(1),
                    // Box(2) and so on from there.
                    if (m_NSFFile.Contains("("))
                    {
                        // LastIndexOf cuts at the last parenthesis only, so "A(b)(2)" becomes
                        // "A(b)".
                        m_NSFFile = m_NSFFile.Substring(0, m_NSFFile.LastIndexOf("("));
                    }

                    // The path is validated before the session. A null path throws PathNull even
                    // when no session exists.
                    if (m_LotusNotesSession == null)
                        throw new NSFWriterException(NSFErrorCode.SessionNull);
                }
                else
                {
                    // PathNull leaves through the NSFWriterException catch below, so the caller
                    // receives it.
                    throw new NSFWriterException(NSFErrorCode.PathNull);
                }

                // The constructor only assigns the mail database. The names and journal databases
                // are created lazily by the first contact or journal item.
                m_MailNotesDatabase = createNSF(isNew, m_objMode);
            }
            catch (NSFWriterException nsfEx)
            {
                // NSFWriterException reaches the caller. Any other failure is only logged, which
                // leaves a writer whose mail database may be null.
                throw nsfEx;
            }


            catch (Exception ex)
            {
                // Any other failure, such as a COM or file error, is only logged, and the
                // constructor returns normally.
                m_objLogFile.LogError("LN8_5Writer", "LN8_5Writer (constructor)", ex);
            }
            finally
            {
                // Clearing the parameter changes only this method's copy of the reference. The
                // caller's CreateWriterParams object is untouched.
                p_objCreateParam = null;
            }
        }

        #endregion ctor

        /// <summary>
        /// Forwards a folder rename from this writer to listeners of the base class.
        /// </summary>
        private void LN8_5Writer_eOnLongPathToExport(ExportFileInfo p_objEptFileInfo)
        {
            // Passes the same ExportFileInfo object on with no copying or change.
            RaiseOnLongPathToExport(p_objEptFileInfo);
        }

        /// <summary>
        /// Calls ExportDrive Event
        /// </summary>
        /// <returns></returns>
        private void LN8_5Writer_eDriveFullInfo()
        {
            try
            {
                // RaiseOnExportDriveFull is in the base class. Any exception from it is logged
                // here and not rethrown, so the catch block in Add or createNSF that raised the
                // event can finish.
                RaiseOnExportDriveFull();
            }
            catch (Exception ex)
            {
                // The message and the stack trace are written as two separate log entries under
                // the same method name.
                m_objLogFile.LogError("LN8_5Writer", "LN8_5Writer_eDriveFullInfo", ex.Message);
                m_objLogFile.LogError("LN8_5Writer", "LN8_5Writer_eDriveFullInfo", ex.StackTrace);

            }

        }

        #region AddFolderItem - GenericMessageItem[]

        /// <summary>
        /// Writes each item and raises success or failure per item. isValid is shared across
        /// iterations, so once one item fails, later items are also reported as failed.
        /// </summary>
        public override bool AddFolderItems(TORTEZA.SysMessagingItems.Folder p_objFolder, TORTEZA.SysMessagingItems.GenericMessageItem[] p_objItems)
        {
            // folderPath and the reader ID are read again for every item, even though they come
            // from the same folder object each time.
            String folderPath = null;
            bool isValid = true;
            ItemInfo p_ItemInfo = null;
            try
            {
                // A null folder writes nothing and returns true. A non-null folder with a null
                // p_objItems array throws in the foreach, is logged by the outer catch and returns
                // false.
                if (p_objFolder != null)
                {
                    // A null entry in p_objItems is skipped, but it still raises a success event
                    // with only the folder and reader set.
                    foreach (TORTEZA.SysMessagingItems.GenericMessageItem p_objMessageItem in p_objItems)
                    {
                        // A fresh ItemInfo per item, so each success or failure event carries its
                        // own object.
                        p_ItemInfo = new ItemInfo();
                        try
                        {
                            folderPath = p_objFolder.m_folderPath;
                            p_ItemInfo.FolderPath = folderPath;
                            // This reads through four objects. A null anywhere in the chain throws
                            // NullReferenceException, which the per-item catch turns into a failed
                            // item.
                            p_ItemInfo.ReaderID = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;
                            if (p_objMessageItem != null)
                            {
                                // Add receives isValid by ref and only ever sets it from a write
                                // result or to false. It can also overwrite FolderPath, ReaderID,
                                // Subject, Type and EmlPath on p_ItemInfo.
                                Add(folderPath, ref isValid, ref p_ItemInfo, p_objMessageItem);
                            }
                        }
                        catch (NSFWriterException nsfEx)
                        {
                            // An NSFWriterException aborts the whole batch. The finally block
                            // still reports the current item before the exception leaves.
                            throw nsfEx;
                        }

                        catch (Exception exItemIteration)
                        {
                            // A per-item failure is logged and the loop goes on with the next
                            // item.
                            isValid = false;
                            m_objLogFile.LogInformation("Executing foreach ->iterating genericmessageitem");
                            m_objLogFile.LogError("LN8_5Writer", "AddFolderItems", exItemIteration);

                        }
                        finally
                        {
                            // The event is raised in the finally block, so one success or failure
                            // event is raised per array entry, including for the entry whose
                            // NSFWriterException ends the batch.
                            if (isValid)
                                RaiseOnExportSuccess(p_ItemInfo);
                            else
                            {
                                // Every failure gets the same fixed text. The detailed exception
                                // is only in the log.
                                p_ItemInfo.ErrorMsg = "Failed to export";
                                RaiseOnExportFailure(p_ItemInfo);
                            }
                            // Clearing the reference makes the next iteration start from a new
                            // object.
                            p_ItemInfo = null;
                        }
                       
                    }
                }

            }
            catch (NSFWriterException nsfEx)
            {
                // Rethrown past the generic catch below, so NSFWriterException reaches the caller
                // while other exceptions become a false return.
                throw nsfEx;
            }
            catch (Exception ex)
            {
                // Reached for failures outside the per-item try, such as a null items array.
                isValid = false;
                m_objLogFile.LogError("LN8_5Writer", "AddFolderItems", ex);
            }finally
            {
                // These assignments affect only the method's own parameter copies.
                p_objFolder = null;
                p_objItems = null;
            }
            // isValid is shared by all items, so a single failure makes this false for the whole
            // batch.
            return isValid;
        }
        #endregion AddFolderItem - GenericMessageItem[]
        #region AddFolderItem - CreateParams[]
        /// <summary>
        /// Same as the array overload, but the return value is false if any item was reported as
        /// failed, whereas the array overload returns the final isValid.
        /// </summary>
        public override bool AddFolderItems(TORTEZA.SysMessagingItems.Folder p_objFolder, TORTEZA.Writer.CreateParams[] p_objParams)
        {
            String folderPath = null;
            bool isValid = true;
            ItemInfo p_ItemInfo = null;
            // v_isValid only goes from true to false, and only inside the per-item finally block
            // when an item is reported as failed.
            bool v_isValid = true;
           
            try
            {
                if (p_objFolder != null)
                {
                    // Unlike the array overload, this indexes the array and reads
                    // objGenericMsgItem from each entry.
                    for (int count = 0; count < p_objParams.Length; count++)
                    {
                        p_ItemInfo = new ItemInfo();
                        try
                        {
                            folderPath = p_objFolder.m_folderPath;
                            p_ItemInfo.FolderPath = folderPath;
                            p_ItemInfo.ReaderID = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;
                            // A null entry in p_objParams throws here and is reported as a failed
                            // item, while a non-null entry with a null item is skipped and
                            // reported as success.
                            if (p_objParams[count].objGenericMsgItem != null)
                            {
                                // The folder path from the folder object is passed, and Add
                                // replaces it for mail with the mail's own folder path.
                                Add(folderPath, ref isValid, ref p_ItemInfo, p_objParams[count].objGenericMsgItem);

                            }
                        }
                        catch (NSFWriterException nsfEx)
                        {
                            throw nsfEx;
                        }
                        catch (Exception exItemIteration)
                        {
                            isValid = false;
                            m_objLogFile.LogInformation("Executing foreach ->iterating genericmessageitem");
                            m_objLogFile.LogError("LN8_5Writer", "AddFolderItems", exItemIteration);
                        }
                        finally
                        {
                            if (isValid)
                                RaiseOnExportSuccess(p_ItemInfo);
                            else
                            {
                                // The first failed item makes the return value false, whatever
                                // later items do.
                                v_isValid = false;
                                p_ItemInfo.ErrorMsg = "Failed to export";
                                RaiseOnExportFailure(p_ItemInfo);
                            }
                            p_ItemInfo = null;
                        }
                    }
                }
            }
            catch (NSFWriterException nsfEx)
            {
                throw nsfEx;
            }
            catch (Exception ex)
            {
                isValid = false;
                m_objLogFile.LogError("LN8_5Writer", "AddFolderItems", ex);
            }
            finally
            {
                p_objFolder = null;
                p_objParams = null;
            }
            // The return is v_isValid, not isValid.
            return v_isValid;
        }
        #endregion AddFolderItem - CreateParams[]

        #region CreateOverflowNSF
        /// <summary>
        /// Create overflow nsf if nsf size exceeds than size limit.
        /// </summary>
        /// <param name="p_objFolder"></param>
        private void CreateOverflowNSF(TORTEZA.SysMessagingItems.Folder p_objFolder)
        {
            // Not found is not an error here. When the mail file is under the limit, the method
            // does nothing.
            string strMethodName = "CreateOverflowNSF";
            Domino.NotesDatabase v_db = null;
            bool isLarger = false;
            bool v_bresult = false;
            string folderPath=string.Empty;
            try
            {
                // A null folder throws NullReferenceException here, which the outer catch logs,
                // and no rollover happens.
                folderPath=p_objFolder.m_folderPath;
                if (m_LotusNotesSession !=null)
                {
                    // A limit of 0 disables overflow.
                    if (m_Size != 0)
                        isLarger = checkSize(m_DestionationPath);
                    // Folder creation happens only after a rollover, so the new numbered file gets
                    // the folder before the item is written into it.
                    if (isLarger)
                    {
                        // createNSF(true) replaces m_MailNotesDatabase with the new numbered file.
                        v_db = createNSF(isLarger);
                        // Encoded separators are turned into underscores before the path is split,
                        // so an encoded slash does not create an extra folder level.
                        folderPath = replaceCharacters(folderPath);

                        // replaceCharacters returns an empty string when it fails, which also
                        // lands in the empty-name branch.
                        if (!string.IsNullOrEmpty(folderPath))
                        {
                            try
                            {
                                    string trimmedPath = "";
                                    // Removing leading backslashes keeps Split from producing an
                                    // empty first segment.
                                    folderPath = folderPath.TrimStart('\\');
                                    // Only an exact top-level "Sent" or "Drafts" (any case) is
                                    // renamed; "Inbox\Sent" is split and kept as it is.
                                    if (folderPath.ToUpper() == "SENT")
                                        folderPath = "Sent Mail";
                                    if (folderPath.ToUpper() == "DRAFTS")
                                        folderPath = "Drafts Mail";
                                    // For example "Inbox\Projects" splits into
                                    // {"Inbox","Projects"}, and the loop rebuilds it as
                                    // "\Inbox\Projects".
                                    string[] path = folderPath.Split('\\');

                                    foreach (var folder in path)
                                    {
                                        // The limits below count UTF-8 bytes, not characters, so a
                                        // name with many non-ASCII letters is cut sooner than its
                                        // character count suggests.
                                        byte[] bytefld = Encoding.UTF8.GetBytes(folder);
                                        // Each segment over 64 UTF-8 bytes is cut to its first 62
                                        // bytes. A 70-byte segment becomes 62 bytes, and a segment
                                        // of exactly 64 bytes is kept whole. A multi-byte
                                        // character cut at byte 62 decodes to a replacement
                                        // character.
                                        if (bytefld.Length > 64)
                                        {
                                            string f1 = Encoding.UTF8.GetString(bytefld, 0, 62);
                                            trimmedPath = trimmedPath + '\\' + f1;
                                        }
                                        else
                                        {
                                            trimmedPath = trimmedPath + '\\' + folder;
                                        }
                                    }

                                    // The total is measured on the rebuilt path, including each
                                    // leading backslash the loop adds.
                                    byte[] bytepath = Encoding.UTF8.GetBytes(trimmedPath);
                                    // When the rebuilt path is over 130 UTF-8 bytes, only its last
                                    // segment is kept, placed under "UpdatedFolder". Listeners get
                                    // the original and changed names through
                                    // onExportFileNameChanged.
                                    if (bytepath.Length > 130)
                                    {
                                        // For example a long path ending in "\Reports" becomes
                                        // "\UpdatedFolder\Reports", and all the segments above it
                                        // are dropped.
                                        string strFolder = @"\UpdatedFolder\" + trimmedPath.Substring(trimmedPath.LastIndexOf("\\") + 1);
                                        // v_db is the result of createNSF(true). If that call
                                        // failed it is null, this line throws, and the catch below
                                        // logs the failure.
                                        v_db.EnableFolder(strFolder.TrimStart('\\'));
                                        ExportFileInfo objExFileInfo = new ExportFileInfo();
                                        objExFileInfo.OriginalFileName = trimmedPath;
                                        objExFileInfo.ChangedFileName = strFolder;
                                        if (onExportFileNameChanged != null)
                                        {
                                            // ChangedFileName keeps its leading backslash, while
                                            // the folder actually enabled has it removed.
                                            onExportFileNameChanged(objExFileInfo);
                                        }

                                    }
                                    else
                                        v_db.EnableFolder(trimmedPath.TrimStart('\\'));
                                    v_bresult = true;
                            }
                            catch (Exception exp)
                            {
                                // A failure while building or enabling the folder is logged only,
                                // and the rollover itself stays in place.
                                m_objLogFile.LogError("LN8_5Writer", strMethodName, exp);
                            }
                        }
                        else
                        {
                            v_bresult = false;
                            // No folder is enabled in the new file in this case, but the rollover
                            // has already happened.
                            m_objLogFile.LogError("LN8_5Writer",strMethodName,"Folder name is null or empty.");
                        }

                    }
                }
                else
                {
                    v_bresult = false;
                     // With no session there is no size check and no rollover.
                     m_objLogFile.LogError("LN8_5Writer",strMethodName,"Lotus notes session is null.");
                }
               
            }
            catch (Exception ex)
            {
                // Exceptions from checkSize or createNSF that escape their own handling end up
                // here.
                m_objLogFile.LogError("LN8_5Writer",strMethodName,ex);
            }
        }

        #endregion
        #region AddItem
        /// <summary>
        /// Add Item
        /// </summary>
        /// <param name="p_objFolder"></param>
        /// <param name="p_objParams"></param>
        /// <returns></returns>
        /// <exception cref="NSFWriterException">DatabaseNull</exception>
        public override bool AddItem(TORTEZA.SysMessagingItems.Folder p_objFolder, TORTEZA.Writer.CreateParams p_objParams)
        {
            // isValid starts true, so a call that writes nothing still reports success.
            String folderPath = null;
            bool isValid = true;
            ItemInfo p_ItemInfo = null;

            try
            {
                // A null folder or null params skips everything, including the overflow check and
                // the events, and returns true.
                if (p_objFolder != null && p_objParams != null)
                {
                   // The overflow check must run before the write, so the item lands in the new
                   // file rather than one that is already full.
                   CreateOverflowNSF(p_objFolder);
                        // AddItem handles one item, so this single ItemInfo is used for both
                        // events.
                        p_ItemInfo = new ItemInfo();
                        try
                        {

                            folderPath = p_objFolder.m_folderPath;
                            p_ItemInfo.FolderPath = folderPath;
                            // A null anywhere in this chain throws and the item is reported as
                            // failed.
                            p_ItemInfo.ReaderID = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;
                            if (p_objParams.objGenericMsgItem != null)
                            {
                                // The overflow check has already run, but every write method also
                                // checks the size of its own database before writing.
                                Add(folderPath, ref isValid, ref p_ItemInfo, p_objParams.objGenericMsgItem);
                            }

                        }
                        catch (NSFWriterException nsfEx)
                        {
                            throw nsfEx;
                        }
                        catch (Exception exItemIteration)
                        {
                            // Unlike the batch methods, nothing else shares isValid here, so this
                            // only affects this one item.
                            isValid = false;
                            m_objLogFile.LogInformation("Executing foreach ->iterating genericmessageitem");
                            m_objLogFile.LogError("LN8_5Writer", "AddItem", exItemIteration);
                        }
                        finally
                        {
                            // The event is raised in the finally block, so it still fires when an
                            // NSFWriterException leaves the method.
                            if (isValid)
                                RaiseOnExportSuccess(p_ItemInfo);
                            else
                            {
                                p_ItemInfo.ErrorMsg = "Failed to export";
                                RaiseOnExportFailure(p_ItemInfo);
                            }
                        }

                 
                }

            }
            catch (NSFWriterException nsfEx)
            {
                // NSFWriterException reaches the caller. Other exceptions become a false return.
                throw nsfEx;
            }
            catch (Exception ex)
            {
                isValid = false;
                m_objLogFile.LogError("LN8_5Writer", "AddItem", ex);
            }finally
            {
                p_objFolder = null;
                p_objParams = null;
                // Clearing p_ItemInfo here rather than in the inner finally only drops this
                // method's reference.
                p_ItemInfo = null;
            }
            // True when no write reported a failure, including when no write took place.
            return isValid;
        }
        #endregion AddItem
        #region Add
        /// <summary>
        /// Writes a message item to NSF based on its Type
        /// </summary>
        /// <param name="f_Folder"></param>
        /// <param name="f_IsValid"></param>
        /// <param name="f_objItemInfo"></param>
        /// <param name="f_objMessageItem"></param>
    
        private void Add(string f_Folder, ref bool f_IsValid, ref ItemInfo f_objItemInfo, TORTEZA.SysMessagingItems.GenericMessageItem f_objMessageItem)
        {
            
            TORTEZA.SysMessagingItems.Mail p_objMail = null;
            TORTEZA.SysMessagingItems.AppointmentItem p_objCal = null;
            TORTEZA.SysMessagingItems.TaskItem p_objTask = null;
            TORTEZA.SysMessagingItems.ContactItem p_objContacts = null;
            TORTEZA.SysMessagingItems.DistListItem p_objContactsGroup = null;
            TORTEZA.SysMessagingItems.JournalItem p_objJournal = null;
            try
            {
                // The item's class type picks the branch. Any other class type matches no case,
                // writes nothing and leaves f_IsValid as it was.
                switch (f_objMessageItem.m_objIPMClassType)
                {
                    case TORTEZA.SysMessagingItems.IPMClassType.IPM_Note:
                        // If the class type says IPM_Note but the object is not a Mail, the cast
                        // throws InvalidCastException, which the catch below turns into a failed
                        // item.
                        p_objMail = (TORTEZA.SysMessagingItems.Mail)f_objMessageItem;
                        // The folder and reader are taken from the mail itself, overriding the
                        // values set from the folder by the caller.
                        f_objItemInfo.FolderPath = "";
                        f_objItemInfo.ReaderID = "";
                        f_objItemInfo.FolderPath = p_objMail.m_strFolderPath;
                        // The reader ID comes from the mail's own ID chain, and a null link there
                        // throws and fails the item.
                        f_objItemInfo.ReaderID = p_objMail.m_objMail_ID.m_objFolderID.m_objMailboxId.m_strReaderID;
                        // A mail without an EML file is written field by field. A mail with an EML
                        // file is imported through the COM writer, using the same path shortening
                        // as AddFolder.
                        if (string.IsNullOrEmpty(p_objMail.m_strEMLFilePath))
                        {
                            // An empty folder path skips the write and leaves f_IsValid unchanged,
                            // so the item is still reported as success.
                            if (p_objMail != null && !String.IsNullOrEmpty(f_Folder))
                            {
                                // The field-by-field write goes to the mail database and can roll
                                // it over first.
                                f_IsValid = writeMailToNsf(p_objMail, f_Folder);
                            }
                        }
                        else
                        {
                          
                            // f_IsValid is not updated on this branch, so an import failure inside
                            // AddToView that does not throw is still reported as success.
                            string filepath = p_objMail.m_strEMLFilePath;
                            string trimmedPath = "";
                            // f_Folder is a value parameter, so these changes affect only this
                            // branch and not the caller's path.
                            f_Folder = f_Folder.TrimStart('\\');
                            // Only an exact top-level "Sent" or "Drafts" is renamed, in any case.
                            // "Inbox\Sent" keeps its name.
                            if (f_Folder.ToUpper() == "SENT")
                                f_Folder = "Sent Mail";
                            if (f_Folder.ToUpper() == "DRAFTS")
                                f_Folder = "Drafts Mail";
                            string[] path1 = f_Folder.Split('\\');

                            foreach (var folder in path1)
                            {
                                byte[] bytefld = Encoding.UTF8.GetBytes(folder);
                                // Segments over 64 UTF-8 bytes are cut to 62 bytes, with the same
                                // limits AddFolder uses, so the import lands in the folder
                                // AddFolder created.
                                if (bytefld.Length > 64)
                                {
                                    string f1 = Encoding.UTF8.GetString(bytefld, 0, 62);
                                    trimmedPath = trimmedPath + '\\' + f1;
                                }
                                else
                                {
                                    trimmedPath = trimmedPath + '\\' + folder;
                                }
                            }

                            // The 130-byte test is made on the rebuilt path with its leading
                            // backslash.
                            byte[] bytepath = Encoding.UTF8.GetBytes(trimmedPath);
                            if (bytepath.Length > 130)
                            {
                                // Only the last segment is kept, under "UpdatedFolder". Unlike
                                // AddFolder, no rename event is raised here.
                                string strFolder = @"\UpdatedFolder\" + trimmedPath.Substring(trimmedPath.LastIndexOf("\\") + 1);
                                // If no COM writer could be created, m_LNWriter is null, this call
                                // throws, and the catch below reports the item as failed.
                                m_LNWriter.AddToView(strFolder.TrimStart('\\'), filepath);
                            }
                            else
                                m_LNWriter.AddToView(trimmedPath.TrimStart('\\'), filepath);
                        }

                        // These fields are set only after a successful write call. If the write
                        // throws, the failure event carries the folder and reader but no subject
                        // or type.
                        f_objItemInfo.Subject = p_objMail.Subject;
                        f_objItemInfo.Type = ItemType.Mail;
                        // EmlPath is empty or null for mails written field by field.
                        f_objItemInfo.EmlPath = p_objMail.m_strEMLFilePath;
                        break;
                    case TORTEZA.SysMessagingItems.IPMClassType.IPM_Appointment:
                        p_objCal = (TORTEZA.SysMessagingItems.AppointmentItem)f_objMessageItem;
                        // Appointments go into the mail database, so they share its size limit and
                        // rollover with mail and tasks.
                        f_IsValid = writeCalsToNsf(p_objCal, f_Folder);

                        f_objItemInfo.Subject = p_objCal.Subject;
                        f_objItemInfo.Type = ItemType.Calendar;
                        // For calendar items EmlPath carries the ICS path, not an EML path.
                        f_objItemInfo.EmlPath = p_objCal.ICSPath;
                        break;
                    case TORTEZA.SysMessagingItems.IPMClassType.IPM_Task:
                        p_objTask = (TORTEZA.SysMessagingItems.TaskItem)f_objMessageItem;
                        // Tasks also go into the mail database. Contacts, groups and journal
                        // entries use their own databases.
                        f_IsValid = writeTaskToNsf(p_objTask, m_DestionationPath, null, f_Folder);

                        f_objItemInfo.Subject = p_objTask.Subject;
                        f_objItemInfo.Type = ItemType.Task;
                        break;
                    case TORTEZA.SysMessagingItems.IPMClassType.IPM_Contact:
                        p_objContacts = (TORTEZA.SysMessagingItems.ContactItem)f_objMessageItem;
                        // Contacts and groups go into the _Names database, which is created on the
                        // first contact or group.
                        f_IsValid = writeContactsToNsf(p_objContacts, m_DestionationPath, null, f_Folder);

                        f_objItemInfo.Subject = p_objContacts.Subject;
                        f_objItemInfo.Type = ItemType.Contact;
                        break;
                    case TORTEZA.SysMessagingItems.IPMClassType.IPM_DistList:
                        p_objContactsGroup = (TORTEZA.SysMessagingItems.DistListItem)f_objMessageItem;
                        // Groups use the same _Names database as contacts but are filed without
                        // the base-name prefix that contacts get.
                        f_IsValid = writeContactsGroupToNsf(p_objContactsGroup, m_DestionationPath, null, f_Folder);

                        f_objItemInfo.Subject = p_objContactsGroup.Subject;
                        f_objItemInfo.Type = ItemType.ContactGroup;
                        break;
                    case TORTEZA.SysMessagingItems.IPMClassType.IPM_Journal:
                        p_objJournal = (TORTEZA.SysMessagingItems.JournalItem)f_objMessageItem;
                        // Journal entries use the _Journal database, which is created on the first
                        // journal item.
                        f_IsValid = writeJourToNsf(p_objJournal, m_DestionationPath, null, f_Folder);

                        f_objItemInfo.Subject = p_objJournal.Subject;
                        f_objItemInfo.Type = ItemType.Journal;
                        break;
                }

            }
            catch (Exception ex)
            {
                // This catch takes every exception, including NSFWriterException such as
                // DatabaseNull or SessionNull rethrown by the write methods, so none of them leave
                // Add, and each becomes a failed item.
                f_IsValid = false;
                m_objLogFile.LogError("LN8_5Writer", "Add()", ex);
                
                // A full drive is detected only by this message text. It raises eDriveFullInfo,
                // and the item is reported as failed.
                if (ex.Message.Contains("Insufficient disk space"))
                {
                    if (eDriveFullInfo != null)
                        eDriveFullInfo();
                }
            }
            // Clearing the locals only drops references and has no effect on the items themselves.
            p_objMail = null;
            p_objCal = null;
            p_objTask = null;
            p_objContacts = null;
            p_objContactsGroup = null;
            p_objJournal = null;
        }

        #endregion Add
        #region AddFolder

        /// <summary>
        /// Add NSF Folder to desired path
        /// </summary>
        /// <param name="p_objFolder"></param>
        /// <returns></returns>
        /// 
        public override bool AddFolder(TORTEZA.SysMessagingItems.Folder p_objFolder)
        {
            // v_bresult starts false, so every path that does not reach a successful EnableFolder
            // returns false.
            Domino.NotesDatabase v_db = null;
            string FolderName = null;
            bool v_bresult = false;
            bool isLarger = false;
            string strFolder = "";

            try
            {
                // A null folder returns false, unlike AddItem, which returns true for null input.
                if (p_objFolder != null)
                {
                    // FolderName is taken straight from the folder object, with no change for Sent
                    // or Drafts yet.
                    FolderName = p_objFolder.m_folderPath;
                    
                        if (m_LotusNotesSession != null)
                        {
                            // With m_Size at 0 isLarger stays false, and createNSF(false) reopens
                            // the current file or creates it.
                            if (m_Size != 0)
                                isLarger = checkSize(m_DestionationPath);
                            // This runs even when isLarger is false, so an existing destination
                            // file is reopened and the COM writer is reinitialised on it.
                            v_db = createNSF(isLarger);
                            // A null FolderName makes replaceCharacters fail, log the error and
                            // return an empty string, so the empty-name branch below logs it and
                            // returns false.
                            FolderName = replaceCharacters(FolderName);
                            if (!string.IsNullOrEmpty(FolderName)) 
                            {
                                try
                                {
                                    strFolder = "";
                                    FolderName = FolderName.TrimStart('\\');
                                    // The Sent and Drafts renames happen after replaceCharacters
                                    // and after the leading backslashes are removed, so "\sent"
                                    // also becomes "Sent Mail".
                                    if (FolderName.ToUpper() == "SENT")
                                        FolderName = "Sent Mail";
                                    if (FolderName.ToUpper() == "DRAFTS")
                                        FolderName = "Drafts Mail";
                                    // Each segment is measured on its own, so one long segment is
                                    // cut without affecting the others.
                                    string[] path = FolderName.Split('\\');

                                    foreach (var folder in path)
                                    {
                                        byte[] bytefld = Encoding.UTF8.GetBytes(folder);
                                        // For example a 100-byte segment under "Inbox" becomes
                                        // "\Inbox\" plus its first 62 bytes, 69 bytes in all,
                                        // which stays under the 130-byte limit.
                                        if (bytefld.Length > 64)
                                        {
                                            string f1 = Encoding.UTF8.GetString(bytefld, 0, 62);
                                            strFolder = strFolder + '\\' + f1;
                                        }
                                        else
                                        {
                                            strFolder = strFolder + '\\' + folder;
                                        }
                                    }

                                    byte[] bytepath = Encoding.UTF8.GetBytes(strFolder);
                                    // For example five segments of 30 bytes give 5 × 31 = 155
                                    // bytes with their backslashes, over 130, so only the last
                                    // segment is kept under "UpdatedFolder".
                                    if (bytepath.Length > 130)
                                    {
                                        string Newstr = @"\UpdatedFolder\" + strFolder.Substring(strFolder.LastIndexOf("\\") + 1);
                                        // v_db comes from createNSF. If that call failed it is
                                        // null, this throws, and the catch below returns false.
                                        v_db.EnableFolder(Newstr.TrimStart('\\'));
                                        ExportFileInfo objExFileInfo = new ExportFileInfo();
                                        objExFileInfo.OriginalFileName = strFolder;
                                        objExFileInfo.ChangedFileName = Newstr;
                                        if (onExportFileNameChanged != null)
                                        {
                                            // Listeners receive both names, and the handler set in
                                            // the constructor forwards them to the base class.
                                            onExportFileNameChanged(objExFileInfo);
                                        }

                                    }
                                    else
                                        v_db.EnableFolder(strFolder.TrimStart('\\'));
                                    // True means the folder was enabled in the current mail file,
                                    // whether under its own name or under UpdatedFolder.
                                    v_bresult = true;
                                }
                                catch (Exception expFolder)
                                {
                                    m_objLogFile.LogError("LN8_5Writer", "AddFolder", expFolder);
                                }
                            }
                            else
                            {
                                v_bresult = false;
                                // A null or empty name after character replacement is logged and
                                // returns false. Nothing is enabled.
                                m_objLogFile.LogError("LN8_5Writer", "AddFolder", "Folder Name is null or empty.");
                            }
                        }
                        else
                        {
                            v_bresult = false;
                            // With no static session, nothing is opened or created.
                            m_objLogFile.LogError("LN8_5Writer", "AddFolder", "Lotus notes session is null.");
                        }
                   

                }
                else
                {
                    v_bresult = false;
                    m_objLogFile.LogError("LN8_5Writer", "AddFolder", "Folder Name is null or empty.");
                }
                
            }
            catch (NSFWriterException nsfEx)
            {
                v_bresult = false;
                m_objLogFile.LogError("LN8_5Writer", "AddFolder", nsfEx);
            }
            catch (Exception ex)
            {
                v_bresult = false;
                m_objLogFile.LogError("LN8_5Writer", "AddFolder", ex);
            }
            finally
            {
                v_db = null;
                p_objFolder = null;
            }
            // False when the folder could not be created, the session was missing or an exception
            // occurred.
            return v_bresult;
        }

        #endregion AddFolder
        #region GetWriterID
        /// <summary>
        /// Gets GUID StringValue for Current Writer
        /// This function is used to identify a perticular writer instance
        /// </summary>
        /// <returns></returns>
        public override Guid GetWriterID()
        {
            // The value is fixed in the constructor, so it stays the same for the writer's
            // lifetime.
            return m_guid;
        }
        #endregion GetWriterID
        #region Release

        /// <summary>
        /// Release the lotus writer
        /// </summary>
        public override void Release()
        {
            try
            {
                // The COM writer is closed first, while the databases it works on are still held
                // by this instance.
                if (m_LNWriter != null)
                {
                    m_LNWriter.DataBaseClose();
                    m_LNWriter = null;
                }
                // The session field is static, so clearing it here leaves every other instance
                // without a session until loadDominoAssembly creates a new one.
                if (m_LotusNotesSession != null)
                {
                    Marshal.ReleaseComObject(m_LotusNotesSession);
                    m_LotusNotesSession = null;
                }
                // Each database is released only if it was opened. The names and journal databases
                // exist only once a contact, group or journal item was written.
                if (m_MailNotesDatabase != null)
                {
                    Marshal.ReleaseComObject(m_MailNotesDatabase);
                    m_MailNotesDatabase = null;
                }

                if (m_NamesNotesDatabase != null)
                {
                    Marshal.ReleaseComObject(m_NamesNotesDatabase);
                    m_NamesNotesDatabase = null;
                }

                if (m_JornalNotesDatabase != null)
                {
                    Marshal.ReleaseComObject(m_JornalNotesDatabase);
                    m_JornalNotesDatabase = null;
                }
            }

            catch (Exception ex)
            {
                // An exception at any step skips the steps after it, and the error is only logged.
                m_objLogFile.LogError("LN8_5Writer", "Release", ex);
            }
        }

        #endregion Release

        #region Delegate Methodes

        /// <summary>
        /// Write EML to NSf.
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <param name="p_strEMLPath"></param>
        /// <returns></returns>
        private bool writeEMLtoNSF(TORTEZA.SysMessagingItems.Mail p_objMail, String p_strEMLPath,string p_strFolder)
        {
           
            // v_bresult starts true and is set false only on parse failure, missing parameters, a
            // missing COM writer or an exception.
            string v_strBody = string.Empty;
            string v_strReplace = string.Empty;
            string v_strNewBody = null;
            bool v_bresult = true;
            string strFolderName = string.Empty;
            bool b_Isnew = false;
            TORTEZA.MessagingHelper.MailManipulator v_objMailManipulator = null;
            TORTEZA.SysMessagingItems.Mail p_objMailObj = null;

            try
            {
                // Only backslash is treated as a separator. A forward slash stays inside a
                // segment.
                char[] delimcharF = { '\\' };
                // Empty entries are dropped, so "\Inbox\A\" splits into {"Inbox","A"}.
                // strFolderName is the last entry, and an empty folder throws here and is logged
                // by the generic catch.
                String[] foldersSplit = p_strFolder.Split(delimcharF, StringSplitOptions.RemoveEmptyEntries);
                strFolderName = foldersSplit[foldersSplit.Length - 1];
                // A folder path over 120 characters collapses to its first two segments plus
                // "LongPath". This needs at least two segments, since otherwise foldersSplit[1]
                // throws.
                if (p_strFolder.Length > 120)
                {
                    string att = foldersSplit[0] + @"\" + foldersSplit[1]; p_strFolder = att + Path.DirectorySeparatorChar + "LongPath";
                }
                // An empty EML path or folder returns false after logging, with no document
                // written.
                if (!string.IsNullOrEmpty(p_strEMLPath) && !string.IsNullOrEmpty(p_strFolder))
                {
                    // m_IsHTML chooses the route: false parses the EML into a Mail and writes its
                    // fields, true imports the EML file itself through the COM writer.
                    if (!this.m_IsHTML)
                    {
                        v_objMailManipulator = new TORTEZA.MessagingHelper.MailManipulator();
                        
                        TORTEZA.MailExaminerCommon.AttachFilterOptions objAttFilter = new TORTEZA.MailExaminerCommon.AttachFilterOptions();

                        // The parsed mail takes on the source mail's ID before parsing, so the
                        // parsed object carries the same mailbox and folder identity.
                        v_objMailManipulator.m_objMail.m_objMail_ID = p_objMail.m_objMail_ID;
                        // MailHeaderPropertiesMapping receives the possibly shortened folder, and
                        // its result decides whether the parsed mail is written.
                        v_bresult = v_objMailManipulator.MailHeaderPropertiesMapping(p_strEMLPath, p_strFolder, null, objAttFilter);
                           

                        if (v_bresult)
                        {
                            p_objMailObj = v_objMailManipulator.m_objMail;
                            if (p_objMailObj != null)
                            {
                                // The parsed mail is written with the same field-by-field path
                                // that AddItem uses for mails without an EML file, including the
                                // size check and rollover.
                                writeMailToNsf(p_objMailObj, p_strFolder);
                            }
                            else
                            {
                                v_bresult = false;
                                m_objLogFile.LogInformation("Mail object  is null");
                            }
                        }
                        else
                        {
                            v_bresult = false;
                            m_objLogFile.LogInformation("unsuccesfull conversion eml to mail object(sysmesagingitem)");
                        }
                    }
                    else
                    {
                        m_objLogFile.LogInformation("HTML OPTION CALL TO CPP DLL");
                        bool isLarger = false;

                        // If this instance cannot be created, the exception reaches the generic
                        // catch below and the method returns false.
                        PrinoVexLNWriterLib.LotusNotesWriter obj = (PrinoVexLNWriterLib.LotusNotesWriter)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("42589309-28AE-42AC-8737-AE0492925000")));
                        m_objLogFile.LogInformation("1");
                        if (m_Size != 0)
                        {
                            m_objLogFile.LogInformation("1");
                            isLarger = checkSize(m_DestionationPath);
                        }
                        // With no open mail database this branch throws DatabaseNull, which the
                        // catch below passes to the caller.
                        if (m_MailNotesDatabase != null)
                        {
                            m_objLogFile.LogInformation("2");
                            // strFolderName is shortened to a fixed name when it is over 55
                            // characters, but the folder passed on below is p_strFolder.
                            if (strFolderName.Length > 55)
                            {
                                m_objLogFile.LogInformation("3");
                                strFolderName = "LongFolderName";
                            }
                            m_objLogFile.LogInformation("4");
                            // Trailing backslashes are removed before the folder is enabled, and
                            // the same trimmed path is passed to AddToView below, so both name one
                            // folder.
                            b_Isnew = createFolder(p_strFolder.TrimEnd('\\'));
                            m_objLogFile.LogInformation("5");
                            // The HTML route writes through a separate LotusNotesWriter instance
                            // that is opened, used and closed per mail. It writes only when the
                            // folder could be enabled in the mail database.
                            if (obj != null && b_Isnew)
                            {
                                m_objLogFile.LogInformation("6");
                                // The separate writer is initialised on the current
                                // m_DestionationPath, which is the same file m_MailNotesDatabase
                                // was opened on.
                                obj.Initialize(null, this.m_DestionationPath, null);
                                m_objLogFile.LogInformation("7");
                                // AddToView takes the folder name and the EML file path, the same
                                // argument order used with m_LNWriter in Add.
                                obj.AddToView(p_strFolder.TrimEnd('\\'), p_strEMLPath);
                                m_objLogFile.LogInformation("8");
                                obj.DataBaseClose();
                                m_objLogFile.LogInformation("9");

                                m_objLogFile.LogInformation("10");
                                // The COM writer's ErrorMsg is logged after the database is
                                // closed, whether or not AddToView failed.
                                m_objLogFile.LogInformation(" "+obj.ErrorMsg);
                                // Releasing the runtime callable wrapper drops this method's hold
                                // on the COM object right away rather than waiting for
                                // finalisation.
                                Marshal.ReleaseComObject(obj);
                            }
                            else
                            {
                                v_bresult = false;
                                m_objLogFile.LogError("LN8_5Writer", "writeEMLtoNSF", " LotusNotesWriter object is null ");
                            }
                        }
                        else
                        {
                            v_bresult = false;
                            throw new NSFWriterException(NSFErrorCode.DatabaseNull);
                        }


                    }
                }
                else
                {
                    v_bresult = false;
                    m_objLogFile.LogInformation("MethodwriteEMLtoNSF parameters are empty or null");
                }
            }
            catch (NSFWriterException nsfEx)
            {
                // NSFWriterException, such as DatabaseNull from the branch above, reaches the
                // caller. Everything else is logged and returns false.
                throw nsfEx;
            }
            catch (Exception ex)
            {
                v_bresult = false;
                m_objLogFile.LogError("LN8_5Writer", "writeEMLtoNSF", ex);
            }finally
            {
                v_objMailManipulator = null;
            }
            return v_bresult;
        }
        /// <summary>
        /// create the folder
        /// </summary>
        /// <param name="p_strFolder"></param>
        /// <returns></returns>
        private bool createFolder(string p_strFolder)
        {
            // False both when no mail database is open and when EnableFolder throws. The two cases
            // are told apart only in the log.
            bool p_created = false;
            try
            {
                if (m_MailNotesDatabase != null)
                {
                    // EnableFolder is called whether or not the folder already exists, and true is
                    // returned once it succeeds.
                    m_MailNotesDatabase.EnableFolder(p_strFolder);
                    p_created = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "createFolder", ex);
            }
            return p_created;
        }

        /// <summary>
        /// Create NSF for mail
        /// </summary>
        /// <param name="p_IsLarger"></param>
        /// <returns></returns>
        private Domino.NotesDatabase createNSF(bool p_IsLarger)
        {
            // The result is v_objMailTemplate, which each branch reassigns to the database that
            // should be returned.
            Domino.NotesDatabase v_objNotesDatabase = null;
            Domino.NotesDatabase v_objMailTemplate = null;
            String v_strMailTemplate = null;


            try
            {
                if (m_LotusNotesSession != null)
                {
                    // A true p_IsLarger always moves to a new numbered file, since the probe loop
                    // below skips every existing name.
                    if (p_IsLarger)
                    {
                        string m_tempName = null;
                        string m_tempPath = null;
                        int count = 0;

                        // Nulling first means a failed copy below leaves no database. Callers then
                        // see null and throw DatabaseNull.
                        m_MailNotesDatabase = null;

                        // The probe starts from the current destination, so a writer already at
                        // Box(2).nsf tries Box(1), Box(2), Box(3) and stops at the first free one.
                        m_tempName = this.m_DestionationPath;
                        m_tempPath = Path.GetDirectoryName(this.m_DestionationPath);

                        // Probes for the first free overflow name. With destination C:\out\Box.nsf
                        // and m_NSFFile "Box", it tries C:\out\Box(1).nsf, then Box(2).nsf, and so
                        // on. An existing file is never overwritten.
                        while (File.Exists(m_tempName))
                        {
                            m_tempName = m_tempPath + "\\" + m_NSFFile + "(" + ++count + ").nsf";
                        }

                        this.m_DestionationPath = m_tempName;
                    }

                    // After a rollover the probed name never exists, so this branch copies the
                    // template. Without a rollover it runs only when the current file is missing.
                    if (!File.Exists(m_DestionationPath))
                    {
                        // The template name comes from the Notes environment variable, and the
                        // copy gets the shared title and size settings.
                        v_strMailTemplate = m_LotusNotesSession.GetEnvironmentString(CommonMessageLiterals.MailTemplate, true);
                        // The empty server name opens a local database, and the false argument
                        // means the template is not created when it is missing.
                        v_objMailTemplate = m_LotusNotesSession.GetDatabase("", v_strMailTemplate.Trim(), false);
                        v_objNotesDatabase = v_objMailTemplate.CreateCopy("", m_DestionationPath, CommonMessageLiterals.Size);
                        v_objNotesDatabase.Title = CommonMessageLiterals.NSFTittle;
                        // v_objMailTemplate is the return value, so it is pointed at the new copy
                        // rather than the template.
                        v_objMailTemplate = v_objNotesDatabase;
                        // The field is set here as well as returned. Callers that assign the
                        // result to m_MailNotesDatabase store the same object again.
                        m_MailNotesDatabase = v_objMailTemplate;
                        if (m_LNWriter!=null)
                        m_LNWriter.DataBaseClose();
                        // A fresh COM writer replaces the closed one, so later EML imports in Add
                        // go into the file just created.
                        m_LNWriter = (PrinoVexLNWriterLib.LotusNotesWriter)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("42589309-28AE-42AC-8737-AE0492925000")));
                        // Initialize receives only the file path. The other two arguments are null
                        // in every Initialize call in this class.
                        m_LNWriter.Initialize(null, m_DestionationPath, null);

                    }
                    else
                    {
                        // An existing file with no open database is not reopened. A new numbered
                        // copy is created beside it.
                        if (m_MailNotesDatabase == null)
                        {
                            // This branch is reached when the file exists but no mail database is
                            // held, for example after an earlier call failed and left the field
                            // null.
                            string m_tempName = null;
                            string m_tempPath = null;
                            int count = 0;

                            m_MailNotesDatabase = null;

                            m_tempName = this.m_DestionationPath;
                            m_tempPath = Path.GetDirectoryName(this.m_DestionationPath);

                            // m_NSFFile stays the base name even when m_DestionationPath already
                            // ends in a number, so the probe restarts at (1) and takes the first
                            // free slot.
                            while (File.Exists(m_tempName))
                            {
                                m_tempName = m_tempPath + "\\" + m_NSFFile + "(" + ++count + ").nsf";
                            }

                            this.m_DestionationPath = m_tempName;
                            
                            // The template is resolved from the Notes environment each time, not
                            // cached, so a changed setting takes effect on the next file.
                            v_strMailTemplate = m_LotusNotesSession.GetEnvironmentString(CommonMessageLiterals.MailTemplate, true);
                            v_objMailTemplate = m_LotusNotesSession.GetDatabase("", v_strMailTemplate.Trim(), false);
                            v_objNotesDatabase = v_objMailTemplate.CreateCopy("", m_DestionationPath, CommonMessageLiterals.Size);
                            v_objNotesDatabase.Title = CommonMessageLiterals.NSFTittle;
                            v_objMailTemplate = v_objNotesDatabase;
                            m_MailNotesDatabase = v_objMailTemplate;
                            if (m_LNWriter != null)
                                m_LNWriter.DataBaseClose();
                            m_LNWriter = (PrinoVexLNWriterLib.LotusNotesWriter)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("42589309-28AE-42AC-8737-AE0492925000")));
                            m_LNWriter.Initialize(null, m_DestionationPath, null);
                        }
                        else
                        {
                            // An existing file with an open database is opened again by path, and
                            // the field is replaced by the new handle.
                            v_objMailTemplate = m_LotusNotesSession.GetDatabase("", m_DestionationPath, false);
                            m_MailNotesDatabase = v_objMailTemplate;
                            if (m_LNWriter!=null)
                            m_LNWriter.DataBaseClose();
                            // The COM writer is rebuilt even when the file does not change, which
                            // is why AddFolder always leaves a freshly initialised writer.
                            m_LNWriter = (PrinoVexLNWriterLib.LotusNotesWriter)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("42589309-28AE-42AC-8737-AE0492925000")));
                            m_LNWriter.Initialize(null, m_DestionationPath, null);

                        }
                    }
                }
                else
                {
                    // With no session the method returns null, and callers that need a database
                    // then throw DatabaseNull.
                    m_objLogFile.LogError("LN8_5Writer","createNSF","Lotus notes session is null.");
                }
            }

            catch (Exception ex)
            {
                 m_objLogFile.LogError("LN8_5Writer", "createNSF", ex);
                 // This message text is the only sign of a full drive checked here. On a match the
                 // drive-full event is raised, and null is still returned.
                 if (ex.Message.Contains("Insufficient disk space"))
                 {
                     if (eDriveFullInfo != null)
                         eDriveFullInfo();
                 }
            }
            // Null when the session is missing or a Notes call failed before the result was set.
            // After a failed rollover m_MailNotesDatabase also stays null.
            return v_objMailTemplate;
        }

        /// <summary>
        /// Used only by the constructor. Create mode always starts a new file under the first free
        /// numbered name and never reuses an existing database. Any other mode opens the file if it
        /// exists, or creates it from the template.
        /// </summary>
        private Domino.NotesDatabase createNSF(bool p_IsLarger, Mode p_NSFFileMode)
        {
            // Unlike createNSF(bool), this overload never sets m_MailNotesDatabase to a database
            // itself. The constructor assigns its return value.
            string strmethodName = "createNSF";
            Domino.NotesDatabase v_objNotesDatabase = null;
            Domino.NotesDatabase v_objMailTemplate = null;
            String v_strMailTemplate = null;

            try
            {
                if (m_LotusNotesSession != null)
                {
                    // The constructor always passes false, so this block does not run on the
                    // constructor path.
                    if (p_IsLarger)
                    {
                        string m_tempName = null;
                        string m_tempPath = null;
                        int count = 0;

                        m_MailNotesDatabase = null;

                        m_tempName = this.m_DestionationPath;
                        m_tempPath = Path.GetDirectoryName(this.m_DestionationPath);

                        while (File.Exists(m_tempName))
                        {
                            m_tempName = m_tempPath + "\\" + m_NSFFile + "(" + ++count + ").nsf";
                        }

                        this.m_DestionationPath = m_tempName;
                    }

                    // This probe runs even after the overflow probe above. It starts from the
                    // already free name, so the name does not change.
                    if(p_NSFFileMode == Mode.Create)
                    {
                        string m_tempName = null;
                        string m_tempPath = null;
                        int count = 0;

                        m_MailNotesDatabase = null;

                        // Create mode never opens an existing file. With C:\out\Box.nsf present,
                        // the new database is C:\out\Box(1).nsf, or the next free number.
                        m_tempName = this.m_DestionationPath;
                        m_tempPath = Path.GetDirectoryName(this.m_DestionationPath);

                        while (File.Exists(m_tempName))
                        {
                            m_tempName = m_tempPath + "\\" + m_NSFFile + "(" + ++count + ").nsf";
                        }

                        this.m_DestionationPath = m_tempName;

                        // The mail template name is read from the Notes environment, so the new
                        // file gets whatever template the local client is set to.
                        v_strMailTemplate = m_LotusNotesSession.GetEnvironmentString(CommonMessageLiterals.MailTemplate, true);
                        v_objMailTemplate = m_LotusNotesSession.GetDatabase("", v_strMailTemplate.Trim(), false);
                        v_objNotesDatabase = v_objMailTemplate.CreateCopy("", m_DestionationPath, CommonMessageLiterals.Size);
                        v_objNotesDatabase.Title = CommonMessageLiterals.NSFTittle;
                        v_objMailTemplate = v_objNotesDatabase;
                        if (m_LNWriter != null)
                            m_LNWriter.DataBaseClose();
                        m_LNWriter = (PrinoVexLNWriterLib.LotusNotesWriter)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("42589309-28AE-42AC-8737-AE0492925000")));
                        m_LNWriter.Initialize(null, m_DestionationPath, null);
                    }
                    else
                    {
                        // Any mode other than Create reuses an existing file at the destination
                        // path, so new items are added to its contents.
                        if (File.Exists(m_DestionationPath))
                        {
                            // The existing file is opened as it is. Its title and template are not
                            // changed.
                            v_objMailTemplate = m_LotusNotesSession.GetDatabase("", m_DestionationPath, false);
                            if (m_LNWriter != null)
                                m_LNWriter.DataBaseClose();
                            m_LNWriter = (PrinoVexLNWriterLib.LotusNotesWriter)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("42589309-28AE-42AC-8737-AE0492925000")));
                            m_LNWriter.Initialize(null, m_DestionationPath, null);
                        }
                        else
                        {
                            // A missing file in this mode is created from the template at the
                            // given path, with no numbered suffix.
                            v_strMailTemplate = m_LotusNotesSession.GetEnvironmentString(CommonMessageLiterals.MailTemplate, true);
                            v_objMailTemplate = m_LotusNotesSession.GetDatabase("", v_strMailTemplate.Trim(), false);
                            v_objNotesDatabase = v_objMailTemplate.CreateCopy("", m_DestionationPath, CommonMessageLiterals.Size);
                            v_objNotesDatabase.Title = CommonMessageLiterals.NSFTittle;
                            v_objMailTemplate = v_objNotesDatabase;
                            if (m_LNWriter != null)
                                m_LNWriter.DataBaseClose();
                            m_LNWriter = (PrinoVexLNWriterLib.LotusNotesWriter)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("42589309-28AE-42AC-8737-AE0492925000")));
                            m_LNWriter.Initialize(null, m_DestionationPath, null);
                        }
                    }
                }
                else
                {
                    // This throw is caught by the catch below and only logged, so the constructor
                    // receives null and no exception.
                    throw new NSFWriterException(NSFErrorCode.SessionNull);
                }
            }

            catch (Exception ex)
            {
                // The SessionNull thrown above is also caught and logged here, so this overload
                // returns null rather than throwing.
                m_objLogFile.LogError("LN8_5Writer", strmethodName, ex);
                if (ex.Message.Contains("Insufficient disk space"))
                {
                    if (eDriveFullInfo != null)
                        eDriveFullInfo();
                }
            }
            // Null when the session is missing or a Notes call failed. The constructor stores that
            // null in m_MailNotesDatabase.
            return v_objMailTemplate;
        }
        /// <summary>
        /// Create NSF of Contact Names
        /// </summary>
        /// <param name="p_IsLarger"></param>
        /// <returns></returns>
        private Domino.NotesDatabase createNameNSF(bool p_IsLarger)
        {
            // The result is v_DominoObj, which the caller stores in m_NamesNotesDatabase.
            Domino.NotesDatabase v_objNotesDatabase = null;
            Domino.NotesDatabase v_DominoObj = null;
            String v_strMailTemplate = null;
            String v_strNamesTemplate = null;
            string FileName = null;
            string DirectoryName = null;

            try
            {
                FileName = m_DestionationPath;
                DirectoryName = Path.GetDirectoryName(this.m_DestionationPath);
                // The names file sits beside the current mail file. For example "C:\out\Box.nsf"
                // gives "C:\out\Box_Names.nsf", and after a mail rollover the directory is the
                // same.
                FileName = DirectoryName + "\\" + m_NSFFile + "_Names.nsf";

                if (m_LotusNotesSession != null)
                {
                    // On rollover the probe starts from the base _Names file, which exists, so the
                    // first candidate is Box_Names(1).nsf, then (2), and so on.
                    if (p_IsLarger)
                    {
                        int count = 0;
                        m_NamesNotesDatabase = null;

                        while (File.Exists(FileName))
                        {
                            FileName = DirectoryName + "\\" + m_NSFFile + "_Names(" + ++count + ").nsf";
                        }


                    }

                    // Without a rollover an existing _Names file is reused, so contacts from an
                    // earlier run in the same folder stay and new ones are added.
                    if (!File.Exists(FileName))
                    {
                        v_strMailTemplate = m_LotusNotesSession.GetEnvironmentString(CommonMessageLiterals.MailTemplate,true);
                        // The names database is copied from pernames.ntf by file name, not from
                        // the template read from the environment on the line before.
                        v_strNamesTemplate = "pernames.ntf";
                        v_DominoObj = m_LotusNotesSession.GetDatabase("", v_strNamesTemplate, false);
                        v_objNotesDatabase = v_DominoObj.CreateCopy("", FileName, CommonMessageLiterals.Size);
                        v_objNotesDatabase.Title = CommonMessageLiterals.NSFNamesTittle;
                        v_DominoObj = v_objNotesDatabase;

                    }
                    else
                    {
                        // The existing file is opened by its full path on the local machine.
                        v_DominoObj = m_LotusNotesSession.GetDatabase("", FileName, false);

                    }

                   

                }
                else
                {
                    // Unlike createNSF, SessionNull is thrown and passes the catch below, so it
                    // reaches writeContactsToNsf or writeContactsGroupToNsf.
                    throw new NSFWriterException(NSFErrorCode.SessionNull);
                }

              
            }
            catch (NSFWriterException nsfEx)
            {
                throw nsfEx;
            }
            catch (Exception ex)
            {
                // Other failures are logged and return null, which the caller turns into
                // DatabaseNull.
                m_objLogFile.LogError("LN8_5Writer","createNameNSF",ex);
               
            }
            return v_DominoObj;
        }
        /// <summary>
        /// Create NSF for Journal Entries
        /// </summary>
        /// <param name="p_IsLarger"></param>
        /// <returns></returns>
        private Domino.NotesDatabase createJournalNSF(bool p_IsLarger)
        {
            // The result is v_objMailTemplate, which the caller stores in m_JornalNotesDatabase.
            Domino.NotesDatabase v_objMailTemplate = null;
            Domino.NotesDatabase v_objNotesDatabase = null;            
            String v_strMailTemplate = null;
            string v_strJournalTemplate = "";
            string FileName = null;
            string DirectoryName = null;

            try
            {
                FileName = m_DestionationPath;
                DirectoryName = Path.GetDirectoryName(this.m_DestionationPath);
                // The journal file sits beside the mail file. For example "C:\out\Box.nsf" gives
                // "C:\out\Box_Journal.nsf".
                FileName = DirectoryName + "\\" + m_NSFFile + "_Journal.nsf";


                if (m_LotusNotesSession != null)
                {
                    if (p_IsLarger)
                    {
                        int count = 0;

                        // On rollover the probe starts from the mail file path. When that file
                        // exists, the first candidate is Box_Journal(1).nsf, then (2), and so on.
                        FileName = this.m_DestionationPath;
                        DirectoryName = Path.GetDirectoryName(this.m_DestionationPath);

                        while (File.Exists(FileName))
                        {
                            FileName = DirectoryName + "\\" + m_NSFFile + "_Journal(" + ++count + ").nsf";
                        }
                    }

                    if (!File.Exists(FileName))
                    {
                        // The journal database is copied from notebook8.ntf by file name.
                        v_strJournalTemplate = "notebook8.ntf";
                        v_strMailTemplate = m_LotusNotesSession.GetEnvironmentString(CommonMessageLiterals.JournalTemplate,true);
                        v_objMailTemplate = m_LotusNotesSession.GetDatabase("",v_strJournalTemplate, false);
                        v_objNotesDatabase = v_objMailTemplate.CreateCopy("", FileName, CommonMessageLiterals.Size);
                        v_objNotesDatabase.Title = CommonMessageLiterals.NSFJournalTittle;
                        v_objMailTemplate = v_objNotesDatabase;

                    }
                    else
                    {
                        // Without a rollover an existing _Journal file is reused and new entries
                        // are added to it.
                        v_objMailTemplate = m_LotusNotesSession.GetDatabase("", FileName, false);

                    }

                 
                }
                else
                {
                    // SessionNull passes the catch below and reaches writeJourToNsf, which
                    // rethrows it to Add.
                    throw new NSFWriterException(NSFErrorCode.SessionNull);
                }
            }
            catch (NSFWriterException nsfEx)
            {
                throw nsfEx;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "createJournalNSF",ex);
            }
            return v_objMailTemplate;

        }

        /// <summary>
        /// Write Contacts
        /// </summary>
        /// <param name="p_objContacts"></param>
        /// <param name="p_strDestinationPath"></param>
        /// <param name="p_strContactsCount"></param>
        /// <returns></returns>
        private bool writeContactsToNsf(TORTEZA.SysMessagingItems.ContactItem p_objContacts, String p_strDestinationPath, String p_strContactsCount,String p_strFolder)
        {
            // p_strDestinationPath and p_strContactsCount are passed by Add but not read here. The
            // names database location comes from m_DestionationPath.
            string v_strReplace = "";
            string p_strMainPath = "";
            string p_strFolderName = null;
            bool v_bresult = true;
            bool isLarger = false;
    

            try
            {
                // Before the first contact m_NamesNotesDatabase is null, so the path is null,
                // File.Exists returns false and checkSize reports the file as not full.
                if (m_Size != 0)
                    isLarger = checkSize(m_NamesNotesDatabase?.FilePath);
                // The names database is opened or created on the first contact, and again only
                // when it reaches the size limit.
                if (m_NamesNotesDatabase == null || isLarger)
                {
                    // createNameNSF(false) on the first contact reuses an existing _Names file if
                    // there is one. Only a full database leads to a numbered file.
                    m_NamesNotesDatabase = createNameNSF(isLarger);
                }

                if (m_NamesNotesDatabase != null)
                {
                    //Create the folder
                    p_strMainPath = p_strFolder;
                    p_strFolderName = p_strMainPath.TrimStart('\\').TrimEnd('\\');
                    // Contacts are filed under the base name. For example "\Contacts\" with
                    // m_NSFFile "Box" becomes "Box\Contacts".
                    p_strFolder = m_NSFFile + "\\" + p_strFolderName;
                    if (!string.IsNullOrEmpty(p_strFolder))
                    {
                        p_strMainPath = p_strFolder;
                        // Trim removes separators at both ends, so an empty folder gives "Box\"
                        // and then "Box".
                        p_strMainPath = p_strMainPath.Trim('\\');
                        v_strReplace = replaceCharacters(p_strMainPath);
                    }
                    else
                    { 
                        m_objLogFile.LogInformation("FOLDER PATH EMPTY");
                        v_bresult = false; 
                        return v_bresult; 
                    }
                    // The document belongs to the current names database, so a rollover above puts
                    // this contact into the new file.
                    Domino.NotesDocument v_objContactDocument = this.m_NamesNotesDatabase.CreateDocument();

                    if (v_objContactDocument != null)
                        v_bresult = assigningPropertiesToContactDoc(v_objContactDocument, p_objContacts, v_strReplace);
                    else
                        m_objLogFile.LogError("LN8_5Writer", "writeContactsToNsf", "Document Null");

                }
                else
                {
                    v_bresult = false;
                    // DatabaseNull is rethrown to Add, which catches it and reports the item as
                    // failed.
                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }
                       
            }
            catch (NSFWriterException nsfEx)
            {
                throw nsfEx;
            }
            catch (Exception ex)
            {
                v_bresult = false;
                m_objLogFile.LogError("LN8_5Writer", "writeContactsToNsf", ex);
            }
            // The result is false when the document could not be created or filed. When
            // CreateDocument returns null, the result stays true.
            return v_bresult;
        }

        /// <summary>
        /// Write Contacts Group
        /// </summary>
        /// <param name="p_objContacts"></param>
        /// <param name="p_strDestinationPath"></param>
        /// <param name="p_strContactsCount"></param>
        /// <returns></returns>
        private bool writeContactsGroupToNsf(TORTEZA.SysMessagingItems.DistListItem p_objContacts, String p_strDestinationPath, String p_strContactsCount, String p_strFolder)
        {
            string p_strMainPath = "";
            string v_strReplace = "";
            bool v_bresult = true;
            string v_strFolder = null;
            string v_strFolderName = null;
            bool isLarger = false;
            try
            {
                if (m_Size != 0)
                    isLarger = checkSize(m_NamesNotesDatabase?.FilePath);
                if (m_NamesNotesDatabase == null || isLarger)
                {
                    m_NamesNotesDatabase = createNameNSF(isLarger);
                }

                if (m_NamesNotesDatabase != null)
                {
                    //Create the folder
                    p_strMainPath = p_strFolder;
                    // Groups get no base-name prefix. "\Contacts\" becomes "Contacts", so an empty
                    // folder path returns false here rather than being filed under the base name.
                    v_strFolderName = p_strMainPath.TrimStart('\\').TrimEnd('\\');
                    v_strFolder = v_strFolderName;

                    
                    if (!string.IsNullOrEmpty(v_strFolder))
                    {
                        p_strMainPath = v_strFolder;
                        p_strMainPath = p_strMainPath.Trim('\\');
                        // The cleaned path is both the folder enabled and the folder the document
                        // is put into.
                        v_strReplace = replaceCharacters(p_strMainPath);
                    }

                    else
                    {
                        m_objLogFile.LogInformation("PATH IS EMPTY");
                        v_bresult = false; 
                        return v_bresult; 
                    }
                    // Groups are written into the same names database as contacts, after the same
                    // size check.
                    Domino.NotesDocument v_objContactDocument = this.m_NamesNotesDatabase.CreateDocument();
                    if (v_objContactDocument != null)
                        v_bresult = assigningPropertiesToContactGroupDoc(v_objContactDocument, p_objContacts, v_strReplace);
                    else
                        m_objLogFile.LogError("LN8_5Writer", "writeContactsGroupToNsf", "Document Null");
                        

                    
                }
                else
                {
                    v_bresult = false;
                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }              
            }
            catch (NSFWriterException nsfEx)
            {
                throw nsfEx;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "writeContactsGroupToNsf", ex);
                v_bresult = false;
            }
            return v_bresult;
        }
        /// <summary>
        /// Write Task
        /// </summary>
        /// <param name="p_strTaskCount"></param>
        /// <param name="obj_Task"></param>
        /// <returns></returns>
        private bool writeTaskToNsf(TORTEZA.SysMessagingItems.TaskItem obj_Task, String p_strDestinationPath, String p_strTaskCount, String p_strFolderName)
        {
            string p_strMainPath = "";
            string v_strReplace = "";
            bool v_bresult = true;
            string v_strFolderName = null;
            string v_strFolder = null;
            bool isLarger = false;
            try
            {
                // Tasks check the mail file's size by path, like mail and appointments, so any of
                // the three can trigger a rollover.
                if (m_Size != 0)
                    isLarger = checkSize(m_DestionationPath);
                if (m_MailNotesDatabase == null || isLarger)
                {
                    // A rollover here creates the new numbered file but does not re-create folders
                    // in it. The folder is enabled when the task is filed.
                    m_MailNotesDatabase = createNSF(isLarger);
                }

                if (m_MailNotesDatabase != null)
                {
                    
                    //Create the folder
                    p_strMainPath = p_strFolderName;
                    // For example "\Tasks\" becomes "Tasks". An empty or separator-only path
                    // returns false without writing.
                    v_strFolderName = p_strMainPath.TrimStart('\\').TrimEnd('\\');
                    v_strFolder = v_strFolderName;

                    
                    if (!string.IsNullOrEmpty(v_strFolder))
                    {
                        p_strMainPath = v_strFolder;
                        p_strMainPath = p_strMainPath.Trim('\\');
                        v_strReplace = replaceCharacters(p_strMainPath);
                    }
                    else
                    {
                        m_objLogFile.LogInformation("FOLDER PATH EMPTY");
                        v_bresult = false; 
                        return v_bresult; 
                    }

                    // The task document is created in the mail database, the same database that
                    // holds mail.
                    Domino.NotesDocument v_objTaskDocument = m_MailNotesDatabase.CreateDocument();
                    if(v_objTaskDocument !=null)
                        v_bresult = assigningPropertiesToTaskDoc(v_objTaskDocument, obj_Task, v_strReplace);
                    else
                        m_objLogFile.LogError("LN8_5Writer", "writeTaskToNsf", "Document Null");
                    
                   
                }
                else
                {
                    v_bresult = false;
                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }

             
            }
            catch (NSFWriterException nsfEx)
            {
                throw nsfEx;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "writeTaskToNsf", ex);
                v_bresult = false;
            }
            return v_bresult;
        }
        /// <summary>
        /// Write Cals
        /// </summary>
        /// <param name="p_objCal"></param>
        /// <param name="p_strFolder"></param>
        /// <returns></returns>
        private bool writeCalsToNsf(TORTEZA.SysMessagingItems.AppointmentItem p_objCal, String p_strFolder)
        {
            string p_strMainPath = "";
            string v_strReplace = null;
            bool v_bresult = true;
            string v_strFolderName = null;
            string v_strFolder = null;
            bool isLarger = false;
            try
            {
                // The same size check and rollover as tasks, against the mail file path.
                if (m_Size != 0)
                    isLarger = checkSize(m_DestionationPath);
                if (m_MailNotesDatabase == null || isLarger)
                {
                    m_MailNotesDatabase = createNSF(isLarger);
                }

                if (m_MailNotesDatabase != null)
                {
                    //Create the folder
                    p_strMainPath = p_strFolder;
                    // For example "\Calendar\" becomes "Calendar". An empty path returns false and
                    // no document is created.
                    v_strFolderName = p_strMainPath.TrimStart('\\').TrimEnd('\\');
                    v_strFolder = v_strFolderName;

                    
                    if (!string.IsNullOrEmpty(v_strFolder))
                    {
                        p_strMainPath = v_strFolder;
                        p_strMainPath = p_strMainPath.Trim('\\');
                        v_strReplace = replaceCharacters(p_strMainPath);
                    }
                    else
                    {
                        m_objLogFile.LogInformation("path is empty");
                        v_bresult = false; return v_bresult; 
                    }
                    // The calendar document is created in the mail database and filed into the
                    // cleaned folder.
                    Domino.NotesDocument v_objCalDocument = m_MailNotesDatabase.CreateDocument();
                    if (v_objCalDocument != null)
                        v_bresult = assigningPropertiesToCalDoc(v_objCalDocument, p_objCal, v_strReplace);
                    else
                        m_objLogFile.LogError("LN8_5Writer", "writeCalsToNsf", "Document Null");
                    
                }
                else
                {
                    v_bresult = false;
                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }

              
            }
            catch (NSFWriterException nsfEx)
            {
                throw nsfEx;
            }
            catch (Exception ex)
            {
                v_bresult = false;
                m_objLogFile.LogError("LN8_5Writer", "writeCalsToNsf", ex);
            }
            return v_bresult;
        }
        /// <summary>
        /// Write Jour
        /// </summary>
        /// <param name="p_objJournal"></param>
        /// <param name="p_strDestinationPath"></param>
        /// <param name="p_strJourCount"></param>
        /// <returns></returns>
        private bool writeJourToNsf(TORTEZA.SysMessagingItems.JournalItem p_objJournal, String p_strDestinationPath, String p_strJourCount,String p_strFolder)
        {
            string p_strMainPath = "";
            string v_strReplace = "";
            string v_strFolder = null;
            bool v_bresult = true;
            string v_strFolderName = null;
            bool isLarger = false;
            try
            {
                // Before the first journal item the database is null, so the size check sees a
                // null path and reports not full.
                if (m_Size != 0)
                    isLarger = checkSize(m_JornalNotesDatabase?.FilePath);
                if (m_JornalNotesDatabase == null || isLarger)
                {
                    // createJournalNSF(false) on the first journal item reuses an existing
                    // _Journal file when there is one.
                    m_JornalNotesDatabase = createJournalNSF(isLarger);
                }

                if (m_JornalNotesDatabase != null)
                {

                    //Create the folder
                    p_strMainPath = p_strFolder;
                    // For example "\Journal\" becomes "Journal". Unlike the other write methods,
                    // an empty path returns false without any log entry.
                    v_strFolderName = p_strMainPath.TrimStart('\\').TrimEnd('\\');
                    v_strFolder = v_strFolderName;

                    if (!string.IsNullOrEmpty(v_strFolder))
                    {
                        p_strMainPath = v_strFolder;
                        p_strMainPath = p_strMainPath.Trim('\\');
                        v_strReplace = replaceCharacters(p_strMainPath);
                    }
                    else
                    {
                        v_bresult = false; return v_bresult; 
                    }

                    // The document is created in the journal database, which lives beside the mail
                    // file.
                    Domino.NotesDocument v_objJournalDocument = m_JornalNotesDatabase.CreateDocument();
                    if (v_objJournalDocument != null)
                        v_bresult = assigningPropertiesToJourDoc(v_objJournalDocument, p_objJournal, v_strReplace);
                    else
                        m_objLogFile.LogError("LN8_5Writer", "writeJourToNsf", "Document Null");
                    
                }
                else
                {
                    v_bresult = false;
                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }

             
            }
            catch (NSFWriterException nsfEx)
            {
                // Setting v_bresult before the rethrow has no effect, since the method leaves by
                // the exception.
                v_bresult = false;
                throw nsfEx;
            }
            catch (Exception ex)
            {
                v_bresult = false;
                m_objLogFile.LogError("LN8_5Writer", "writeJourToNsf", ex);
            }
            return v_bresult;
        }
        /// <summary>
        /// Write Mail
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <param name="p_FolderPath"></param>
        /// <returns></returns>
        private bool writeMailToNsf(TORTEZA.SysMessagingItems.Mail p_objMail, String p_FolderPath)
        {
            string strMethodName = "writeMailToNsf";
            string p_strMainPath = string.Empty;
            string v_strReplace = string.Empty;
            bool v_bresult = true;
            bool isLarger = false;//for NSF overflow;


            try
            {
                // The mail file is checked before each mail, so a mail that would go into a full
                // file goes into a new numbered file instead.
                if (m_Size != 0)
                    isLarger = checkSize(m_DestionationPath);
                if (m_MailNotesDatabase == null || isLarger)
                {
                    // createNSF(false) reopens or creates the current file. createNSF(true) moves
                    // to the next free numbered file.
                    m_MailNotesDatabase = createNSF(isLarger);
                }

                if (m_MailNotesDatabase != null)
                {
                    
                    //Create the folder
                    p_strMainPath = p_FolderPath;
                    // p_FolderPath is trimmed but keeps its encoded sequences. It is passed on for
                    // the date rules, while v_strReplace is the folder the mail is filed into.
                    p_FolderPath = p_strMainPath.TrimStart('\\').TrimEnd('\\');
                    
                    String strFilePath1 = p_FolderPath;
                    if (!string.IsNullOrEmpty(strFilePath1))
                    {
                        p_strMainPath = strFilePath1;
                        p_strMainPath = p_strMainPath.Trim('\\');
                        // For example "Inbox%2FOld" becomes the folder name "Inbox_Old".
                        v_strReplace = replaceCharacters(p_strMainPath);
                    }
                    else
                    {
                        m_objLogFile.LogInformation(strMethodName + "() ->PATH IS EMPTY");
                        v_bresult = false; return v_bresult; 
                    }

                    // A new document per mail. Nothing is stored in it until the assigning method
                    // runs.
                    Domino.NotesDocument mailDoc = this.m_MailNotesDatabase.CreateDocument();

                    // Both the cleaned folder and the trimmed raw folder are passed, since the
                    // assigning method uses the raw one to choose which date items to write.
                    if (mailDoc != null)
                        v_bresult = assigningPropertiesToMailDoc(mailDoc, p_objMail, v_strReplace, p_FolderPath);
                    else
                        m_objLogFile.LogError("LN8_5Writer", strMethodName , "Document Null");
                }
                else
                {
                    v_bresult = false;
                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }

              
            }
            catch (NSFWriterException nsfEx)
            {
                throw nsfEx;
            }
            catch (Exception ex)
            {
                v_bresult = false;
                m_objLogFile.LogError("LN8_5Writer", strMethodName, ex);
            }
            return v_bresult;
        }

        /// <summary>
        /// To check the size of a database file.
        /// </summary>

        private bool checkSize(string p_strFilePath)
        {
            // Any exception, such as an invalid path, is logged and treated as not full.
            try
            {
                long v_fileSize = 0;
                // A null or missing path makes File.Exists false, so the method returns false.
                // This is how a not yet opened names or journal database is treated.
                if (File.Exists(p_strFilePath))
                {
                    FileInfo v_objFileInfo = new FileInfo(p_strFilePath);
                    // For example with m_Size 500000, a file of 499999 bytes is not full and a
                    // file of 500000 bytes is.
                    v_fileSize = v_objFileInfo.Length;
                    // The size limit is inclusive: a file whose length equals m_Size already
                    // counts as full. A missing file is never full. Callers skip this check when
                    // m_Size is 0, so 0 means no limit.
                    if (!(v_fileSize < this.m_Size))
                    {
                        return true;
                    }

                }
            }
            catch (Exception ex)
            {

                m_objLogFile.LogError("LN8_5Writer", "CheckSize", ex);
            }

            return false;
        }


        /// <summary>
        /// Assigning properties to Name DB
        /// </summary>
        /// <param name="MailDoc"></param>
        /// <param name="p_objContacts"></param>
        /// <param name="p_replace"></param>
        /// <returns></returns>
        private bool assigningPropertiesToContactDoc(Domino.NotesDocument MailDoc, TORTEZA.SysMessagingItems.ContactItem p_objContacts, String p_replace)
        {
            // Each field is set through assigningPropertiesToMail, which skips empty values, so a
            // contact without a middle name simply has no MiddleInitial item.
            Domino.NotesRichTextItem richTextItem_attch = null;
            Domino.NotesEmbeddedObject eo_attch = null;
            bool v_bresult = true;
         

            try
            {
                // An empty folder name returns false before any item is set, and nothing is saved.
                if (MailDoc != null && !string.IsNullOrEmpty(p_replace))
                {
                    // The Person form makes the document a contact for the names database
                    // template.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Form, "Person");
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.FirstName, p_objContacts.FirstName);//First name
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.MiddleInitial, p_objContacts.MiddleName);//Middle name
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.LastName, p_objContacts.LastName);//last name
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.AltFullName, p_objContacts.NickName);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Comment, p_objContacts.Body);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Department, p_objContacts.Department);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.CompanyName, p_objContacts.CompanyName);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.JobTitle, p_objContacts.JobTitle);
                    // The primary number is written under both PhoneNumber_6 and PhoneNumber.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.PhoneNumber_6, p_objContacts.PrimaryTelephoneNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficePhoneNumber, p_objContacts.BusinessTelephoneNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeFaxPhoneNumber, p_objContacts.BusinessFaxNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeCity, p_objContacts.BusinessAddressCity);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeZip, p_objContacts.BusinessAddressPostalCode);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeState, p_objContacts.BusinessAddressState);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeStreetAddress, p_objContacts.BusinessAddressStreet);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeCountry, p_objContacts.BusinessAddressCountry);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.PhoneNumber, p_objContacts.PrimaryTelephoneNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.HomePhoneNumber2, p_objContacts.Home2TelephoneNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.HomeFaxPhoneNumber, p_objContacts.HomeFaxNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.City, p_objContacts.HomeAddressCity);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Country, p_objContacts.HomeAddressCountry);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Zip, p_objContacts.HomeAddressPostalCode);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.State, p_objContacts.HomeAddressState);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.StreetAddress, p_objContacts.HomeAddressStreet);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OtherCity, p_objContacts.OtherAddressCity);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OtherCountry, p_objContacts.OtherAddressCountry);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OtherZip, p_objContacts.OtherAddressPostalCode);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OtherState, p_objContacts.OtherAddressState);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OtherStreetAddress, p_objContacts.OtherAddressStreet);
                    // Email3Address goes to MailAddress, while the first two addresses go to the
                    // display items.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.MailAddress, p_objContacts.Email3Address);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.dspEmail1, p_objContacts.Email1Address);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.dspEmail2, p_objContacts.Email2Address);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.MiscPhone1, p_objContacts.Email1Address);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.MiscPhone2, p_objContacts.Email2Address);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.CellPhoneNumber, p_objContacts.MobileTelephoneNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Spouse, p_objContacts.Spouse);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.ManagerName, p_objContacts.ManagerName);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.AssistantName, p_objContacts.AssistantName);
                    // DateTime.MinValue stands for no date, so an unset birthday or anniversary
                    // writes no item.
                    if (p_objContacts.Birthday != DateTime.MinValue)
                        MailDoc.AppendItemValue(CommonContactsLiterals.BirthdayDate, p_objContacts.Birthday);
                    if (p_objContacts.Anniversary != DateTime.MinValue)
                        MailDoc.AppendItemValue(CommonContactsLiterals.AniversryDate, p_objContacts.Anniversary);

                    // Each attachment is written to an "Attach" folder next to the destination,
                    // embedded, then deleted. A failed write is only logged, so EmbedObject then
                    // fails and that attachment alone is skipped.
                    if (p_objContacts.Attachments != null)
                    {
                        if (p_objContacts.Attachments.Count > 0)
                        {
                            // One rich text item holds every attachment, and each embedded file is
                            // appended to it.
                            richTextItem_attch = MailDoc.CreateRichTextItem(CommonItemLiterals.Attachment);
                            for (int i = 0; i < p_objContacts.Attachments.Count; i++)
                            {
                                try
                                {
                                    Attachment objAttachment = (Attachment)p_objContacts.Attachments[i];
                                    // The temporary folder is "Attach" beside the current mail
                                    // file, even for contacts written into the names database.
                                    String str = Path.GetDirectoryName(this.m_DestionationPath);
                                    str = str + Path.DirectorySeparatorChar + "Attach";
                                    if (!Directory.Exists(str))
                                    {
                                        Directory.CreateDirectory(str);
                                    }

                                    // getAttachmentPath throws IOException for a name that escapes
                                    // the folder, which the attachment catch logs before moving on
                                    // to the next one.
                                    str = getAttachmentPath(str, objAttachment.FileName);
                                    byte[] AttData = objAttachment.AsArray;
                                    try
                                    {
                                        System.IO.File.WriteAllBytes(str, AttData);
                                    }
                                    catch (Exception exWriteAllBytes)
                                    {
                                        m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToContactDoc", "Exception in write bytes", exWriteAllBytes);
                                    }
                                    // The file is embedded from the temporary path under the
                                    // Attachment item name, and its name inside the document comes
                                    // from that path.
                                    eo_attch = richTextItem_attch.EmbedObject(Domino.EMBED_TYPE.EMBED_ATTACHMENT, "", str, CommonItemLiterals.Attachment);

                                    // The temporary copy is deleted once embedded, so the Attach
                                    // folder does not collect files.
                                    if (File.Exists(str))
                                        File.Delete(str);
                                }
                                catch (Exception exAtt)
                                {
                                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToContactDoc", exAtt);
                                }

                            }
                        }
                    }

                    // The document is saved before it is put into a folder, and the third argument
                    // marks it read.
                    MailDoc.Save(false, false, true);
                    
                    // The folder must be enabled before PutInFolder, and the document must be
                    // saved before it is filed.
                    this.m_NamesNotesDatabase.EnableFolder(p_replace);
                    // True as the second argument creates the folder if it is missing.
                    MailDoc.PutInFolder(p_replace, true);
                    // Returns straight away. v_bresult is only used on the failure paths.
                    return true;
                }
                else
                {
                    v_bresult = false;

                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToContactDoc", "DOCUMENT is null OR FOLDERPATH is null");

                }
                    


            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToContactDoc", ex);
                v_bresult = false;
            }
            return v_bresult;
        }

        /// <summary>
        /// Assigning properties To Contact Group DB
        /// </summary>
        /// <param name="MailDoc"></param>
        /// <param name="p_objContactGroup"></param>
        /// <param name="p_replace"></param>
        /// <returns></returns>
        private bool assigningPropertiesToContactGroupDoc(Domino.NotesDocument MailDoc, TORTEZA.SysMessagingItems.DistListItem p_objContactGroup, String p_replace)
        {
            bool v_bresult = true;

            try
            {
                if (MailDoc != null && !string.IsNullOrEmpty(p_replace))
                {
                    // Group documents set both Type and Form to the group value.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Type, CommonContactsLiterals.Group);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Form, CommonContactsLiterals.Group);
                    // DLName goes into ListName, and assigningPropertiesToMail skips it when
                    // empty.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.ListName, p_objContactGroup.DLName);
                    // The group needs a "DisplayName" entry in the custom properties. If it is
                    // missing, ToString throws and the whole group is reported as failed.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.DisplayName, p_objContactGroup.m_objCustomPropertiesHash["DisplayName"].ToString());
                    // Saved before it is put into a folder, and marked read like contacts.
                    MailDoc.Save(false, false, true);
                    this.m_NamesNotesDatabase.EnableFolder(p_replace);
                    MailDoc.PutInFolder(p_replace,true);
                }
                else
                {
                    v_bresult = false;
                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToContactGroupDoc", "DOCUMENT is null OR FOLDERPATH is null");
                }
                    

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToContactGroupDoc", ex);
                v_bresult = false;
            }
            return v_bresult;
        }
        /// <summary>
        /// Assigning properties To Task
        /// </summary>
        /// <param name="TaskDoc"></param>
        /// <param name="obj_Task"></param>
        /// <param name="p_replace"></param>
        /// <returns></returns>
        private bool assigningPropertiesToTaskDoc(Domino.NotesDocument TaskDoc, TORTEZA.SysMessagingItems.TaskItem obj_Task, String p_replace)
        {
            bool v_bresult = true;
            Domino.NotesRichTextItem richTextItem_attch = null;
            Domino.NotesEmbeddedObject eo_attch = null;
            Domino.NotesRichTextItem doc_Body = null;
            try
            {
                if (TaskDoc != null && !string.IsNullOrEmpty(p_replace))
                {
                    // The subject is skipped when empty, and the body below is always created.
                    TaskDoc = assigningPropertiesToMail(TaskDoc, CommonItemLiterals.Subject, obj_Task.Subject);

                    // The body is a rich text item with the task text appended as plain text.
                    doc_Body = TaskDoc.CreateRichTextItem(CommonItemLiterals.Body);
                    doc_Body.AppendText(obj_Task.Body);
                    TaskDoc = assigningPropertiesToMail(TaskDoc, CommonItemLiterals.Form, "Task");
                    // A start or due date equal to DateTime.MinValue is treated as unset and no
                    // item is written.
                    if (obj_Task.StartDate != System.DateTime.MinValue)
                    {
                        TaskDoc.AppendItemValue(CommonItemLiterals.STARTDATE, obj_Task.StartDate);

                    }
                    if (obj_Task.DueDate != System.DateTime.MinValue)
                    {
                        TaskDoc.AppendItemValue(CommonTaskLiterals.DueDate, obj_Task.DueDate);

                    }

                    // The sender address goes to From only when it is not empty.
                    if (!string.IsNullOrEmpty(obj_Task.SenderEmailAddress))
                    {

                        TaskDoc.AppendItemValue(CommonItemLiterals.From, obj_Task.SenderEmailAddress);
                    }
                    if (obj_Task.Importance >= 0)
                    {
                        // Only importance 0 and 2 set a value, as "3" and "1". Any other value
                        // writes no importance item.
                        switch (obj_Task.Importance)
                        {
                            case 0:
                                TaskDoc.AppendItemValue(CommonTaskLiterals.Importance, "3");
                                break;
                            case 2:
                                TaskDoc.AppendItemValue(CommonTaskLiterals.Importance, "1");
                                break;
                        }
                    }


                    if (obj_Task.Attachments != null)
                    {
                        if (obj_Task.Attachments.Count > 0)
                        {
                            // All task attachments share one rich text item, as with the other
                            // item types.
                            richTextItem_attch = TaskDoc.CreateRichTextItem(CommonItemLiterals.Attachment);
                            for (int i = 0; i < obj_Task.Attachments.Count; i++)
                            {
                                try
                                {
                                    Attachment objAttachment = (Attachment)obj_Task.Attachments[i];
                                    // Attachments are staged in the Attach folder beside the
                                    // current mail file.
                                    String str = Path.GetDirectoryName(this.m_DestionationPath);
                                    str = str + Path.DirectorySeparatorChar + "Attach";
                                    if (!Directory.Exists(str))
                                    {
                                        Directory.CreateDirectory(str);
                                    }
                                    str = getAttachmentPath(str, objAttachment.FileName);
                                    byte[] AttData = objAttachment.AsArray;
                                    try
                                    {
                                        System.IO.File.WriteAllBytes(str, AttData);
                                    }
                                    catch (Exception exWriteAllBytes)
                                    {
                                        m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToTaskDoc", "Exception in write bytes", exWriteAllBytes);
                                    }
                                    eo_attch = richTextItem_attch.EmbedObject(Domino.EMBED_TYPE.EMBED_ATTACHMENT, "", str, CommonItemLiterals.Attachment);
                                    if (File.Exists(str))
                                        File.Delete(str);

                                }
                                catch (Exception exAtt)
                                {
                                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToTaskDoc", exAtt);
                                }
                            }
                        }
                    }
                    // Save, enable the folder, then file: the same order the other item types use.
                    TaskDoc.Save(false, false, true);
                    this.m_MailNotesDatabase.EnableFolder(p_replace);
                    TaskDoc.PutInFolder(p_replace, true);
                }
                else
                {
                    v_bresult = false;
                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToTaskDoc", "Document object is null");
                }
               
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToTaskDoc", ex);
                v_bresult = false;
            }
            return v_bresult;

        }

        /// <summary>
        /// Assigning properties To Mail
        /// </summary>
        /// <param name="MailDoc"></param>
        /// <param name="p_objMail"></param>
        /// <param name="p_replace"></param>
        /// <returns></returns>
        private bool assigningPropertiesToMailDoc(Domino.NotesDocument MailDoc, TORTEZA.SysMessagingItems.Mail p_objMail, String p_replace, string p_strFolder)
        {
            bool v_bresult = true;
            Domino.NotesRichTextItem richTextItem_attch = null;
            Domino.NotesEmbeddedObject eo_attch = null;
            string[] strTo;
            string[] strBcc;
            string[] strCC;
            Domino.NotesRichTextItem doc_Body = null;
            try
            {
                if (MailDoc != null && !string.IsNullOrEmpty(p_replace))
                {
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Subject, p_objMail.Subject);

                    // The recipients are split on semicolons. "a@x;b@y" gives two values, and a
                    // trailing semicolon adds an empty last value.
                    if (!string.IsNullOrEmpty(p_objMail.To))
                    {
                        strTo = p_objMail.To.Split(';');
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonMailLiterals.SendTo, strTo);
                    }
                    if (!string.IsNullOrEmpty(p_objMail.BCC))
                    {
                        strBcc = p_objMail.BCC.Split(';');
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonMailLiterals.BlindCopyTo, strBcc);
                    }

                    if (!string.IsNullOrEmpty(p_objMail.CC))
                    {
                        strCC = p_objMail.CC.Split(';');
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonMailLiterals.CopyTo, strCC);
                    }

                    // The body is written as plain text into a rich text item, with no HTML
                    // formatting.
                    string strbody = p_objMail.Body;
                    doc_Body = MailDoc.CreateRichTextItem(CommonItemLiterals.Body);
                    doc_Body.AppendText(strbody);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.From, p_objMail.SenderEmailAddress);
                    // Form and Type are both set to the memo value, so the document opens as a
                    // normal mail.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Form, CommonMailLiterals.Memo);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Type, CommonMailLiterals.Memo);
                    // Importance 0 writes the low delivery priority, 2 writes the high priority
                    // plus Importance "1", and 1 writes nothing.
                    if (p_objMail.Importance >= 0)
                    {
                        switch (p_objMail.Importance)
                        {
                            case 0:
                                MailDoc.AppendItemValue(CommonMailLiterals.DeliveryPriority, CommonMailLiterals.Importance_L);
                                break;
                            case 2:
                                MailDoc.AppendItemValue(CommonMailLiterals.DeliveryPriority, CommonMailLiterals.Importance_H);
                                MailDoc.AppendItemValue(CommonMailLiterals.Importance, "1");
                                break;
                        }
                    }
                    // Sensitivity 1, 2 and 3 all write the same two items. Sensitivity 0 writes
                    // none.
                    if (p_objMail.Sensitivity >= 0)
                    {
                        switch (p_objMail.Sensitivity)
                        {
                            case 1:
                                MailDoc.AppendItemValue(CommonMailLiterals.KeepPrivate, "1");
                                MailDoc.AppendItemValue(CommonMailLiterals.OrgConfidential, "1");
                                break;
                            case 2:
                                MailDoc.AppendItemValue(CommonMailLiterals.KeepPrivate, "1");
                                MailDoc.AppendItemValue(CommonMailLiterals.OrgConfidential, "1");
                                break;
                            case 3:
                                MailDoc.AppendItemValue(CommonMailLiterals.KeepPrivate, "1");
                                MailDoc.AppendItemValue(CommonMailLiterals.OrgConfidential, "1");
                                break;
                        }
                    }
                    // ComputeWithForm runs before the date items below are appended, so those
                    // values are added after the form formulas have run. In the calendar path it
                    // runs after all items instead.
                    MailDoc.ComputeWithForm(true, false);
                    // p_strFolder is the trimmed raw folder. For example "Inbox\Drafts" gives the
                    // last segment "Drafts", which matches the DRAFTS case.
                    string[] path = p_strFolder.Split('\\');
                    // An empty last segment writes no date items at all.
                    if (!string.IsNullOrEmpty(path[path.Length - 1]))
                    {
                        // The date items depend only on the last folder segment. "SentItems" gets
                        // only the posted date, and "Drafts" gets the creation time as both the
                        // created and display date. Any other folder gets the received time, plus
                        // the sent time when one is set.
                        switch (path[path.Length - 1].ToUpper())
                        {
                            case "SENTITEMS":
                                MailDoc.AppendItemValue(CommonMailLiterals.PostedDate, p_objMail.SentOn);
                                break;
                            case "DRAFTS":
                                MailDoc.AppendItemValue(CommonMailLiterals.DocCreatedDate, p_objMail.CreationTime);
                                MailDoc.AppendItemValue(CommonMailLiterals.DisplayDate, p_objMail.CreationTime);
                                break;
                            default:
                                MailDoc.AppendItemValue(CommonMailLiterals.DeliveredDate, p_objMail.ReceivedDateTime);
                                if (p_objMail.SentOn != System.DateTime.MinValue)
                                    MailDoc.AppendItemValue(CommonMailLiterals.PostedDate, p_objMail.SentOn);
                                break;
                        }
                    }
                    
                    if (p_objMail.Attachments != null)
                    {
                        if (p_objMail.Attachments.Count > 0)
                        {
                            // All mail attachments go into one Attachment rich text item.
                            richTextItem_attch = MailDoc.CreateRichTextItem(CommonItemLiterals.Attachment);
                            for (int i = 0; i < p_objMail.Attachments.Count; i++)
                            {
                                try
                                {
                                    Attachment objAttachment = (Attachment)p_objMail.Attachments[i];
                                    // The temporary file path is under Attach beside the current
                                    // mail file, so after a rollover it follows the new file's
                                    // directory.
                                    String str = Path.GetDirectoryName(this.m_DestionationPath);
                                    str = str + Path.DirectorySeparatorChar + "Attach";
                                    if (!Directory.Exists(str))
                                    {
                                        Directory.CreateDirectory(str);
                                    }
                                    str = getAttachmentPath(str, objAttachment.FileName);
                                    byte[] AttData = objAttachment.AsArray;
                                    try
                                    {
                                        System.IO.File.WriteAllBytes(str, AttData);
                                    }
                                    catch (Exception exWriteAllBytes)
                                    {
                                        m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToMailDoc", "Exception in write bytes", exWriteAllBytes);
                                    }
                                    // If WriteAllBytes failed above, the file is missing and
                                    // EmbedObject throws, so only this attachment is lost.
                                    eo_attch = richTextItem_attch.EmbedObject(Domino.EMBED_TYPE.EMBED_ATTACHMENT, "", str, CommonItemLiterals.Attachment);
                                    if (File.Exists(str))
                                        File.Delete(str);

                                }
                                catch (Exception exAtt)
                                {
                                    string att= p_objMail.Attachments[i].ToString();
                                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToMailDoc", exAtt);
                                }

                            }
                        }
                    }
                    // The read state of the source mail decides the mark-read flag on Save, and
                    // the folder filing is the same in both branches.
                    if (p_objMail.UnRead)
                    {
                        // The third Save argument is the mark-read flag. Unread mails are saved
                        // without it, so they stay unread in the Notes database, while read mails
                        // are marked read.
                        MailDoc.Save(false, false, false);
                        this.m_MailNotesDatabase.EnableFolder(p_replace);
                        MailDoc.PutInFolder(p_replace, true);
                    }
                    else
                    {
                        MailDoc.Save(false, false, true);
                        this.m_MailNotesDatabase.EnableFolder(p_replace);
                        MailDoc.PutInFolder(p_replace, true);
                    }
                }
                else
                {
                    v_bresult = false;
                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToMailDoc", "Document object is null or folder path null");
                   
                }

                // The document and last attachment objects are released after filing. Only the
                // last embedded object is held, since eo_attch is overwritten on each loop.
                if (Marshal.IsComObject(MailDoc))
                    Marshal.ReleaseComObject(MailDoc);
                // Only the last embedded object is held, since eo_attch is overwritten on each
                // loop pass.
                if (eo_attch != null && Marshal.IsComObject(eo_attch))
                    Marshal.ReleaseComObject(eo_attch);
                if (richTextItem_attch != null && Marshal.IsComObject(richTextItem_attch))
                    Marshal.ReleaseComObject(richTextItem_attch);

            }
            catch (Exception ex)
            {
                // Any exception, including from Save or PutInFolder, makes this mail fail.
                v_bresult = false;
                m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToMailDoc", ex);
            }
            return v_bresult;
        }

        /// <summary>
        /// Assigining property to Mail File
        /// </summary>
        /// <param name="CalDoc"></param>
        /// <param name="p_objCal"></param>
        /// <param name="p_replace"></param>
        /// <returns></returns>
        private bool assigningPropertiesToCalDoc(Domino.NotesDocument CalDoc, TORTEZA.SysMessagingItems.AppointmentItem p_objCal, String p_replace)
        {
            bool v_bresult = true;
            Domino.NotesRichTextItem richTextItem_attch = null;
            Domino.NotesEmbeddedObject eo_attch = null;
            Domino.NotesRichTextItem doc_Body = null;
            string[] strFyiAttendees;
            string[] strReqAttendees;
            string[] strOptAttendees;
            try
            {
                if (CalDoc != null && !string.IsNullOrEmpty(p_replace))
                {
                    
                    // Calendar documents get subject, body and sender like mail, plus the chair
                    // items.
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonItemLiterals.Subject, p_objCal.Subject);
                    string strbody = p_objCal.Body;
                    doc_Body = CalDoc.CreateRichTextItem(CommonItemLiterals.Body);
                    doc_Body.AppendText(strbody);
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonItemLiterals.From, p_objCal.SenderEmailAddress);
                    // The sender is written as both the chair and the alternate chair.
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.AltChair, p_objCal.SenderEmailAddress);
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.Chair, p_objCal.SenderEmailAddress);
                    // CC and BCC are written as single strings, not split on semicolons like the
                    // attendee lists below.
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.CopyTo, p_objCal.CC);
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.BlindCopyTo, p_objCal.BCC);
                    
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonItemLiterals.Form, "Appointment");
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonItemLiterals.Type, "Appointment");
                    // Resources go into all four FYI attendee items, split on semicolons.
                    if (p_objCal.Resources != null && p_objCal.Resources != "")
                    {
                        strFyiAttendees = p_objCal.Resources.Split(';');
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.AltFYINames, strFyiAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.FYIAttendees, strFyiAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.INetFYINames, strFyiAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.tmpFYIAttendees, strFyiAttendees);
                    }
                    // Required attendees go into four items. Optional attendees below go into
                    // three, since no plain optional item is written.
                    if (!string.IsNullOrEmpty(p_objCal.RequiredAttendees))
                    {
                        strReqAttendees = p_objCal.RequiredAttendees.Split(';');
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.RequiredAttendees, strReqAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.AltRequiredNames, strReqAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.INetRequiredNames, strReqAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.tmpRequiredAttendees, strReqAttendees);
                    }
                    if (!string.IsNullOrEmpty(p_objCal.OptionalAttendees))
                    {
                        strOptAttendees = p_objCal.OptionalAttendees.Split(';');
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.AltOptionalNames, strOptAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.INetOptionalNames, strOptAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.tmpOptionalAttendees, strOptAttendees);
                    }

                    CalDoc.AppendItemValue(CommonCalLiterals.AppointmentType, "0");//defining as Appointment type in lotus
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.Location, p_objCal.Location);
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonItemLiterals.Categories, p_objCal.Categories);
                    // The start time goes into the calendar, start date-time, start date and start
                    // time items, and the end time into the three end items.
                    CalDoc.AppendItemValue(CommonItemLiterals.CalendarDateTime, p_objCal.Start);
                    CalDoc.AppendItemValue(CommonItemLiterals.STARTDATETIME, p_objCal.Start);
                    CalDoc.AppendItemValue(CommonItemLiterals.EndDateTime, p_objCal.End);
                    CalDoc.AppendItemValue(CommonItemLiterals.STARTDATE, p_objCal.Start);
                    CalDoc.AppendItemValue(CommonItemLiterals.EndDate, p_objCal.End);
                    CalDoc.AppendItemValue(CommonItemLiterals.StartTime, p_objCal.Start);
                    CalDoc.AppendItemValue(CommonItemLiterals.EndTime, p_objCal.End);
                    // A reminder writes the alarm flag, the minutes before start as the offset,
                    // and "M" as the unit, so 15 minutes gives offset 15 with unit M.
                    if (p_objCal.ReminderSet)
                    {
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.Alarm, "1");
                        CalDoc.AppendItemValue(CommonCalLiterals.AlarmOffset, p_objCal.ReminderMinutesBeforeStart);
                        CalDoc.AppendItemValue(CommonCalLiterals.AlarmUnit, "M");
                    }

                    // Recurrence items are added before the final ComputeWithForm, so the form
                    // sees them.
                    setReccurringEntries(ref CalDoc, p_objCal);

                    if (p_objCal.Attachments != null)
                    {
                        if (p_objCal.Attachments.Count > 0)
                        {
                            // Attachments are added after the recurrence items and before the form
                            // is computed.
                            richTextItem_attch = CalDoc.CreateRichTextItem(CommonItemLiterals.Attachment);

                            for (int i = 0; i < p_objCal.Attachments.Count; i++)
                            {
                                try
                                {
                                    Attachment objAttachment = (Attachment)p_objCal.Attachments[i];
                                    String str = Path.GetDirectoryName(this.m_DestionationPath);
                                    str = str + Path.DirectorySeparatorChar + "Attach";
                                    if (!Directory.Exists(str))
                                    {
                                        Directory.CreateDirectory(str);
                                    }
                                    str = getAttachmentPath(str, objAttachment.FileName);
                                    byte[] AttData = objAttachment.AsArray;
                                    try
                                    {
                                        System.IO.File.WriteAllBytes(str, AttData);
                                    }
                                    catch (Exception exWriteAllBytes)
                                    {
                                        m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToCalDoc", "Exception in write bytes", exWriteAllBytes);
                                    }
                                    eo_attch = richTextItem_attch.EmbedObject(Domino.EMBED_TYPE.EMBED_ATTACHMENT, "", str, CommonItemLiterals.Attachment);
                                    if (File.Exists(str))
                                        File.Delete(str);

                                }
                                catch (Exception exAtt)
                                {
                                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToCalDoc", exAtt);
                                }

                            }
                        }
                    }


                    // ComputeWithForm runs after every item is appended, so the appointment form's
                    // formulas see the dates, attendees and recurrence items.
                    CalDoc.ComputeWithForm(true, false);
                    CalDoc.Save(false, false, true);
                    this.m_MailNotesDatabase.EnableFolder(p_replace);
                    CalDoc.PutInFolder(p_replace, true);
                }
                else
                {
                    v_bresult = false;
                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToCalDoc", "Document object is null or folder path is null");
                   
                }
                
                // The calendar document is released after filing. When the document was null at
                // entry this call sees null, and Marshal.IsComObject then throws, which the catch
                // logs as a failure.
                if (Marshal.IsComObject(CalDoc))
                    Marshal.ReleaseComObject(CalDoc);
                if (eo_attch != null && Marshal.IsComObject(eo_attch))
                    Marshal.ReleaseComObject(eo_attch);
                if (richTextItem_attch != null && Marshal.IsComObject(richTextItem_attch))
                    Marshal.ReleaseComObject(richTextItem_attch);

            }
            catch (Exception ex)
            {
              
                m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToCalDoc", ex);
                v_bresult = false;
            }
            return v_bresult;
        }

        /// <summary>
        /// Assigining property to Journal File
        /// </summary>
        /// <param name="MailDoc"></param>
        /// <param name="p_objJournal"></param>
        /// <param name="p_replace"></param>
        /// <returns></returns>
        private bool assigningPropertiesToJourDoc(Domino.NotesDocument MailDoc, TORTEZA.SysMessagingItems.JournalItem p_objJournal, String p_replace)
        {
            Domino.NotesRichTextItem richTextItem_attch = null;
            Domino.NotesEmbeddedObject eo_attch = null;
            bool v_bresult = true;
            try
            {
                if (MailDoc != null && !string.IsNullOrEmpty(p_replace))
                {
                    // The journal entry form is set first, and each value below is skipped when
                    // empty.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Form, CommonJournalLiterals.JournalEntry);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Subject, p_objJournal.Subject);
                    // Unlike the other item types, the journal body is a plain text item, not rich
                    // text.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Body, p_objJournal.Body);
                    // The dates are stored as text using the current culture's DateTime.ToString
                    // format, not as date items.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonJournalLiterals.DairyDate, p_objJournal.Start.ToString());
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonJournalLiterals.TimeCreated, p_objJournal.CreationTime.ToString());
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Categories, p_objJournal.Categories);
                    
                    if (p_objJournal.Attachments != null)
                    {
                        if (p_objJournal.Attachments.Count > 0)
                        {
                            // Journal attachments use the same staging folder beside the mail
                            // file, although the document lives in the journal database.
                            richTextItem_attch = MailDoc.CreateRichTextItem(CommonItemLiterals.Attachment);
                            for (int i = 0; i < p_objJournal.Attachments.Count; i++)
                            {
                                try
                                {
                                    Attachment objAttachment = (Attachment)p_objJournal.Attachments[i];

                                    String str = Path.GetDirectoryName(this.m_DestionationPath);
                                    str = str + Path.DirectorySeparatorChar + "Attach";
                                    if (!Directory.Exists(str))
                                    {
                                        Directory.CreateDirectory(str);
                                    }
                                    str = getAttachmentPath(str, objAttachment.FileName);
                                    byte[] AttData = objAttachment.AsArray;
                                    try
                                    {
                                        System.IO.File.WriteAllBytes(str, AttData);
                                    }
                                    catch (Exception exWriteAllBytes)
                                    {
                                        m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToJourDoc", "Exception in write bytes", exWriteAllBytes);
                                    }
                                    eo_attch = richTextItem_attch.EmbedObject(Domino.EMBED_TYPE.EMBED_ATTACHMENT, "", str, CommonItemLiterals.Attachment);
                                    if (File.Exists(str))
                                        File.Delete(str);

                                }
                                catch (Exception exAtt)
                                {
                                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToJourDoc", exAtt);
                                }

                            }
                        }
                    }
                    // Saved, then filed in the journal database under the cleaned folder name.
                    MailDoc.Save(false, false, true);
                    this.m_JornalNotesDatabase.EnableFolder(p_replace);
                    MailDoc.PutInFolder(p_replace, true);
                }
                else
                {
                    v_bresult = false;
                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToJourDoc", "Document object is null or folder path is null");
                    
                }
                    

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToJourDoc", ex);
                v_bresult = false;
            }
            return v_bresult;
        }


        /// <summary>
        /// Assigining property to different object
        /// </summary>
        /// <param name="MailDoc"></param>
        /// <param name="p_fieldName"></param>
        /// <param name="p_fieldValue"></param>
        /// <returns></returns>
        private Domino.NotesDocument assigningPropertiesToMail(Domino.NotesDocument MailDoc, String p_fieldName, String p_fieldValue)
        {
            // Null or empty values are not written and are logged as errors under the field name.
            // The document is returned either way, so chained calls keep working.
            try
            {
                if (!string.IsNullOrEmpty(p_fieldValue))
                {
                    // AppendItemValue adds a new item even if one with the same name exists, which
                    // is why each field is set only once per document.
                    MailDoc.AppendItemValue(p_fieldName, p_fieldValue);
                }
                else
                {
                    m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToMail", "field value null "+ p_fieldName);
                }
                    

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToMail", ex);
            }
            // The same document reference is returned, so the reassignment done by callers does
            // not change which document they hold.
            return MailDoc;
        }

        /// <summary>
        /// Assigining property to different object
        /// </summary>
        /// <param name="MailDoc"></param>
        /// <param name="p_fieldName"></param>
        /// <param name="p_fieldValue"></param>
        /// <returns></returns>
        private Domino.NotesDocument assigningPropertiesToMail(Domino.NotesDocument MailDoc, String p_fieldName, String[] p_fieldValue)
        {
            // This overload does no empty check, so an array with empty entries, or a null array,
            // is passed straight to AppendItemValue.
            try
            {
                // The string array becomes a multi-value item, one value per recipient or
                // attendee.
                MailDoc.AppendItemValue(p_fieldName, p_fieldValue);

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "assigningPropertiesToMail(field array)", ex);
            }
            return MailDoc;
        }
        #endregion Delegate Methodes

        #region Common Methodes
        /// <summary>
        /// Used to load Domino architecture dlls
        /// </summary>
        private static void loadRequiredAssemblies()
        {
        }

        /// <summary>
        /// Read Registry to get version of lotus notes .
        /// </summary>
        /// <returns></returns>
        private static string readRegistry()
        {
            // productVersion stays null when the key has no values or an exception other than
            // NSFWriterException is caught, and loadDominoAssembly then throws VersionNull.
            string productVersion = null;
            string keyName = @"Lotus.NotesSession\CurVer";
            try
            {
                // The key opened is the CurVer key of the session class under HKEY_CLASSES_ROOT.
                RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(keyName);
                if (key == null)
                {
                    // A missing key throws VersionNull, which the catch below passes to the
                    // caller.
                    throw new NSFWriterException(NSFErrorCode.VersionNull);
                }
                String[] keyValueNames = key.GetValueNames();
                // Only the first value name returned is read. Its text, such as
                // "Lotus.NotesSession.7.0", is what the switch in loadDominoAssembly compares
                // against.
                foreach (string valueName in keyValueNames)
                {
                    productVersion = key.GetValue(valueName).ToString();
                    break;
                }
            }
           
            catch (NSFWriterException nsfEx)
            {
                throw nsfEx;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "readRegistry", ex);
            }
            return productVersion;
        }
        /// <summary>
        /// Register Lotus notes dlls.
        /// </summary>
        /// <param name="dllName"></param>
        internal static bool RegisterCOMdll(string dllName)
        {
            // Every file is copied from the folder of the executing assembly into the Notes
            // program folder named by the registry Path value.
            try
            {
                string sourceFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), dllName);
                // A missing registry value gives null, the next line throws, and the method logs
                // the error and returns false.
                object lotusNotesPath = Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Lotus\Notes\", "Path", null);
                string destinationFilePath = Path.Combine(lotusNotesPath.ToString(), "PrinoVexLNWriter.dll");
                // Each copy overwrites the target and runs only when the source file exists, so a
                // missing source leaves any earlier copy in place.
                if (File.Exists(sourceFilePath))
                    File.Copy(sourceFilePath, destinationFilePath, true);


                sourceFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "lcppn.dll");
                destinationFilePath = Path.Combine(lotusNotesPath.ToString(), "lcppn.dll");
                if (File.Exists(sourceFilePath))
                    File.Copy(sourceFilePath, destinationFilePath, true);

                // The helper library files are copied alongside the DLLs in the Notes program
                // folder.
                sourceFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ChilkatRelDll.lib");
                destinationFilePath = Path.Combine(lotusNotesPath.ToString(), "ChilkatRelDll.lib");
                if (File.Exists(sourceFilePath))
                    File.Copy(sourceFilePath, destinationFilePath, true);

                sourceFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "CkBaseRelDll.lib");
                destinationFilePath = Path.Combine(lotusNotesPath.ToString(), "CkBaseRelDll.lib");
                if (File.Exists(sourceFilePath))
                    File.Copy(sourceFilePath, destinationFilePath, true);

                sourceFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "lcppn80.dll");
                destinationFilePath = Path.Combine(lotusNotesPath.ToString(), "lcppn80.dll");
                if (File.Exists(sourceFilePath))
                    File.Copy(sourceFilePath, destinationFilePath, true);

                // Registration runs even when the copy was skipped, against whatever file is at
                // the destination.
                destinationFilePath = Path.Combine(lotusNotesPath.ToString(), "PrinoVexLNWriter.dll");
                // The /s switch makes regsvr32 silent, so no dialog waits for a user, and the path
                // is quoted for folders with spaces.
                var args = "/s " + "\"" + destinationFilePath + "\"";
                Process regSvr = new Process();
                regSvr.StartInfo.FileName = "regsvr32.exe";
                regSvr.StartInfo.Arguments = args;
                regSvr.StartInfo.UseShellExecute = false;
                regSvr.StartInfo.CreateNoWindow = true;
                // Standard output is redirected and not read.
                regSvr.StartInfo.RedirectStandardOutput = true;
                regSvr.Start();
                // The method blocks until regsvr32 exits. Its exit code is not checked, so true
                // means only that no exception occurred.
                regSvr.WaitForExit();
                regSvr.Close();
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "RegisterCOMdll", ex);
                return false;
            }
        }
        /// <summary>
        /// Register LN dlls.
        /// </summary>
        private static void registerDll()
        {
            try
            {
                string v_value = "true";
                // v_value is a constant, so this block always runs.
                if (Convert.ToBoolean(v_value))
                {
                    // The Notes program folder comes from the same registry value that
                    // RegisterCOMdll uses, and a missing value throws on ToString and is logged.
                    object v_dllPath = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Lotus\Notes\", "Path", null);

                    string strProcessorDLL = v_dllPath.ToString();
                    bool v_bresult = false;
                    // If the writer DLL is not already present, the Notes folder path itself is
                    // passed on, and RegisterLNCOM combines file names onto it.
                    if (File.Exists(Path.Combine(strProcessorDLL, "PrinoVexLNWriter.dll")))
                    {
                        strProcessorDLL = Path.Combine(strProcessorDLL, "PrinoVexLNWriter.dll");
                    }
                    if (!string.IsNullOrEmpty(strProcessorDLL))
                    {
                        // RegisterLNCOM copies and registers its DLLs at the path given, and its
                        // result is kept only in v_bresult.
                        v_bresult = RegisterLNCOM(strProcessorDLL);
                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("LN8_5Writer", "registerDll", exp);
            }
        }

        /// <summary>
        /// Register Original LN dlls.
        /// </summary>
        /// <param name="strLotusNotesPath"></param>
        /// <returns></returns>
        /// 
       
        private static bool RegisterLNCOM(string strLotusNotesPath)
        {
            // retVal turns true only after both registrations have finished without an exception.
            bool retVal = false;
            try
            {
                // nlsxbe.dll is copied from the assembly folder into the given folder when
                // present, replacing any file there.
                string destFilePath = Path.Combine(strLotusNotesPath, "nlsxbe.dll");
                string sourceFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (File.Exists(Path.Combine(sourceFilePath, "nlsxbe.dll")))
                    File.Copy(Path.Combine(sourceFilePath, "nlsxbe.dll"), destFilePath, true);


                // Each regsvr32 run is silent and waited for before the next step, so the two DLLs
                // are registered one after the other.
                var args = "/s " + "\"" + destFilePath + "\"";
                Process regSvr = new Process();
                regSvr.StartInfo.FileName = "regsvr32.exe";
                regSvr.StartInfo.Arguments = args;
                regSvr.StartInfo.UseShellExecute = false;
                regSvr.StartInfo.CreateNoWindow = true;
                regSvr.StartInfo.RedirectStandardOutput = true;
                regSvr.Start();
                regSvr.WaitForExit();
                regSvr.Close();

                // The second pass repeats the copy and registration for the writer DLL.
                destFilePath = Path.Combine(strLotusNotesPath, "PrinoVexLNWriter.dll");
                sourceFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (File.Exists(Path.Combine(sourceFilePath, "PrinoVexLNWriter.dll")))
                    File.Copy(Path.Combine(sourceFilePath, "PrinoVexLNWriter.dll"), destFilePath, true);


                args = "/s " + "\"" + destFilePath + "\"";
                Process regSvr1 = new Process();
                regSvr1.StartInfo.FileName = "regsvr32.exe";
                regSvr1.StartInfo.Arguments = args;
                regSvr1.StartInfo.UseShellExecute = false;
                regSvr1.StartInfo.CreateNoWindow = true;
                regSvr1.StartInfo.RedirectStandardOutput = true;
                regSvr1.Start();
                regSvr1.WaitForExit();
                regSvr1.Close();
                retVal = true;
            }

            catch (Exception ex)
            {
                // Any failure, in copying or in starting regsvr32, is logged and returns false.
                m_objLogFile.LogError("LN8_5Writer", "RegisterLNCOM", ex);
            }
            return retVal;
        }
        /// <summary>
        /// Load Lotus Assemblies.
        /// Based on lotus notes verisons , assemblies will be loaded accordinly.
        /// </summary>
        internal static void loadDominoAssembly()
        {
            // Only the first successful call creates the session. Later calls find the static
            // field set and do nothing.
            string v_productVersion = "";
            Assembly v_objAssembly = null;
            Domino.NotesDatabase v_mailTemplate;
            String v_strMailTemplate = null;
            try
            {
                if (m_LotusNotesSession == null)
                {
                    // readRegistry throws VersionNull when the key is missing. An empty result
                    // below throws VersionNull here as well.
                    v_productVersion = readRegistry();
                    if (!string.IsNullOrEmpty(v_productVersion))
                    {
                        // Three known version strings choose a matching interop assembly under the
                        // base directory's Assembly folder. Any other version loads the Default
                        // copy.
                        switch (v_productVersion)
                        {
                            case "Lotus.NotesSession.6.5":
                                v_objAssembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assembly\\6.5\\Interop.Domino.dll"));
                                break;
                            case "Lotus.NotesSession.6.53":
                                v_objAssembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assembly\\6.53\\Interop.Domino.dll"));
                                break;
                            case "Lotus.NotesSession.7.0":
                                v_objAssembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assembly\\7.0\\Interop.Domino.dll"));
                                break;
                            default:
                                v_objAssembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assembly\\Default\\Interop.Domino.dll"));
                                break;
                        }

                        // Assembly.LoadFrom throws when the chosen file is missing, and the outer
                        // catch logs it with no session created.
                        Type[] v_types = v_objAssembly.GetTypes();

                        Type v_objTypeNotesSessionClass = null;
                        String v_location = null;
                        foreach (Type v_objType in v_types)
                        {
                            // The session type is found by its simple name. If no type matches,
                            // v_objTypeNotesSessionClass stays null and CreateInstance throws,
                            // which the catch below handles.
                            if (v_objType.Name == "NotesSessionClass")
                            {
                                v_objTypeNotesSessionClass = v_objType;
                                break;
                            }
                        }
                        try
                        {
                            // The field is assigned before Initialize; if Initialize throws, the
                            // error is logged, the field is cleared so the next load tries again,
                            // and DLL registration is attempted.
                            m_LotusNotesSession = (NotesSession)Activator.CreateInstance(v_objTypeNotesSessionClass);
                            // v_location is null, so Initialize gets no argument value.
                            m_LotusNotesSession.Initialize(v_location);
                            v_strMailTemplate = CommonMessageLiterals.MailTemplate;
                            v_strMailTemplate = m_LotusNotesSession.GetEnvironmentString(v_strMailTemplate,true);
                            // Opening the mail template here checks early that the session can
                            // reach it, and the result is not kept.
                            v_mailTemplate = m_LotusNotesSession.GetDatabase("", v_strMailTemplate.Trim(), false);
                        }
                        catch (Exception exInit)
                        {
                            m_objLogFile.LogError("LN8_5Writer", "loadDominoAssembly", exInit);
                            m_LotusNotesSession = null;
                            // After a failed start the session DLLs are registered again, and the
                            // next call to this method retries from the start.
                            registerDll();
                        }
                    }
                    else
                    {
                        // An empty or null version reaches the caller as VersionNull, not as a
                        // logged error.
                        throw new NSFWriterException(NSFErrorCode.VersionNull);
                    }
                }
            }
            catch (NSFWriterException nsfEx)
            {

                throw nsfEx;
            }
            catch (Exception ex)
            {
                // Other failures, such as a missing interop assembly, are only logged, and the
                // session stays null, which later makes the constructor throw SessionNull.
                m_objLogFile.LogError("LN8_5Writer", "loadDominoAssembly", ex);
            }

        }
        /// <summary>
        /// Builds the path of an attachment file inside the given folder.
        /// </summary>
        /// <param name="p_strFolder"></param>
        /// <param name="p_strFileName"></param>
        /// <returns></returns>
        private static string getAttachmentPath(string p_strFolder, string p_strFileName)
        {
            // Path.GetFileName keeps only the last part of the attachment name, so "C:\tmp\a.txt"
            // becomes "Attach\a.txt". Two attachments with the same name share a path, but each is
            // written, embedded and deleted before the next.
            string v_strPath = Path.Combine(p_strFolder, Path.GetFileName(p_strFileName));
            // A trailing separator is forced onto the base, so a sibling folder such as "Attach2"
            // cannot pass the StartsWith test against "Attach".
            string v_strBase = Path.GetFullPath(p_strFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The file name is cut to its last part, and the full result must still lie inside the
            // folder. For example "..\x.txt" becomes "Attach\x.txt", while a bare ".." resolves to
            // the parent folder, fails the prefix test and throws IOException.
            if (!Path.GetFullPath(v_strPath).StartsWith(v_strBase, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Attachment file name is not valid: " + p_strFileName);
            // The returned path is the one combined from the folder, not the full path used only
            // for the test.
            return v_strPath;
        }

        /// <summary>
        /// Replace charecters
        /// </summary>
        /// <param name="p_TrimText"></param>
        /// <returns></returns>
        private String replaceCharacters(String p_TrimText)
        {
            // A null input makes Replace throw, the exception is logged, and the empty initial
            // value is returned.
            String p_Text = "";
            try
            {
                // %5C is replaced before %25, and the order matters. "%255C" has no "%5C", so it
                // only becomes "_5C" after %25 is replaced. Swapping the two lines gives the same
                // result here, but a new code added later could interact differently.
                p_Text = p_TrimText.Replace("%5C", "_");
                if (p_Text.Contains("%25"))
                    p_Text = p_Text.Replace("%25", "_");
                
                // The match is case-sensitive, so "%2F" becomes "_" while "%2f" is kept. For
                // example "Inbox%2FOld" gives "Inbox_Old".
                if (p_Text.Contains("%2F"))
                    p_Text = p_Text.Replace("%2F", "_");
            }
            catch (Exception exp)
            {
                m_objLogFile.LogError("LN8_5Writer", "replaceCharacters", exp);
            }
            return p_Text;
        }
        #endregion Common Methodes

        #region Mail File Methodes

      

        /// <summary>
        /// Calculate weekday.
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="CalDoc"></param>
        /// <param name="count"></param>
        private void CalculateWday(int[] arr, ref Domino.NotesDocument CalDoc, int count)
        {
            // The array length is count, from getWeekDay, and Iter fills it from index 0.
            string[] Wday = new string[count];
            int Iter = 0;
            try
            {
                // Packs the set days into an array sized by count, with no gaps. For wd from num
                // 42 this gives {"1","3","5"}. count must equal the number of ones in arr, or the
                // array has null slots or overflows.
                for (int i = 0; i < arr.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (arr[i] == 1) { Wday[Iter] = "0"; Iter++; } break;
                        case 1:
                            if (arr[i] == 1) { Wday[Iter] = "1"; Iter++; } break;
                        case 2:
                            if (arr[i] == 1) { Wday[Iter] = "2"; Iter++; } break;
                        case 3:
                            if (arr[i] == 1) { Wday[Iter] = "3"; Iter++; } break;
                        case 4:
                            if (arr[i] == 1) { Wday[Iter] = "4"; Iter++; } break;
                        case 5:
                            if (arr[i] == 1) { Wday[Iter] = "5"; Iter++; } break;
                        case 6:
                            if (arr[i] == 1) { Wday[Iter] = "6"; Iter++; } break;
                    }
                }
                // The filled array is written as a multi-value RepeatAdjust item. With count 0 an
                // empty array is written.
                CalDoc.AppendItemValue(CommonCalLiterals.RepeatAdjust, Wday);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "CalculateWday", ex);
            }
        }

        /// <summary>
        /// Reccurence is set to calmil appointment.
        /// </summary>
        /// <param name="CalDoc"></param>
        /// <param name="p_objCal"></param>
        private void setReccurringEntries(ref Domino.NotesDocument CalDoc, TORTEZA.SysMessagingItems.AppointmentItem p_objCal)
        {
            
            try
            {
                // A null RecurrenceObject writes no recurrence items, so the appointment stays a
                // single event.
                TORTEZA.SysMessagingItems.Recurrence toSetRecur = p_objCal.RecurrenceObject;

                if (toSetRecur != null)
                {
                    // Both repeat flags are set before the pattern, whatever the pattern is.
                    CalDoc.AppendItemValue(CommonCalLiterals.Repeats, "1");
                    CalDoc.AppendItemValue(CommonCalLiterals.OrgRepeats, "1");
                    switch (toSetRecur.RecurrencePattern)
                    {
                        case TORTEZA.SysMessagingItems.RecType.Daily:
                            // Daily recurrences write the count, unit "D" and the interval as
                            // text. The weekly, monthly and yearly branches pass their interval
                            // unconverted.
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatFor, toSetRecur.DailyRecurrence.Occurrence);
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "D");
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, toSetRecur.DailyRecurrence.Interval.ToString());
                            // An empty RepeatforUnit falls back to the pattern's own unit letter:
                            // D, W, M or Y.
                            if (string.IsNullOrEmpty(toSetRecur.DailyRecurrence.RepeatforUnit))
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "D");
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, toSetRecur.DailyRecurrence.RepeatforUnit);
                            }
                            // NoEndDate chooses between the two RepeatHow values, the same way in
                            // every pattern.
                            if (toSetRecur.DailyRecurrence.NoEndDate == true)
                            { CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U); }
                            else
                            { CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F); }
                            break;
                        case TORTEZA.SysMessagingItems.RecType.Weekly:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "W");//Reccurence to type W=weekly in Lotus
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatFor, toSetRecur.WeeklyRecurrence.Occurrence);
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, toSetRecur.WeeklyRecurrence.Interval);
                            // The weekly day list is written as given by
                            // WeeklyRecurrence.WeekDays. determineRecurrence is not called here.
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatAdjust, toSetRecur.WeeklyRecurrence.WeekDays);
                            if (string.IsNullOrEmpty(toSetRecur.WeeklyRecurrence.RepeatforUnit))
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "W");
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, toSetRecur.WeeklyRecurrence.RepeatforUnit);
                            }
                            if (toSetRecur.WeeklyRecurrence.NoEndDate == true)
                            { CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U); }
                            else
                            { CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F); }
                            break;
                        case TORTEZA.SysMessagingItems.RecType.Monthly:
                            // A Day subtype writes unit "MP" with the day of the month. Any other
                            // subtype writes "MD" with Week_Day.
                            if (toSetRecur.MonthlyRecurrence.RecSubType == TORTEZA.SysMessagingItems.RecSubType.Day)
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "MP");
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatAdjust, toSetRecur.MonthlyRecurrence.DayOfMonth);
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "MD");
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatAdjust, toSetRecur.MonthlyRecurrence.Week_Day);
                            }
                            if (string.IsNullOrEmpty(toSetRecur.MonthlyRecurrence.RepeatforUnit))
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "M");
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, toSetRecur.MonthlyRecurrence.RepeatforUnit);
                            }
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatFor, toSetRecur.MonthlyRecurrence.Occurrence);
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, toSetRecur.MonthlyRecurrence.Interval);
                            if (toSetRecur.MonthlyRecurrence.NoEndDate == true)
                            { CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U); }
                            else
                            { CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F); }
                            break;
                        // Yearly recurrences use unit "YD" and write RepeatHow before
                        // RepeatForUnit, the reverse of the other patterns.
                        case TORTEZA.SysMessagingItems.RecType.Yearly:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatFor, toSetRecur.YearlyRecurrence.Occurrence);
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "YD");
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, toSetRecur.YearlyRecurrence.Interval);
                            if (toSetRecur.YearlyRecurrence.NoEndDate == true)
                            { CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U); }
                            else
                            { CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F); }
                            if (string.IsNullOrEmpty(toSetRecur.YearlyRecurrence.RepeatforUnit))
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "Y");
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, toSetRecur.YearlyRecurrence.RepeatforUnit);
                            }
                            break;
                    }
                    // Maps the weekend-move rule to D, F, M or N. Any other value writes no item.
                    switch (toSetRecur.MoveRecurrence)
                    {
                        case TORTEZA.SysMessagingItems.MoveRecurrence.Previous:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "D");
                            break;
                        case TORTEZA.SysMessagingItems.MoveRecurrence.Following:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "F");
                            break;
                        case TORTEZA.SysMessagingItems.MoveRecurrence.Modified:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "M");
                            break;
                        case TORTEZA.SysMessagingItems.MoveRecurrence.Normal:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "N");
                            break;

                    }
                    // The end date is written both as RepeatEndDates and as RepeatUntil.
                    CalDoc.AppendItemValue(CommonCalLiterals.RepeatStartDate, toSetRecur.RecurrenceStartDate);
                    CalDoc.AppendItemValue(CommonCalLiterals.RepeatEndDates, toSetRecur.RecurrenceEndDate);
                    CalDoc.AppendItemValue(CommonCalLiterals.RepeatUntil, toSetRecur.RecurrenceEndDate);


                }
            }
            catch (Exception ex)
            {
               
                // A failure while writing recurrence items is logged and the appointment is still
                // saved, with whatever items were appended before the failure.
                m_objLogFile.LogError("LN8_5Writer", "setReccurringEntries", ex);
            }
        }

        /// <summary>
        /// Calculate Mday
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        private string CalculateMday(int[] arr)
        {
            // Unlike CalculateWday, this returns one index as a string rather than writing to the
            // document.
            string p_Mday = "";
            try
            {
                // Only the last set index survives. For {0,1,0,1,0,0,0} the result is "3", and
                // when nothing is set the result is empty.
                for (int i = 0; i < arr.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (arr[i] == 1) p_Mday = "0"; break;
                        case 1:
                            if (arr[i] == 1) p_Mday = "1"; break;
                        case 2:
                            if (arr[i] == 1) p_Mday = "2"; break;
                        case 3:
                            if (arr[i] == 1) p_Mday = "3"; break;
                        case 4:
                            if (arr[i] == 1) p_Mday = "4"; break;
                        case 5:
                            if (arr[i] == 1) p_Mday = "5"; break;
                        case 6:
                            if (arr[i] == 1) p_Mday = "6"; break;
                    }
                }
                return p_Mday;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", " CalculateMday", ex);
                // Null is returned on failure, while an array with nothing set returns an empty
                // string.
                return null;
            }
        }
        /// <summary>
        /// Get Weekday When Bitmap value is Passed
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private int[] getWeekDay(int num, out int count)
        {   
            // count is set before the try block, so the out parameter is assigned on every path.
            count = 0;
            int[] wd = new int[7];
            // key1 holds the same powers of two tested below.
            int[] key1 = { 1, 2, 4, 8, 16, 32, 64 };
            try
            {
                // Bit i of num marks weekday index i, from 0 for Sunday to 6. For example num 42
                // (2+8+32) sets wd[1], wd[3] and wd[5], and count becomes 3.
                if ((1 & num) == 1)
                {
                    wd[0] = 1; //Sunday 0
                    count = count + 1;
                }
                if ((2 & num) == 2)
                {
                    wd[1] = 1;//Monday 1
                    count = count + 1;
                }
                if ((4 & num) == 4)
                {
                    wd[2] = 1;//Tuesday2
                    count = count + 1;
                }
                if ((8 & num) == 8)
                {
                    wd[3] = 1;//Wednesday 3
                    count = count + 1;
                }
                if ((16 & num) == 16)
                {
                    wd[4] = 1;//Thursday 4
                    count = count + 1;
                }
                if ((32 & num) == 32)
                {
                    wd[5] = 1;//friday5
                    count = count + 1;
                }
                if ((64 & num) == 64)
                {
                    // Bit 64 is weekday index 6. For num 127 all seven bits are set, wd is all
                    // ones and count is 7. For num 0 count stays 0.
                    wd[6] = 1;
                    count = count + 1;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "getWeekDay", ex);
            }
            return wd;
        }
        /// <summary>
        /// Determine Reccurence value
        /// </summary>
        /// <param name="num"></param>
        private void determineRecurrence(int num, ref Domino.NotesDocument CalDoc)
        {
            // Turns a weekday bitmask straight into a RepeatAdjust item on the document, for
            // example 42 gives {"1","3","5"}.
            int count = 0;
            try
            {
                int[] wd = getWeekDay(num, out count);
                // count comes from the same bitmask as wd, so it equals the number of ones that
                // CalculateWday packs.
                CalculateWday(wd, ref CalDoc, count);


            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("LN8_5Writer", "determineRecurrence", ex);
            }
        }
        #endregion
    }
}
