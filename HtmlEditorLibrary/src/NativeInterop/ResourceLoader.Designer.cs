using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;

namespace NativeInterop
{
    /// <summary>
    /// Loads the data of an embedded resource of the executing assembly.
    /// </summary>
    internal sealed partial class ResourceLoader
    {
        internal static readonly byte[] ResourceBytes;

        static ResourceLoader()
        {
            if (ResourceLoader.ResourceBytes == null)
            {
                string resourceName = "SHRtbEVkaXRvckxpYnJhcnlIdG1sRWRpdG9yTGlicmFyeQ==";
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                ResourceLoader.ResourceBytes = StreamBuffer.ReadAll(manifestResourceStream);
            }
        }
    }
}
