namespace Localization
{
    /// <summary>
    /// Gives the hidden string with the given number as a neutral placeholder made from the
    /// number alone.
    /// </summary>
    internal static class ResourceStrings
    {
        internal static string Get(int id)
        {
            return "S" + id;
        }
    }
}
