/*
 * Represents conditions on a column's values that leave rows out of a report, and stores them as
 * XML elements. Save writes the kind name first and then the subclass's own children;
 * CreateFromXml reads that name back, makes the matching subclass with its default value and lets
 * it load the rest. FilterValue<T> holds the shared logic for typed filters, comparing a row's
 * value with a fixed value under FilterDecimal's conditions and reusing FilterDecimal's condition
 * texts and phrases. Each subclass supplies only how its value is written, read, shown or
 * compared.
 */
using System;
using System.Globalization;
using PelviMexUtilities;

namespace NorreLix
{
    /// <summary>
    /// A condition on one column's values; a row that fails it is left out of the report. The
    /// kind is saved with the filter, so CreateFromXml can make the right subclass.
    /// </summary>
    public abstract class Filter
    {
        /// <summary>
        /// Member names are saved as text by Save and matched by name in CreateFromXml, so renaming
        /// a member without changing its case makes its saved filters load as null.
        /// </summary>
        public enum T_FILTER_KIND
        {
            DATE,
            DECIMAL,
            INT,
            TEXT,
            PAID
        }

        private const string XML_KIND = "Kind";

        private T_FILTER_KIND mKind;

        protected Filter(T_FILTER_KIND Kind)
        {
            mKind = Kind;
        }

        public T_FILTER_KIND Kind
        {
            get { return mKind; }
        }

        public abstract bool FilterMatches(Filter Rhs);

        public abstract bool DataMatches(InterfaceReportColumnData Data, string DataName);

        public abstract string ToDisplayableString();

        protected abstract void SaveData(CSimpleXmlElement Element);

        protected abstract void LoadData(CSimpleXmlElement Element);

        public void Save(CSimpleXmlElement Element)
        {
            Element.AddChildElement(XML_KIND, Kind.ToString());
            SaveData(Element);
        }

        /// <summary>
        /// Makes the filter that the element holds, or null when its kind is unknown.
        /// </summary>
        public static Filter CreateFromXml(CSimpleXmlElement Element)
        {
            Filter TheFilter;
            // The kind is trimmed and upper-cased, so a saved "date" or " Date " still matches; a
            // missing Kind element reads as empty and gives null.
            switch (Element.GetElement(XML_KIND, "").Trim().ToUpper())
            {
                case "DATE":
                    TheFilter = new FilterDate();
                    break;
                case "DECIMAL":
                    TheFilter = new FilterDecimal();
                    break;
                case "INT":
                    TheFilter = new FilterInt();
                    break;
                case "TEXT":
                    TheFilter = new FilterText();
                    break;
                case "PAID":
                    TheFilter = new FilterPaid();
                    break;
                default:
                    return null;
            }
            // The new filter keeps its constructor defaults for anything LoadData cannot read.
            TheFilter.LoadData(Element);
            return TheFilter;
        }
    }

    /// <summary>
    /// A filter that compares a row's value of one type with a fixed value, under the same
    /// conditions as FilterDecimal. A row whose value is of another type passes.
    /// </summary>
    public abstract class FilterValue<T> : Filter where T : IComparable
    {
        /// <summary>
        /// Starts as is-equal, which is also what DataMatches falls back to for any condition it
        /// does not list.
        /// </summary>
        private FilterDecimal.T_DECIMAL_CONDITION mCondition = FilterDecimal.T_DECIMAL_CONDITION.IS_EQUAL;
        private T mValue;

        protected FilterValue(T_FILTER_KIND Kind, T InitialValue)
            : base(Kind)
        {
            mValue = InitialValue;
        }

        public FilterDecimal.T_DECIMAL_CONDITION Condition
        {
            get { return mCondition; }
            set { mCondition = value; }
        }

        public T Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        protected abstract string ValueToString(T TheValue);

        protected abstract bool ValueFromString(string Text, out T TheValue);

        protected virtual T RowValue(T Data)
        {
            return Data;
        }

        public override bool FilterMatches(Filter Rhs)
        {
            // Only the type and condition are compared, not the value: two FilterInt filters for
            // greater than 5 and greater than 9 match.
            return Rhs != null && Rhs.GetType() == GetType() && ((FilterValue<T>)Rhs).Condition == Condition;
        }

