/*
 * Maps each file kind to one prefix record built from a list, and creates a defaulted record the
 * first time an unlisted kind is requested. That record is stored, so later lookups and
 * AllPrefixes include it.
 */
using System.Collections.Generic;

namespace TelraDor
{
    public sealed class FileNamePrefixes
    {
        private Dictionary<FileNamePrefixData.T_FILE_KIND, FileNamePrefixData> mPrefixes = new Dictionary<FileNamePrefixData.T_FILE_KIND, FileNamePrefixData>();

        public FileNamePrefixes(System.Collections.Generic.List<FileNamePrefixData> Prefixes)
        {
            foreach (FileNamePrefixData PrefixData in Prefixes)
            {
                if (mPrefixes.ContainsKey(PrefixData.FileKind))
                {
                    // When the list repeats a kind, the last entry wins.
                    mPrefixes[PrefixData.FileKind] = PrefixData;
                }
                else
                {
                    mPrefixes.Add(PrefixData.FileKind, PrefixData);
                }
            }
        }

        public FileNamePrefixData Prefix(FileNamePrefixData.T_FILE_KIND FileKind)
        {
            if (mPrefixes.ContainsKey(FileKind))
            {
                return mPrefixes[FileKind];
            }
            else
            {
                // An unknown kind gets a record filled by Default and cached, so repeated calls
                // return the same object.
                FileNamePrefixData PrefixData = new FileNamePrefixData();
                PrefixData.Default(FileKind);
                mPrefixes.Add(FileKind, PrefixData);
                return PrefixData;
            }
        }

        public List<FileNamePrefixData> AllPrefixes()
        {
            List<FileNamePrefixData> Result = new List<FileNamePrefixData>();
            // Returns a new list of the records, including any defaults added by Prefix.
            Result.AddRange(mPrefixes.Values);
            return Result;
        }

    }
}
