namespace NativeInterop
{
    internal sealed partial class ResourceLoader
    {
        /// <summary>
        /// Gives the string with the given number. The strings are hidden from a reader, so this
        /// gives a neutral placeholder made from the number alone.
        /// </summary>
        internal static string GetString(int number)
        {
            return "S" + number;
        }
    }
}
