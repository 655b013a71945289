namespace PelviMexUtilities
{
    /// <summary>
    /// Characters that the program's texts are split and joined with.
    /// </summary>
    public static class CGlobalVariables
    {
        public static readonly string CR = "\r";
        public static readonly string SPACE = " ";
    }
}
