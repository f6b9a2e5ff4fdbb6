namespace SelriVel.UI.MailPreview
{
    /// <summary>
    /// Whether a search term is a regular expression, and of which kind.
    /// </summary>
    public enum RegularExpressionTemplate
    {
        None
    }

    public enum SearchMode
    {
        GeneralSearch
    }

    /// <summary>
    /// Fetches the preview's resources; nothing calls a member of it yet.
    /// </summary>
    public class ResourceFetcher
    {
    }
}
