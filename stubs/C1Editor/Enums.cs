// Stand-in for the C1.Win.C1Editor enums: only the names that the project calls.
namespace C1.Win.C1Editor
{
    public enum EditorMode
    {
        Design,
        Source,
        Preview
    }

    public enum DialogType
    {
        Find,
        FindAndReplace,
        Picture,
        Hyperlink,
        Table
    }

    public enum C1StyleType
    {
        Element,
        Paragraph
    }
}
