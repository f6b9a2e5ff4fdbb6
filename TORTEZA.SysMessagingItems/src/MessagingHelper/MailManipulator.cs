using System;
using System.IO;
using System.Linq;
using MimeKit;
using TORTEZA.Logger;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.MessagingHelper
{
    /// <summary>
    /// Maps an EML file onto m_objMail. The mail is filled in place, so an m_objMail_ID the caller
    /// set beforehand is kept.
    /// </summary>
    public class MailManipulator
    {
        const string CLASS_NAME = "MailManipulator";
        static ExceptionLogger m_objLogFile = new ExceptionLogger(CLASS_NAME);

        public Mail m_objMail = new Mail();

        /// <summary>
        /// Returns false, logged, when the file cannot be read. p_objUnused is not read; every
        /// caller passes null.
        /// </summary>
        public bool MailHeaderPropertiesMapping(string p_strEMLPath, string p_strFolderPath, object p_objUnused, AttachFilterOptions p_objAttachFilter)
        {
            try
            {
                MimeMessage v_objMessage = MimeMessage.Load(p_strEMLPath);
                m_objMail.m_objIPMClassType = IPMClassType.IPM_Note;
                m_objMail.Subject = v_objMessage.Subject;
                m_objMail.SenderEmailAddress = v_objMessage.From.Mailboxes.Select(m => m.Address).FirstOrDefault();
                m_objMail.To = joinAddresses(v_objMessage.To);
                m_objMail.CC = joinAddresses(v_objMessage.Cc);
                m_objMail.BCC = joinAddresses(v_objMessage.Bcc);
                m_objMail.Body = v_objMessage.TextBody;
                m_objMail.SentOn = m_objMail.ReceivedDateTime = m_objMail.CreationTime = v_objMessage.Date.LocalDateTime;
                // MimeKit counts importance as 0 low, 1 normal and 2 high, as the items do.
                m_objMail.Importance = (int)v_objMessage.Importance;
                foreach (MimePart v_objPart in v_objMessage.Attachments.OfType<MimePart>())
                {
                    using (MemoryStream v_objStream = new MemoryStream())
                    {
                        v_objPart.Content.DecodeTo(v_objStream);
                        m_objMail.Attachments.Add(new Attachment { FileName = v_objPart.FileName, AsArray = v_objStream.ToArray() });
                    }
                }
                m_objMail.m_strFolderPath = p_strFolderPath;
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "MailHeaderPropertiesMapping", ex);
                return false;
            }
        }

        private static string joinAddresses(InternetAddressList p_objAddresses)
        {
            return string.Join(";", p_objAddresses.Mailboxes.Select(m => m.Address));
        }
    }
}
