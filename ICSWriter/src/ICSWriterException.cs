/*
 * Exception that carries its own message and numeric error code. The enum constructor maps each
 * known code to fixed text and a number from 1 to 3, while the string constructor sets only the
 * text.
 */
using System;

namespace ICSWriter
{
	class ICSWriterException : Exception
	{
		private string f_Message;
		private int f_ErrorCode;

		public string WriterMessage
		{
			get { return f_Message; }
		}

		public int ErrorCode
		{
			get { return f_ErrorCode; }
		}

		/// <summary>
		/// ErrorCode stays 0 with this constructor.
		/// </summary>
		internal ICSWriterException(string p_Message)
		{
			this.f_Message = p_Message;
		}

		internal ICSWriterException(ICSErrorCode p_objErrorCode)
		{
			// Any other enum value matches no case, so the message stays null and the code stays
			// 0.
			switch (p_objErrorCode)
			{
				case ICSErrorCode.PathNull:
					f_Message = "Path is Null";
					f_ErrorCode = 1;
					break;
				case ICSErrorCode.ObjectNull:
					f_Message = "Object is Null";
					f_ErrorCode = 2;
					break;
				case ICSErrorCode.FileNotSaved:
					f_Message = "File Not Saved";
					f_ErrorCode = 3;
					break;
			}
		}
	}
}
