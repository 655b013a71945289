namespace PelviMexInvoicingImportExport.Properties
{
    /// <summary>
    /// The strings of Resources.resx: the names and texts that report columns are saved with.
    /// </summary>
    internal sealed class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("PelviMexInvoicingImportExport.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ALIGN_CENTRE
        {
            get { return ResourceManager.GetString("ALIGN_CENTRE", resourceCulture); }
        }

        internal static string ALIGN_LEFT
        {
            get { return ResourceManager.GetString("ALIGN_LEFT", resourceCulture); }
        }

        internal static string ALIGN_RIGHT
        {
            get { return ResourceManager.GetString("ALIGN_RIGHT", resourceCulture); }
        }

        internal static string ASC
        {
            get { return ResourceManager.GetString("ASC", resourceCulture); }
        }

        internal static string DES
        {
            get { return ResourceManager.GetString("DES", resourceCulture); }
        }

        internal static string NONE
        {
            get { return ResourceManager.GetString("NONE", resourceCulture); }
        }

        internal static string T_ALIGN_CENTRE
        {
            get { return ResourceManager.GetString("T_ALIGN_CENTRE", resourceCulture); }
        }

        internal static string T_ALIGN_LEFT
        {
            get { return ResourceManager.GetString("T_ALIGN_LEFT", resourceCulture); }
        }

        internal static string T_ALIGN_RIGHT
        {
            get { return ResourceManager.GetString("T_ALIGN_RIGHT", resourceCulture); }
        }

        internal static string T_DATA_KIND_DATE
        {
            get { return ResourceManager.GetString("T_DATA_KIND_DATE", resourceCulture); }
        }

        internal static string T_DATA_KIND_DECIMAL
        {
            get { return ResourceManager.GetString("T_DATA_KIND_DECIMAL", resourceCulture); }
        }

        internal static string T_DATA_KIND_FINANCIAL
        {
            get { return ResourceManager.GetString("T_DATA_KIND_FINANCIAL", resourceCulture); }
        }

        internal static string T_DATA_KIND_INT
        {
            get { return ResourceManager.GetString("T_DATA_KIND_INT", resourceCulture); }
        }

        internal static string T_DATA_KIND_PAID
        {
            get { return ResourceManager.GetString("T_DATA_KIND_PAID", resourceCulture); }
        }

        internal static string T_DATA_KIND_TEXT
        {
            get { return ResourceManager.GetString("T_DATA_KIND_TEXT", resourceCulture); }
        }

        internal static string T_SORT_DIRECTION_DESC
        {
            get { return ResourceManager.GetString("T_SORT_DIRECTION_DESC", resourceCulture); }
        }

        internal static string T_SOURCE_ASC
        {
            get { return ResourceManager.GetString("T_SOURCE_ASC", resourceCulture); }
        }

        internal static string T_SOURCE_CALCULATED
        {
            get { return ResourceManager.GetString("T_SOURCE_CALCULATED", resourceCulture); }
        }

        internal static string T_SOURCE_CUSTOMER
        {
            get { return ResourceManager.GetString("T_SOURCE_CUSTOMER", resourceCulture); }
        }

        internal static string T_SOURCE_CUSTOMER_STATEMENT
        {
            get { return ResourceManager.GetString("T_SOURCE_CUSTOMER_STATEMENT", resourceCulture); }
        }

        internal static string T_SOURCE_INVOICE
        {
            get { return ResourceManager.GetString("T_SOURCE_INVOICE", resourceCulture); }
        }

        internal static string T_SOURCE_INVOICE_ITEM
        {
            get { return ResourceManager.GetString("T_SOURCE_INVOICE_ITEM", resourceCulture); }
        }

        internal static string T_SOURCE_ORDER
        {
            get { return ResourceManager.GetString("T_SOURCE_ORDER", resourceCulture); }
        }

        internal static string T_SOURCE_ORDER_ITEM
        {
            get { return ResourceManager.GetString("T_SOURCE_ORDER_ITEM", resourceCulture); }
        }

        internal static string T_SOURCE_PAYMENT
        {
            get { return ResourceManager.GetString("T_SOURCE_PAYMENT", resourceCulture); }
        }

        internal static string T_SOURCE_PAYMENTS_IN_MONTH
        {
            get { return ResourceManager.GetString("T_SOURCE_PAYMENTS_IN_MONTH", resourceCulture); }
        }

        internal static string T_SOURCE_PRODUCT
        {
            get { return ResourceManager.GetString("T_SOURCE_PRODUCT", resourceCulture); }
        }

        internal static string T_SOURCE_PRODUCT_COUNT
        {
            get { return ResourceManager.GetString("T_SOURCE_PRODUCT_COUNT", resourceCulture); }
        }

        internal static string T_SOURCE_QUOTE
        {
            get { return ResourceManager.GetString("T_SOURCE_QUOTE", resourceCulture); }
        }

        internal static string T_SOURCE_QUOTE_ITEM
        {
            get { return ResourceManager.GetString("T_SOURCE_QUOTE_ITEM", resourceCulture); }
        }

        internal static string T_SOURCE_SALES_IN_MONTH
        {
            get { return ResourceManager.GetString("T_SOURCE_SALES_IN_MONTH", resourceCulture); }
        }

        internal static string T_SOURCE_SUPPLIER
        {
            get { return ResourceManager.GetString("T_SOURCE_SUPPLIER", resourceCulture); }
        }

        internal static string T_UNKNOWN
        {
            get { return ResourceManager.GetString("T_UNKNOWN", resourceCulture); }
        }

        internal static string XML_ALIGN
        {
            get { return ResourceManager.GetString("XML_ALIGN", resourceCulture); }
        }

        internal static string XML_DATA_KIND
        {
            get { return ResourceManager.GetString("XML_DATA_KIND", resourceCulture); }
        }

        internal static string XML_DATA_NAME
        {
            get { return ResourceManager.GetString("XML_DATA_NAME", resourceCulture); }
        }

        internal static string XML_DEFAULT_TITLE
        {
            get { return ResourceManager.GetString("XML_DEFAULT_TITLE", resourceCulture); }
        }

        internal static string XML_FILTER
        {
            get { return ResourceManager.GetString("XML_FILTER", resourceCulture); }
        }

        internal static string XML_GROUP_BY
        {
            get { return ResourceManager.GetString("XML_GROUP_BY", resourceCulture); }
        }

        internal static string XML_NO
        {
            get { return ResourceManager.GetString("XML_NO", resourceCulture); }
        }

        internal static string XML_PREFERRED_PROPORTIONAL_WIDTH
        {
            get { return ResourceManager.GetString("XML_PREFERRED_PROPORTIONAL_WIDTH", resourceCulture); }
        }

        internal static string XML_SHOW_TOTAL
        {
            get { return ResourceManager.GetString("XML_SHOW_TOTAL", resourceCulture); }
        }

        internal static string XML_SORT_DIRECTION
        {
            get { return ResourceManager.GetString("XML_SORT_DIRECTION", resourceCulture); }
        }

        internal static string XML_SOURCE
        {
            get { return ResourceManager.GetString("XML_SOURCE", resourceCulture); }
        }

        internal static string XML_TITLE
        {
            get { return ResourceManager.GetString("XML_TITLE", resourceCulture); }
        }

        internal static string XML_VISIBLE
        {
            get { return ResourceManager.GetString("XML_VISIBLE", resourceCulture); }
        }

        internal static string XML_YES
        {
            get { return ResourceManager.GetString("XML_YES", resourceCulture); }
        }
    }
}
