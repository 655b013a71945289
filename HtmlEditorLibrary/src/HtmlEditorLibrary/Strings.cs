namespace HtmlEditorLibrary
{
    /// <summary>
    /// The texts that HtmlEditorControl uses.
    /// </summary>
    internal static class Strings
    {
        // The title of a new document: a fixed prefix, then " {0}" for its number.
        internal const string NewDocFormat = "Untitled {0}";
        // An empty new document; {0} is its title.
        internal const string NewDocXml = "<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>{0}</title></head><body><p></p></body></html>";
        internal const string HtmlNamespacePrefix = "x";
        internal const string TitleXPath = "x:head/x:title";
        internal const string FileDlgDefaultExt = "htm";
        internal const string FileDlgFilter = "HTML files (*.htm;*.html)|*.htm;*.html|All files (*.*)|*.*";
        internal const string PageBreakHtml = "<div style=\"page-break-before: always\"></div>";
        internal const string BeginTransactionText = "Format";
        internal const string DecreaseIndentLabel = "Decrease indent";
        internal const string IndentHtml = "blockquote";
    }
}
