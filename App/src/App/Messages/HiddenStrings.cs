namespace App.Messages
{
    /// <summary>
    /// Gives the hidden string with the given number as a neutral placeholder made from the
    /// number alone.
    /// </summary>
    internal static class HiddenStrings
    {
        internal static string Get(int number)
        {
            return "S" + number;
        }
    }
}