        public override bool DataMatches(InterfaceReportColumnData Data, string DataName)
        {
            object O = Data.DataForName(DataName);
            // A null value or one of another type is not T, so the row passes rather than being
            // dropped.
            if (!(O is T))
                return true;
            // Both sides go through RowValue, so a subclass can compare only part of a value; for
            // strings CompareTo uses the current culture's ordering.
            int Comparison = RowValue((T)O).CompareTo(RowValue(Value));
            switch (Condition)
            {
                case FilterDecimal.T_DECIMAL_CONDITION.IS_NOT_EQUAL:
                    return Comparison != 0;
                case FilterDecimal.T_DECIMAL_CONDITION.IS_GREATER_THAN:
                    return Comparison > 0;
                case FilterDecimal.T_DECIMAL_CONDITION.IS_GREATER_THAN_OR_EQUAL:
                    return Comparison >= 0;
                case FilterDecimal.T_DECIMAL_CONDITION.IS_LESS_THAN:
                    return Comparison < 0;
                case FilterDecimal.T_DECIMAL_CONDITION.IS_LESS_THAN_OR_EQUAL:
                    return Comparison <= 0;
                default:
                    return Comparison == 0;
            }
        }

        /// <summary>
        /// The condition's phrase and the value, as FilterDecimal shows them.
        /// </summary>
        public override string ToDisplayableString()
        {
            FilterDecimal Phrase = new FilterDecimal();
            Phrase.Condition = Condition;
            string Text = Phrase.ToDisplayableString();
            // Everything from the last space of FilterDecimal's text onward is replaced by this
            // filter's value, keeping only the condition phrase.
            return Text.Substring(0, Text.LastIndexOf(' ')) + " " + ValueToDisplay(Value);
        }

        protected virtual string ValueToDisplay(T TheValue)
        {
            return Convert.ToString(TheValue);
        }

        protected override void SaveData(CSimpleXmlElement Element)
        {
            Element.AddChildElement("Value", ValueToString(Value));
            Element.AddChildElement("Condition", FilterDecimal.ConditionToString(Condition));
        }

        protected override void LoadData(CSimpleXmlElement Element)
        {
            T Loaded;
            // A stored value that cannot be read leaves the current value, which for a newly made
            // filter is its constructor default.
            if (ValueFromString(Element.GetElement("Value", ""), out Loaded))
                Value = Loaded;
            Condition = FilterDecimal.ConditionFromString(Element.GetElement("Condition", ""));
        }
    }

    public sealed class FilterInt : FilterValue<int>
    {
        public FilterInt()
            : base(T_FILTER_KIND.INT, 0)
        {
        }

        protected override string ValueToString(int TheValue)
        {
            return TheValue.ToString(CultureInfo.InvariantCulture);
        }

        protected override bool ValueFromString(string Text, out int TheValue)
        {
            // Invariant culture keeps saved values readable in any locale; NumberStyles.Integer
            // allows a sign and surrounding spaces but not group separators, so "1,000" fails and
            // the value stays 0.
            return int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out TheValue);
        }
    }

    /// <summary>
    /// Compares dates without their time.
    /// </summary>
    public sealed class FilterDate : FilterValue<DateTime>
    {
        public FilterDate()
            : base(T_FILTER_KIND.DATE, DateTime.Today)
        {
        }

        /// <summary>
        /// Applied to both the row's date and Value, so times are ignored: any time on a day counts
        /// as equal to that day.
        /// </summary>
        protected override DateTime RowValue(DateTime Data)
        {
            return Data.Date;
        }

        protected override string ValueToString(DateTime TheValue)
        {
            return TheValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        protected override string ValueToDisplay(DateTime TheValue)
        {
            return TheValue.ToShortDateString();
        }

        protected override bool ValueFromString(string Text, out DateTime TheValue)
        {
            // Only the exact year-month-day layout that ValueToString writes is accepted; anything
            // else fails and the filter keeps today's date.
            return DateTime.TryParseExact(Text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out TheValue);
        }
    }

    public sealed class FilterText : FilterValue<string>
    {
        public FilterText()
            : base(T_FILTER_KIND.TEXT, "")
        {
        }

        protected override string ValueToString(string TheValue)
        {
            return TheValue;
        }

        protected override bool ValueFromString(string Text, out string TheValue)
        {
            // Any text, including empty, is accepted as the value, so loading never keeps the
            // default.
            TheValue = Text;
            return true;
        }
    }

    /// <summary>
    /// Matches a row's paid flag: Value true means paid.
    /// </summary>
    public sealed class FilterPaid : FilterValue<bool>
    {
        public FilterPaid()
            : base(T_FILTER_KIND.PAID, true)
        {
        }

        protected override string ValueToString(bool TheValue)
        {
            return TheValue ? "1" : "0";
        }

        protected override bool ValueFromString(string Text, out bool TheValue)
        {
            TheValue = Text == "1";
            // Only "1" and "0" are accepted; for any other text the false written to TheValue is
            // ignored, because LoadData keeps the default of true.
            return Text == "1" || Text == "0";
        }
    }
}
