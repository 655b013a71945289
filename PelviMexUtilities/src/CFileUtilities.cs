using System.IO;

namespace PelviMexUtilities
{
    public static class CFileUtilities
    {
        /// <summary>
        /// A file name (without the folder) that no file in the folder has yet: the name itself,
        /// else the name with _1, _2 and so on after it.
        /// </summary>
        public static string UniqueFileName(string Folder, string NameWithoutExtension, string Extension)
        {
            string Name = NameWithoutExtension + Extension;
            for (int i = 1; File.Exists(Path.Combine(Folder, Name)); i++)
            {
                Name = NameWithoutExtension + "_" + i + Extension;
            }
            return Name;
        }
    }
}
