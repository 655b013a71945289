using System.IO;

namespace NativeInterop
{
    internal sealed partial class StreamBuffer
    {
        /// <summary>
        /// Reads a stream to its end; a null stream gives an empty array.
        /// </summary>
        internal static byte[] ReadAll(Stream stream)
        {
            if (stream == null)
            {
                return new byte[0];
            }
            lock (syncObject)
            {
                using (MemoryStream buffer = new MemoryStream())
                {
                    stream.CopyTo(buffer);
                    return buffer.ToArray();
                }
            }
        }
    }
}
