namespace TORTEZA.MailExaminerCommon
{
    /// <summary>
    /// Options for filtering attachments while a mail is mapped; it has no members yet.
    /// </summary>
    public class AttachFilterOptions
    {
    }
}
