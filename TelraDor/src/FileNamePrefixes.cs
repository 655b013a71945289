using System.Collections.Generic;

namespace TelraDor
{
    /// <summary>
    /// Lookup of prefix settings keyed by file kind; each kind holds at most one entry, and entries
    /// are shared, not copied, with callers.
    /// </summary>
    public sealed class FileNamePrefixes
    {
        private Dictionary<FileNamePrefixData.T_FILE_KIND, FileNamePrefixData> fi = new Dictionary<FileNamePrefixData.T_FILE_KIND, FileNamePrefixData>();

        public FileNamePrefixes(System.Collections.Generic.List<FileNamePrefixData> Prefixes)
        {
            foreach (FileNamePrefixData i in Prefixes)
            {
                // A later entry for the same kind overwrites an earlier one, so the last in the
                // list wins.
                if (fi.ContainsKey(i.FileKind))
                {
                    fi[i.FileKind] = i;
                }
                else
                {
                    fi.Add(i.FileKind, i);
                }
            }
        }

        public FileNamePrefixData Prefix(FileNamePrefixData.T_FILE_KIND FileKind)
        {
            if (fi.ContainsKey(FileKind))
            {
                return fi[FileKind];
            }
            else
            {
                // A missing kind gets a default that is stored, so later calls return the same
                // object.
                FileNamePrefixData i = new FileNamePrefixData();
                i.Default(FileKind);
                fi.Add(FileKind, i);
                return i;
            }
        }

        public List<FileNamePrefixData> AllPrefixes()
        {
            // Returns a new list, so changes to it do not alter the lookup.
            List<FileNamePrefixData> t = new List<FileNamePrefixData>();
            t.AddRange(fi.Values);
            return t;
        }

    }
}
