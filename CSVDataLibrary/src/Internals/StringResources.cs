using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Internals
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal sealed class StringResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal StringResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("CSVDataLibrary.Resource", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string INVALID_ATTRIBUTE_BOOLEAN
        {
            get
            {
                return ResourceManager.GetString("INVALID_ATTRIBUTE_BOOLEAN", resourceCulture);
            }
        }

        internal static string INVALID_ATTRIBUTE_DATE_TIME
        {
            get
            {
                return ResourceManager.GetString("INVALID_ATTRIBUTE_DATE_TIME", resourceCulture);
            }
        }

        internal static string INVALID_ATTRIBUTE_DECIMAL
        {
            get
            {
                return ResourceManager.GetString("INVALID_ATTRIBUTE_DECIMAL", resourceCulture);
            }
        }

        internal static string INVALID_ATTRIBUTE_INTEGER
        {
            get
            {
                return ResourceManager.GetString("INVALID_ATTRIBUTE_INTEGER", resourceCulture);
            }
        }

        internal static string INVALID_ATTRIBUTE_STRING
        {
            get
            {
                return ResourceManager.GetString("INVALID_ATTRIBUTE_STRING", resourceCulture);
            }
        }
    }
}
