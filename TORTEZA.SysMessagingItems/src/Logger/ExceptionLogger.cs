/*
 * Writes error and information entries as plain text, one entry per call. The file is opened,
 * appended to and closed within each write, so nothing stays open between calls. LogError builds
 * its text as Class.Method: followed by the message, the exception's ToString (stack trace
 * included), or both.
 */
using System;
using System.IO;

namespace TORTEZA.Logger
{
    /// <summary>
    /// Appends timestamped lines to a log file named after the constructor's argument, in the
    /// program's folder. One lock serialises the writes of every logger on every thread.
    /// </summary>
    public class ExceptionLogger
    {
        private static readonly object m_objLock = new object();
        private readonly string m_strLogFilePath;

        public ExceptionLogger(string p_strName)
        {
            // BaseDirectory rather than the working directory, so the name MailManipulator gives
            // MailManipulator.log beside the program wherever it is started from.
            m_strLogFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, p_strName + ".log");
        }

        public void LogError(string p_strClassName, string p_strMethodName, Exception p_objException)
        {
            write("ERROR", p_strClassName + "." + p_strMethodName + ": " + p_objException);
        }

        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage)
        {
            write("ERROR", p_strClassName + "." + p_strMethodName + ": " + p_strMessage);
        }

        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage, Exception p_objException)
        {
            write("ERROR", p_strClassName + "." + p_strMethodName + ": " + p_strMessage + " " + p_objException);
        }

        public void LogInformation(string p_strMessage)
        {
            write("INFO", p_strMessage);
        }

        private void write(string p_strLevel, string p_strText)
        {
            lock (m_objLock)
            {
                // Local time to the millisecond; a failure to append is not caught here and
                // reaches the caller of LogError or LogInformation.
                File.AppendAllText(m_strLogFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + p_strLevel + " " + p_strText + Environment.NewLine);
            }
        }
    }
}
