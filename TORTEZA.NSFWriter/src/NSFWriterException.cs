/*
 * Defines the exception the Notes writer raises, carrying a fixed message and number chosen from
 * an NSFErrorCode. The numbers run from 1 to 4 in enum order, while the enum itself starts at 0,
 * so ErrorCode never equals the cast enum value. For example, PathNull gives 2, though
 * (int)NSFErrorCode.PathNull is 1.
 */
using System;

namespace TORTEZA.NSFWriter
{
    public enum NSFErrorCode
    {
        SessionNull,
        PathNull,
        DatabaseNull,
        VersionNull
    }

    public class NSFWriterException : Exception
    {
        private string f_Message;
        private int f_ErrorCode;

        /// <summary>
        /// No text reaches the base Exception constructor, so Message keeps the framework's default
        /// text; the chosen message is held only here.
        /// </summary>
        public string WriterMessage
        {
            get { return f_Message; }
        }

        public int ErrorCode
        {
            get { return f_ErrorCode; }
        }

        internal NSFWriterException(NSFErrorCode p_objErrorCode)
        {
            // An NSFErrorCode value not listed leaves the message null and the code 0.
            switch (p_objErrorCode)
            {
                case NSFErrorCode.SessionNull:
                    f_Message = "Session is Null";
                    f_ErrorCode = 1;
                    break;
                case NSFErrorCode.PathNull:
                    f_Message = "Path is Null";
                    f_ErrorCode = 2;
                    break;
                case NSFErrorCode.DatabaseNull:
                    f_Message = "Database is Null";
                    f_ErrorCode = 3;
                    break;
                case NSFErrorCode.VersionNull:
                    f_Message = "Version is Null";
                    f_ErrorCode = 4;
                    break;
            }
        }
    }
}
