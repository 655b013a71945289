namespace NorreLix
{
    using System;
    using System.Windows;
    using System.Windows.Forms;

    using PelviMexUtilities;

    using Properties = PelviMexInvoicingImportExport.Properties;

    /// <summary>
    /// 18/04/2012
    /// Type to hold the column definitions for a report.  Each column has 
    /// a default title, a displayable title, a sort direction as a property,
    /// an alignment property, a flag to indicate whether the column is grouped
    /// by or not, a flag to indicate whether or not the column is one of the
    /// leading columns (that is the columns within the group bys), a flag to 
    /// indicate the datatype of the column and therefore the way the data is
    /// formatted, a flag to indicate whether the column defaults to visible,
    /// and a preferred percentage width for the column as a proportion of the
    /// available horizontal space is also stored.  The default values
    /// include the dataname.  This field must be set by the user.  
    /// </summary>
    public sealed class ReportColumn
    {
        public enum T_DATA_KIND
        {
            TEXT,
            PAID,
            DATE,
            INT,
            DECIMAL,
            FINANCIAL
        }

        public enum T_SORT_DIRECTION
        {
            NONE,
            ASC,
            DESC
        }

        /// <summary>
        /// Saved files hold these sources as resource text rather than numbers, so reordering the
        /// members does not change what is written. Code that stores the underlying integers would
        /// still be affected.
        /// </summary>
        public enum T_SOURCE
        {
            INVOICE,
            INVOICE_ITEM,
            ORDER,
            QUOTE_ITEM,
            QUOTE,
            ORDER_ITEM,
            CUSTOMER,
            CUSTOMER_STATEMENT,
            SUPPLIER,
            PRODUCT,
            SALES_IN_MONTH,
            PAYMENT,
            CALCULATED,
            PAYMENTS_IN_MONTH,
            PRODUCT_COUNT
        };

        private string mDefaultTitle;
        private string mTitle;
        private string mDataName;
        private T_SORT_DIRECTION mSort;
        private bool mGroupBy;
        private float mPreferredProportionalWidth;
        private T_DATA_KIND mDataKind;
        private bool mVisible;
        private T_HORIZONTAL_ALIGNMENT mAlign;
        private T_SOURCE mSource;
        private bool mShowTotal;

        // 18/09/2012.  Added new field for the column definition to store an
        // optional filter criterion. 
        private Filter mFilterCriterion;

        /// <summary>
        /// Sets the fields up to their default values.
        /// </summary>
        public ReportColumn()
        {
            mDefaultTitle = "";
            mTitle = ""; 
            mDataName = "";
            mSort = T_SORT_DIRECTION.NONE;
            mGroupBy = false;
            // 0.2 means a fifth of the available width. Load falls back to the same figure for a
            // missing or non-positive width.
            mPreferredProportionalWidth = 0.2f;
            mDataKind = T_DATA_KIND.TEXT;
            // Columns start hidden, so a column built this way stays out of the report until
            // Visible is set.
            mVisible = false;
            mAlign = T_HORIZONTAL_ALIGNMENT.LEFT;
            mFilterCriterion = null;
            // CALCULATED is also what SourceFromString returns for unrecognised text, so a default
            // column and one loaded from a blank source agree.
            mSource = T_SOURCE.CALCULATED;
            mShowTotal = false;
        }

        /// <summary>
        /// This constructor simply copies the supplied arguments into the fields
        /// of the class instance.  There is no validation performed.
        /// </summary>
        /// <param name="TheDefaultTitle">The column title used in the SQL result table.</param>
        /// <param name="TheTitle">The displayable title for the column in the report.</param>
        /// <param name="TheDataName">The name of the column in the SQL result table.</param>
        /// <param name="TheSortDirection">The sort direction associated with the column.</param>
        /// <param name="TheGroupBy">A flag to indicate whether the column is part of the group by structure.</param>
        /// <param name="ThePreferredProportionalWidth">The preferred proportional width of the column in the report as a percentage.</param>
        /// <param name="TheDataKind">An indicator to indicate the type of the data within the column.</param>
        /// <param name="TheAlign">The horizontal alignment to set for the column's data.</param>
        /// <param name="TheSource">The source of the data within the column.</param>
        /// <param name="TheVisible">A flag to indicate whether the column defaults to visible or not.</param>
        public ReportColumn(string TheDefaultTitle,
                            string TheTitle,
                            string TheDataName,
                            T_SORT_DIRECTION TheSortDirection,
                            bool TheGroupBy,
                            float ThePreferredProportionalWidth,
                            T_DATA_KIND TheDataKind,
                            T_HORIZONTAL_ALIGNMENT TheAlign,
                            T_SOURCE TheSource,
                            bool TheVisible)
        {
            mDefaultTitle = TheDefaultTitle;
            mTitle = TheTitle;
            mDataName = TheDataName;
            mSort = TheSortDirection;
            mGroupBy = TheGroupBy;
            mPreferredProportionalWidth = ThePreferredProportionalWidth;
            mDataKind = TheDataKind;
            mAlign = TheAlign;   
            mVisible = TheVisible;
            mSource = TheSource;
            // The filter and the total flag are not parameters. They always start unset here.
            mFilterCriterion = null;
            mShowTotal = false;
        }

        /// <summary>
        /// 21/04/2012
        /// Overloaded constructor to create a report column.
        /// </summary>
        /// <param name="TheDefaultTitle"></param>
        /// <param name="TheTitle"></param>
        /// <param name="TheDataName"></param>
        /// <param name="TheSortDirection"></param>
        /// <param name="TheGroupBy"></param>
        /// <param name="ThePreferredProportionalWidth"></param>
        /// <param name="TheDataKind"></param>
        /// <param name="TheSource"></param>
        /// <param name="TheVisible"></param>
        public ReportColumn(string TheDefaultTitle,
                            string TheTitle,
                            string TheDataName,
                            T_SORT_DIRECTION TheSortDirection,
                            bool TheGroupBy,
                            float ThePreferredProportionalWidth,
                            T_DATA_KIND TheDataKind,
                            T_SOURCE TheSource,
                            bool TheVisible)
        {
            mDefaultTitle = TheDefaultTitle;
            mTitle = TheTitle; 
            mDataName = TheDataName;
            mSort = TheSortDirection;
            mGroupBy = TheGroupBy;
            mPreferredProportionalWidth = ThePreferredProportionalWidth;
            mDataKind = TheDataKind;
            // New columns start with no filter and no total. A filter is attached later through
            // CreateDefaultFilterCriterion, the FilterCriterion setter or Load.
            mFilterCriterion = null;
            mSource = TheSource;
            mShowTotal = false; 

            // 07/12/2012 Tweak. 
            // Set the default alignment based upon the data kind. 
            if (TheDataKind == T_DATA_KIND.FINANCIAL ||
                TheDataKind == T_DATA_KIND.DECIMAL)
            {
                mAlign = T_HORIZONTAL_ALIGNMENT.RIGHT;
            }
            else
            {
                mAlign = T_HORIZONTAL_ALIGNMENT.LEFT;
            }

            mVisible = TheVisible;
        }

        /// <summary>
        /// The default title used in the select clause.  This must be a valid
        /// SQL column.  See AliasInSelectClause in the QueryBuilder file.
        /// 21/04/2012
        /// </summary>
        public string DefaultTitle 
        { 
            get 
            { 
                return mDefaultTitle; 
            } 
            set 
            { 
                mDefaultTitle = value; 
            } 
        }

        /// <summary>
        /// The displayable title used in the result table.
        /// </summary>
        public string Title 
        { 
            get 
            { 
                return mTitle; 
            } 
            set 
            { 
                mTitle = value; 
            } 
        }

        /// <summary>
        /// The column's dataname as used in the result table.  This is the name
        /// that will be used by the report document when it is generated.
        /// This probably isn't really necessary ... but it will ensure that the
        /// report document will probably work even if the order of the columns
        /// in the query is different than the definition in this class.
        /// This will be set to the same name as the DefaultTitle property and
        /// it's uniqueness will be enforced by the QueryBuilder type when the
        /// alias is determined.
        /// </summary>
        public string DataName 
        { 
            get 
            { 
                return mDataName; 
            } 
            set 
            { 
                mDataName = value; 
            } 
        }

        /// <summary>
        /// The default sort direction to apply to the column when the report is
        /// generated.  The order of the sorts will be determined by the
        /// orientation of the report columns.  The order of the sort is indicated
        /// left to right.  The further left a column appears then the more
        /// priority it will be given in the generated report.
        /// </summary>
        public T_SORT_DIRECTION SortDirection 
        { 
            get 
            { 
                return mSort; 
            } 
            set 
            { 
                mSort = value; 
            } 
        }

        /// <summary>
        /// Indicates whether the column should be part of the grouping for the
        /// result or not.  This flag will also indicate whether the column is part
        /// of the leading columns or not.  The leading columns are the group by
        /// columns that appear to the left of the report.  They appear on the left
        /// as a hierarchy where the left most leading column provides the highest
        /// level of grouping and the right most column the lowest.
        /// </summary>
        public bool GroupBy  
        { 
            get 
            { 
                return mGroupBy; 
            } 
            set 
            { 
                mGroupBy = value; 
            } 
        }

        /// <summary>
        /// The property to hold the preferred width of the column.  It is a ratio 
        /// (i.e. proportion) of the available width.  It is used when the report
        /// is generated and the columns are made up to occupy to entire width
        /// of the paper.  This setting is a preference and may not be satisfiable
        /// by the report generation code.  Basically is within tolerance it should
        /// be used.
        /// </summary>
        public float PreferredProportionalWidth 
        { 
            get 
            { 
                return mPreferredProportionalWidth; 
            } 
            set 
            { 
                mPreferredProportionalWidth = value; 
            } 
        }

        /// <summary>
        /// The data kind of the column.  This is used by the result table control 
        /// to ensure that the data is displayed in the correct orm.  For example,
        /// datetime is displayed without time, cash is displayed with currency
        /// symbols and to two decimal places.  Similarly, decimal ratios are
        /// normal formatted to two decimal places.  
        /// 28/04/2012. Tweak.
        /// The PAID kind of data is only applicable to invoices and orders.   The
        /// column that it is being applied against is a calculated column.
        /// </summary>
        public T_DATA_KIND DataKind  
        { 
            get 
            { 
                return mDataKind; 
            } 
            set 
            { 
                mDataKind = value; 
            } 
        }

        /// <summary>
        /// The flag to indicate whether the column is visible by default in the
        /// report configurator.
        /// </summary>
        public bool Visible 
        { 
            get 
            { 
                return mVisible; 
            } 
            set 
            { 
                mVisible = value; 
            } 
        }

        /// <summary>
        /// The horizontal alignment for the column's cells as configured within 
        /// the report.
        /// </summary>
        public T_HORIZONTAL_ALIGNMENT Align 
        { 
            get 
            { 
                return mAlign; 
            } 
            set 
            { 
                mAlign = value; 
            } 
        }

        /// <summary>
        /// 21/04/2012
        /// The source of the data for the report.  This is a value from the T_SOURCE
        /// type and is used by the report calculation code to ensure that the columns
        /// are correlated with their appropriate type.
        /// </summary>
        public T_SOURCE Source 
        { 
            get 
            { 
                return mSource; 
            } 
            set 
            { 
                mSource = value; 
            } 
        }

        /// <summary>
        /// 13/12/2012 
        /// The flag to indicate that a total should be appended to this column
        /// if it is for a numerical column.
        /// </summary>
        public bool ShowTotal 
        { 
            get 
            { 
                return mShowTotal; 
            } 
            set 
            { 
                mShowTotal = value; 
            } 
        }

        /// <summary>
        /// 21/04/2012
        /// Custom equals method for objects of type ReportColumn.  The one 
        /// provided here will only return true for two columns if they have 
        /// all of the same settings.  
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality covers every setting except the filter criterion. Two columns that differ
            // only in their filter compare equal.
            if (obj == null)
            {
                return false;
            }

            if (!(obj is ReportColumn))
            {
                return false;
            }

            ReportColumn Other = (ReportColumn)obj;

            // The comparisons call Equals on this instance's strings. A null DefaultTitle, Title
            // or DataName therefore throws NullReferenceException, because the constructors accept
            // null without checking.
            if (DefaultTitle.Equals(Other.DefaultTitle))
            {
                if (Title.Equals(Other.Title))
                {
                    if (DataName.Equals(Other.DataName))
                    {
                        if (SortDirection.Equals(Other.SortDirection))
                        {
                            if (GroupBy.Equals(Other.GroupBy))
                            {
                                // The widths are compared exactly as floats. A width that went
                                // through a double round trip only compares equal if it narrows
                                // back to the same float.
                                if (PreferredProportionalWidth.Equals(+ Other.PreferredProportionalWidth))
                                {
                                    if (DataKind.Equals(Other.DataKind))
                                    {
                                        if (Visible.Equals(Other.Visible))
                                        {
                                            if (Align.Equals(Other.Align))
                                            {
                                                if (Source.Equals(Other.Source))
                                                {
                                                    if (ShowTotal.Equals(Other.ShowTotal))
                                                    {
                                                        return true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 21/04/2012
        /// This will tell us whether the supplied column is of the same kind
        /// as this column.  
        /// </summary>
        /// <param name="Right"></param>
        /// <returns></returns>
        public bool MatchKind(ReportColumn Right)
        {
            // Only the default title, data name and data kind are compared. Title, sort, grouping,
            // width, visibility, alignment, source, total and filter are all ignored. Right must
            // not be null.
            if (DefaultTitle.Equals(Right.DefaultTitle))
            {
                if (DataName.Equals(Right.DataName))
                {
                    if (this.DataKind == Right.DataKind)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Provides the title of the column as its displayable string 
        /// representation.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The displayed text is the Title, not the DefaultTitle. After a Load with no title
            // element this is the empty string.
            return Title;
        }

        /// <summary>
        /// 18/09/2012
        /// Creates a new filter object based upon the kind of data for this
        /// column.
        /// </summary>
        public void CreateDefaultFilterCriterion()
        {
            // Every current data kind has a case here. A value cast from outside the enum leaves
            // the existing FilterCriterion untouched instead of clearing it.
            switch(this.DataKind)
            {
                case ReportColumn.T_DATA_KIND.DATE:
                    this.FilterCriterion = new FilterDate();
                    break;

                // Decimal and financial columns share the decimal filter, because both hold
                // non-integer numbers.
                case ReportColumn.T_DATA_KIND.DECIMAL:
                case ReportColumn.T_DATA_KIND.FINANCIAL:
                    this.FilterCriterion = new FilterDecimal();
                    break;

                case ReportColumn.T_DATA_KIND.INT:
                    this.FilterCriterion = new FilterInt();
                    break;

                case ReportColumn.T_DATA_KIND.TEXT:
                    this.FilterCriterion = new FilterText();
                    break;

                case ReportColumn.T_DATA_KIND.PAID:
                    this.FilterCriterion = new FilterPaid();
                    break;
            }
        }

        /// <summary>
        /// 18/09/2012
        /// An optional filter criterion to be applied to a specific column.
        /// </summary>
        public Filter FilterCriterion 
        { 
            get 
            { 
                return mFilterCriterion; 
            } 
            set 
            { 
                mFilterCriterion = value; 
            } 
        }

        /// <summary>
        /// 24/09/2012
        /// The sort direction as a string to display in a visual control.
        /// </summary>
        public string SortDirectionToDisplayableString
        {
            get
            {
                // NONE is the starting value, so any sort value other than ASC or DESC shows the
                // NONE text.
                string RetStr = Properties.Resources.NONE;

                if (this.SortDirection == T_SORT_DIRECTION.ASC)
                {
                    RetStr = Properties.Resources.ASC;
                }
                else if(this.SortDirection == T_SORT_DIRECTION.DESC)
                {
                    RetStr = Properties.Resources.DES;
                }

                return RetStr;
            }
        }

        /// <summary>
        /// 24/09/2012
        /// The displayble alignment string.
        /// </summary>
        public string AlignToDisplayableString
        {
            get
            {
                // LEFT is the starting value, so any alignment other than CENTRE or RIGHT shows
                // the left text.
                string RetStr = Properties.Resources.ALIGN_LEFT;

                if (this.Align == T_HORIZONTAL_ALIGNMENT.CENTRE)
                {
                    RetStr = Properties.Resources.ALIGN_CENTRE;
                }
                else if (this.Align == T_HORIZONTAL_ALIGNMENT.RIGHT)
                {
                    RetStr = Properties.Resources.ALIGN_RIGHT;
                }

                return RetStr;
            }
        }

        /// <summary>
        /// 30/09/2012
        /// Translate the sort direction enum into its string equivalent.
        /// </summary>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public static string SortDirectionToString(T_SORT_DIRECTION Sort)
        {
            // Only ASC and DESC have their own text. NONE, and any value cast from outside the
            // enum, gives the unknown text.
            if (T_SORT_DIRECTION.ASC == Sort)
            {
                return Properties.Resources.T_SOURCE_ASC;
            }
            else if (T_SORT_DIRECTION.DESC == Sort)
            {
                return Properties.Resources.T_SORT_DIRECTION_DESC;
            }
            else
            {
                return Properties.Resources.T_UNKNOWN;
            }
        }

        /// <summary>
        /// 30/09/2012
        /// Translate the sort direction string into its enum equivalent.
        /// </summary>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public static T_SORT_DIRECTION SortDirectionFromString(string Sort)
        {
            // The text is upper-cased and trimmed, then compared exactly with the resource
            // strings. Anything that matches none of them, including an empty string, gives NONE.
            // A null argument throws NullReferenceException.
            Sort = Sort.ToUpper().Trim();

            if (Sort.Equals(Properties.Resources.T_SOURCE_ASC))
            {
                return T_SORT_DIRECTION.ASC;
            }
            else if (Sort.Equals(Properties.Resources.T_SORT_DIRECTION_DESC))
            {
                return T_SORT_DIRECTION.DESC;
            }
            else
            {
                return T_SORT_DIRECTION.NONE;
            }
        }

        /// <summary>
        /// 02/10/2012
        /// Get the string equivalent of the source type.
        /// </summary>
        /// <param name="Source"></param>
        /// <returns></returns>
        public static string SourceToString(T_SOURCE Source)
        {
            // Each source is tested in turn. CALCULATED, and any value cast from outside the enum,
            // falls through to the calculated text.
            if (T_SOURCE.CUSTOMER == Source)
            {
                return Properties.Resources.T_SOURCE_CUSTOMER;
            }
            else if (T_SOURCE.CUSTOMER_STATEMENT == Source)
            {
                return Properties.Resources.T_SOURCE_CUSTOMER_STATEMENT;
            }
            else if (T_SOURCE.INVOICE == Source)
            {
                return Properties.Resources.T_SOURCE_INVOICE;
            }
            else if (T_SOURCE.ORDER == Source)
            {
                return Properties.Resources.T_SOURCE_ORDER;
            }
            else if (T_SOURCE.PRODUCT == Source)
            {
                return Properties.Resources.T_SOURCE_PRODUCT;
            }
            else if (T_SOURCE.PRODUCT_COUNT == Source)
            {
                return Properties.Resources.T_SOURCE_PRODUCT_COUNT;
            }
            else if (T_SOURCE.QUOTE == Source)
            {
                return Properties.Resources.T_SOURCE_QUOTE;
            }
            else if (T_SOURCE.SUPPLIER == Source)
            {
                return Properties.Resources.T_SOURCE_SUPPLIER;
            }
            else if (T_SOURCE.SALES_IN_MONTH == Source)
            {
                return Properties.Resources.T_SOURCE_SALES_IN_MONTH;
            }
            else if (T_SOURCE.PAYMENTS_IN_MONTH == Source)
            {
                return Properties.Resources.T_SOURCE_PAYMENTS_IN_MONTH;
            }
            else if (T_SOURCE.PAYMENT == Source)
            {
                return Properties.Resources.T_SOURCE_PAYMENT;
            }
            else if (T_SOURCE.INVOICE_ITEM == Source)
            {
                return Properties.Resources.T_SOURCE_INVOICE_ITEM;
            }
            else if (T_SOURCE.QUOTE_ITEM == Source)
            {
                return Properties.Resources.T_SOURCE_QUOTE_ITEM;
            }
            else if (T_SOURCE.ORDER_ITEM == Source)
            {
                return Properties.Resources.T_SOURCE_ORDER_ITEM;
            }
            else
            {
                return Properties.Resources.T_SOURCE_CALCULATED;
            }
        }

        /// <summary>
        /// Translate the source string into its enum equivalent.
        /// </summary>
        /// <param name="Source"></param>
        /// <returns></returns>
        public static T_SOURCE SourceFromString(string Source)
        {
            // The text is upper-cased and trimmed, then compared in turn with each resource
            // string. Unmatched or empty text gives CALCULATED. A null argument throws
            // NullReferenceException.
            Source = Source.ToUpper().Trim();

            if (Source.Equals(Properties.Resources.T_SOURCE_CUSTOMER))
            {
                return T_SOURCE.CUSTOMER;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_CUSTOMER_STATEMENT))
            {
                return T_SOURCE.CUSTOMER_STATEMENT;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_INVOICE))
            {
                return T_SOURCE.INVOICE;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_ORDER))
            {
                return T_SOURCE.ORDER;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_PRODUCT))
            {
                return T_SOURCE.PRODUCT;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_PRODUCT_COUNT))
            {
                return T_SOURCE.PRODUCT_COUNT;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_QUOTE))
            {
                return T_SOURCE.QUOTE;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_SUPPLIER))
            {
                return T_SOURCE.SUPPLIER;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_SALES_IN_MONTH))
            {
                return T_SOURCE.SALES_IN_MONTH;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_PAYMENTS_IN_MONTH))
            {
                return T_SOURCE.PAYMENTS_IN_MONTH;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_PAYMENT))
            {
                return T_SOURCE.PAYMENT;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_INVOICE_ITEM))
            {
                return T_SOURCE.INVOICE_ITEM;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_QUOTE_ITEM))
            {
                return T_SOURCE.QUOTE_ITEM;
            }
            else if (Source.Equals(Properties.Resources.T_SOURCE_ORDER_ITEM))
            {
                return T_SOURCE.ORDER_ITEM;
            }
            else
            {
                return T_SOURCE.CALCULATED;
            }
        }

        /// <summary>
        /// Get the string equivalent of the data kind.
        /// </summary>
        /// <param name="Kind"></param>
        /// <returns></returns>
        public static string DataKindToString(T_DATA_KIND Kind)
        {
            // TEXT, and any value cast from outside the enum, falls through to the text string.
            if (T_DATA_KIND.INT == Kind)
            {
                return Properties.Resources.T_DATA_KIND_INT;
            }
            else if (T_DATA_KIND.DATE == Kind)
            {
                return Properties.Resources.T_DATA_KIND_DATE;
            }
            else if (T_DATA_KIND.FINANCIAL == Kind)
            {
                return Properties.Resources.T_DATA_KIND_FINANCIAL;
            }
            else if (T_DATA_KIND.DECIMAL == Kind)
            {
                return Properties.Resources.T_DATA_KIND_DECIMAL;
            }
            else if (T_DATA_KIND.PAID == Kind)
            {
                return Properties.Resources.T_DATA_KIND_PAID;
            }
            else
            {
                return Properties.Resources.T_DATA_KIND_TEXT;
            }
        }

        /// <summary>
        /// Translate the data kind string into its enum equivalent.
        /// </summary>
        /// <param name="Kind"></param>
        /// <returns></returns>
        public static T_DATA_KIND DataKindFromString(string Kind)
        {
            // The text is upper-cased and trimmed before comparison. Unmatched or empty text gives
            // TEXT. A null argument throws NullReferenceException.
            Kind = Kind.ToUpper().Trim();

            if (Kind.Equals(Properties.Resources.T_DATA_KIND_INT))
            {
                return T_DATA_KIND.INT;
            }
            else if (Kind.Equals(Properties.Resources.T_DATA_KIND_DATE))
            {
                return T_DATA_KIND.DATE;
            }
            else if (Kind.Equals(Properties.Resources.T_DATA_KIND_DECIMAL))
            {
                return T_DATA_KIND.DECIMAL;
            }
            else if (Kind.Equals(Properties.Resources.T_DATA_KIND_FINANCIAL))
            {
                return T_DATA_KIND.FINANCIAL;
            }
            else if (Kind.Equals(Properties.Resources.T_DATA_KIND_PAID))
            {
                return T_DATA_KIND.PAID;
            }
            else
            {
                return T_DATA_KIND.TEXT;
            }
        }

        /// <summary>
        /// Get the string equivalent of the horizontal alignment.
        /// </summary>
        /// <param name="Align"></param>
        /// <returns></returns>
        public static string HorizontalAlignToString(T_HORIZONTAL_ALIGNMENT Align)
        {
            // LEFT, and any value cast from outside the enum, falls through to the left string.
            if (T_HORIZONTAL_ALIGNMENT.CENTRE == Align)
            {
                return Properties.Resources.T_ALIGN_CENTRE;
            }
            else if (T_HORIZONTAL_ALIGNMENT.RIGHT == Align)
            {
                return Properties.Resources.T_ALIGN_RIGHT;
            }
            else
            {
                return Properties.Resources.T_ALIGN_LEFT;
            }
        }

        /// <summary>
        /// Translate the horizontal alignment string into its enum equivalent.
        /// </summary>
        /// <param name="Align"></param>
        /// <returns></returns>
        public static T_HORIZONTAL_ALIGNMENT HorizontalAlignFromString(string Align)
        {
            // The text is upper-cased and trimmed before comparison. Unmatched or empty text gives
            // LEFT. A null argument throws NullReferenceException.
            Align = Align.ToUpper().Trim();

            if (Align.Equals(Properties.Resources.T_ALIGN_CENTRE))
            {
                return T_HORIZONTAL_ALIGNMENT.CENTRE;
            }
            else if (Align.Equals(Properties.Resources.T_ALIGN_RIGHT))
            {
                return T_HORIZONTAL_ALIGNMENT.RIGHT;
            }
            else
            {
                return T_HORIZONTAL_ALIGNMENT.LEFT;
            }
        }

        /// <summary>
        /// Writes the column definition as child elements of the supplied
        /// element.  The filter criterion is only written if one is set.
        /// </summary>
        /// <param name="Element"></param>
        public void Save(PelviMexUtilities.CSimpleXmlElement Element)
        {
            // These two resource strings are the text written for the GroupBy, Visible and
            // ShowTotal flags.
            string Yes = Properties.Resources.XML_YES;
            string No = Properties.Resources.XML_NO;

            // The children are written in a fixed order. Load looks each one up by element name,
            // so the order is not relied on when reading.
            Element.AddChildElement(Properties.Resources.XML_DEFAULT_TITLE, DefaultTitle);
            Element.AddChildElement(Properties.Resources.XML_TITLE, Title);
            Element.AddChildElement(Properties.Resources.XML_DATA_NAME, DataName);
            Element.AddChildElement(Properties.Resources.XML_SORT_DIRECTION, SortDirectionToString(SortDirection));
            Element.AddChildElement(Properties.Resources.XML_GROUP_BY, GroupBy ? Yes : No);
            Element.AddChildElement(Properties.Resources.XML_PREFERRED_PROPORTIONAL_WIDTH,
                                    PelviMexUtilities.CNumericGlobalization.DoubleToBritishString((double)PreferredProportionalWidth));
            Element.AddChildElement(Properties.Resources.XML_DATA_KIND, DataKindToString(DataKind));
            Element.AddChildElement(Properties.Resources.XML_ALIGN, HorizontalAlignToString(Align));
            Element.AddChildElement(Properties.Resources.XML_VISIBLE, Visible ? Yes : No);
            Element.AddChildElement(Properties.Resources.XML_SOURCE, SourceToString(Source));
            Element.AddChildElement(Properties.Resources.XML_SHOW_TOTAL, ShowTotal ? Yes : No);

            // The filter element is written only when a criterion exists. Load treats its absence
            // as "no filter", so saving and loading stay in step.
            if (FilterCriterion != null)
            {
                PelviMexUtilities.CSimpleXmlElement FilterElement = Element.AddChildElement(Properties.Resources.XML_FILTER);
                FilterCriterion.Save(FilterElement);
            }
        }

        /// <summary>
        /// Reads the column definition from the child elements of the supplied
        /// element.  A missing or non-positive width falls back to the default.
        /// </summary>
        /// <param name="Element"></param>
        public void Load(PelviMexUtilities.CSimpleXmlElement Element)
        {
            DefaultTitle = Element.GetElement(Properties.Resources.XML_DEFAULT_TITLE, "");
            Title = Element.GetElement(Properties.Resources.XML_TITLE, "");
            DataName = Element.GetElement(Properties.Resources.XML_DATA_NAME, "");
            // A missing sort element gives an empty string, which SortDirectionFromString turns
            // into NONE.
            SortDirection = SortDirectionFromString(Element.GetElement(Properties.Resources.XML_SORT_DIRECTION, ""));
            // A flag is true only when the element reads as the integer 1. A missing element gives
            // 0, which means false.
            GroupBy = Element.GetElementAsInt(Properties.Resources.XML_GROUP_BY, 0) == 1;
            // The width is read as a double and narrowed to float. The 0.2 fallback applies only
            // when the element is absent. A stored non-positive value is dealt with just below.
            PreferredProportionalWidth = (float)Element.GetElementAsDouble(Properties.Resources.XML_PREFERRED_PROPORTIONAL_WIDTH, 0.2);

            // A zero or negative width would give the column no share of the page. So a stored 0
            // or -0.1 becomes 0.2, the same default the parameterless constructor uses.
            if (PreferredProportionalWidth <= 0f)
            {
                PreferredProportionalWidth = 0.2f;
            }

            // A data kind that is missing or unrecognised loads as TEXT, and a missing alignment
            // loads as LEFT.
            DataKind = DataKindFromString(Element.GetElement(Properties.Resources.XML_DATA_KIND, ""));
            Align = HorizontalAlignFromString(Element.GetElement(Properties.Resources.XML_ALIGN, ""));
            Visible = Element.GetElementAsInt(Properties.Resources.XML_VISIBLE, 0) == 1;
            ShowTotal = Element.GetElementAsInt(Properties.Resources.XML_SHOW_TOTAL, 0) == 1;
            // A missing or unrecognised source loads as CALCULATED.
            Source = SourceFromString(Element.GetElement(Properties.Resources.XML_SOURCE, ""));

            PelviMexUtilities.CSimpleXmlElement FilterElement = Element.GetSimpleXmlElement(Properties.Resources.XML_FILTER);

            if (FilterElement != null)
            {
                FilterCriterion = Filter.CreateFromXml(FilterElement);
            }
            else
            {
                // This is cleared explicitly so that a filter left over from an earlier Load on
                // the same instance does not survive when the XML holds none.
                FilterCriterion = null;
            }
        }
    }
}
