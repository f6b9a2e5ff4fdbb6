using SelriVel.UI.MailPreview;

namespace MailPreview
{
    /// <summary>
    /// Holds the shown fields of one mail preview, and each one starts empty rather than null.
    /// </summary>
    class MailProperty
    {
        public string StrSubject = string.Empty; //mail subject
        public string StrTo = string.Empty; //email id of the reciepient
        public string StrCc = string.Empty; // cc to mail id
        public string StrFrom = string.Empty; //email if of the sender
        public string StrDate = string.Empty; // date of attempted mail preview
        public string StrAttachment = string.Empty; //attachment info
        public string StrBody = string.Empty; //body of mail
        /// <summary>
        /// Extra keyword for the preview, applied to later searches once the mail has been read.
        /// </summary>
        public string strTag = string.Empty; //extra key word of mail preview , after read tag key word will be applied over time search
    }
}
