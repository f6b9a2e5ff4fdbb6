// Stand-in for the Domino objects of the Notes client (Interop.Domino.dll). Notes is a host
// program and is not rebuilt: here a database is a plain text file at its path, and creating,
// titling, saving documents and filing them append readable lines to it, so it grows as a real
// one does. Environment strings come from the notes.ini beside the program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Domino
{
    public enum EMBED_TYPE
    {
        EMBED_ATTACHMENT = 1454
    }

    public interface NotesSession
    {
        void Initialize(string pPassword);
        string GetEnvironmentString(string pName, bool pSystem);
        NotesDatabase GetDatabase(string pServer, string pDbFile, bool pCreateOnFail);
    }

    public class NotesSessionClass : NotesSession
    {
        public void Initialize(string pPassword)
        {
        }

        /// <summary>
        /// The value of a notes.ini variable, "" when it is not there; a variable that is not a
        /// system one is stored with a leading '$'.
        /// </summary>
        public string GetEnvironmentString(string pName, bool pSystem)
        {
            string name = pSystem ? pName : "$" + pName;
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "notes.ini")))
            {
                int equals = line.IndexOf('=');
                if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), name, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(equals + 1).Trim();
            }
            return "";
        }

        /// <summary>
        /// The database at that path, to append to; a template name needs no file, as it is only
        /// copied from.
        /// </summary>
        public NotesDatabase GetDatabase(string pServer, string pDbFile, bool pCreateOnFail)
        {
            return new NotesDatabase(pDbFile);
        }
    }

    public class NotesDatabase
    {
        private readonly string m_path;
        private string m_title;

        internal NotesDatabase(string path)
        {
            m_path = path;
        }

        public string FilePath
        {
            get { return m_path; }
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; Append("Title: " + value); }
        }

        public NotesDatabase CreateCopy(string pServer, string pDbFile, int pMaxSize)
        {
            File.WriteAllText(pDbFile, "Database copied from " + m_path + Environment.NewLine);
            return new NotesDatabase(pDbFile);
        }

        public NotesDocument CreateDocument()
        {
            return new NotesDocument(this);
        }

        public void EnableFolder(string pFolder)
        {
            Append("Folder: " + pFolder);
        }

        internal void Append(string text)
        {
            File.AppendAllText(m_path, text + Environment.NewLine);
        }
    }

    public class NotesDocument
    {
        private readonly NotesDatabase m_database;
        private readonly List<KeyValuePair<string, object>> m_items = new List<KeyValuePair<string, object>>();

        internal NotesDocument(NotesDatabase database)
        {
            m_database = database;
        }

        public void AppendItemValue(string pName, object pValue)
        {
            m_items.Add(new KeyValuePair<string, object>(pName, pValue));
        }

        public NotesRichTextItem CreateRichTextItem(string pName)
        {
            NotesRichTextItem item = new NotesRichTextItem();
            m_items.Add(new KeyValuePair<string, object>(pName, item));
            return item;
        }

        /// <summary>
        /// There are no forms to run, so the document stays as it is.
        /// </summary>
        public bool ComputeWithForm(bool pDoDataTypes, bool pRaiseError)
        {
            return true;
        }

        public bool Save(bool pForce, bool pCreateResponse, bool pMarkRead)
        {
            StringBuilder text = new StringBuilder("Document saved");
            foreach (KeyValuePair<string, object> item in m_items)
                text.Append(Environment.NewLine + "  " + item.Key + ": " + format(item.Value));
            m_database.Append(text.ToString());
            return true;
        }

        public void PutInFolder(string pFolder, bool pCreateOnFail)
        {
            m_database.Append("Document put in folder: " + pFolder);
        }

        private static string format(object value)
        {
            if (value is IEnumerable values && !(value is string))
                return string.Join("; ", values.Cast<object>().Select(format));
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public class NotesRichTextItem
    {
        private readonly StringBuilder m_text = new StringBuilder();

        public void AppendText(string pText)
        {
            m_text.Append(pText);
        }

        /// <summary>
        /// Keeps the file's name and content, read now, since the caller may delete the file.
        /// </summary>
        public NotesEmbeddedObject EmbedObject(EMBED_TYPE pType, string pClass, string pSource, string pName)
        {
            m_text.Append("[" + Path.GetFileName(pSource) + ": " + File.ReadAllText(pSource) + "]");
            return new NotesEmbeddedObject();
        }

        public override string ToString()
        {
            return m_text.ToString();
        }
    }

    public class NotesEmbeddedObject
    {
    }
}
