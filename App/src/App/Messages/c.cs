namespace App.Messages
{
    /// <summary>
    /// Gives the hidden string with the given number as a neutral placeholder made from the
    /// number alone.
    /// </summary>
    internal static class c
    {
        internal static string ci(int number)
        {
            return "S" + number;
        }
    }
}
