using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;

namespace NativeInterop
{
    /// <summary>
    /// Provides helper functionality for accessing resources.
    /// </summary>
    internal sealed partial class StreamBuffer
    {
        private static MemoryStream primaryStream;

        private static MemoryStream secondaryStream;

        private static object syncObject;

        private static int lowestOffset;

        private static int highestOffset;

        /// <summary>
        /// Initializes static fields for the <see cref="StreamBuffer"/> class.
        /// </summary>
        static StreamBuffer()
        {
            // The lowest offset starts at int.MaxValue and the highest at int.MinValue, so the
            // first offset compared against them is lower and higher respectively.
            lowestOffset = int.MaxValue;
            highestOffset = int.MinValue;
            primaryStream = null;
            secondaryStream = null;
            // The lock object is created once, in the static constructor.
            syncObject = new object();
        }
    }
}
