/*
 * Holds a decimal-comparison filter for report rows and moves its state to and from an XML
 * element. DataMatches looks up the named datum in a row, widens an Int32 to decimal, and tests it
 * against Value under the chosen Condition. Rows whose datum is missing or of another type pass.
 * SaveData writes Value as an invariant-culture string and Condition as its enum name, and
 * LoadData reads both back through ConditionFromString.
 */
using System;
using NorreLix;
using PelviMexUtilities;

namespace NorreLix
{
    public sealed class FilterDecimal : Filter
    {
        /// <summary>
        /// The six comparisons a row's datum can be tested with against Value.
        /// </summary>
        public enum T_DECIMAL_CONDITION
        {
            IS_EQUAL = 0,
            IS_LESS_THAN,
            IS_LESS_THAN_OR_EQUAL,
            IS_GREATER_THAN,
            IS_GREATER_THAN_OR_EQUAL,
            IS_NOT_EQUAL
        }

        /// <summary>
        /// Backing field for Condition.
        /// </summary>
        T_DECIMAL_CONDITION _Condition;
        /// <summary>
        /// Backing field for Value, which is the right-hand operand in every comparison.
        /// </summary>
        decimal _Value;

        /// <summary>
        /// A new filter tests for equality with zero until LoadData or the setters change it.
        /// </summary>
        public FilterDecimal()
            : base(Filter.T_FILTER_KIND.DECIMAL)
        {
            Value = 0.0m;
            Condition = T_DECIMAL_CONDITION.IS_EQUAL;
        }

        /// <summary>
        /// Gives the name SaveData writes. The default branch covers IS_LESS_THAN_OR_EQUAL and also
        /// any value outside the enum, which is therefore written as that name too.
        /// </summary>
        public static string ConditionToString(T_DECIMAL_CONDITION Condition)
        {
            switch (Condition)
            {
                case T_DECIMAL_CONDITION.IS_EQUAL:
                    return "IS_EQUAL";
                case T_DECIMAL_CONDITION.IS_GREATER_THAN:
                    return "IS_GREATER_THAN";
                case T_DECIMAL_CONDITION.IS_GREATER_THAN_OR_EQUAL:
                    return "IS_GREATER_THAN_OR_EQUAL";
                case T_DECIMAL_CONDITION.IS_LESS_THAN:
                    return "IS_LESS_THAN";
                case T_DECIMAL_CONDITION.IS_NOT_EQUAL:
                    return "IS_NOT_EQUAL";
                default:
                    return "IS_LESS_THAN_OR_EQUAL";
            }
        }

        /// <summary>
        /// Case and surrounding spaces are ignored, so " is_less_than " maps to IS_LESS_THAN. A
        /// null argument throws on ToUpper.
        /// </summary>
        public static T_DECIMAL_CONDITION ConditionFromString(string Condition)
        {
            Condition = Condition.ToUpper().Trim();

            if (Condition.Equals("IS_GREATER_THAN_OR_EQUAL"))
                return T_DECIMAL_CONDITION.IS_GREATER_THAN_OR_EQUAL;
            if (Condition.Equals("IS_GREATER_THAN"))
                return T_DECIMAL_CONDITION.IS_GREATER_THAN;
            if (Condition.Equals("IS_LESS_THAN_OR_EQUAL"))
                return T_DECIMAL_CONDITION.IS_LESS_THAN_OR_EQUAL;
            if (Condition.Equals("IS_LESS_THAN"))
                return T_DECIMAL_CONDITION.IS_LESS_THAN;
            if (Condition.Equals("IS_NOT_EQUAL"))
                return T_DECIMAL_CONDITION.IS_NOT_EQUAL;

            // An empty, missing or unknown name falls back to IS_EQUAL, which is how LoadData
            // handles an element with no Condition.
            return T_DECIMAL_CONDITION.IS_EQUAL;
        }

        /// <summary>
        /// Only the condition is compared, so a filter with Value 5 and one with Value 10 match if
        /// both use IS_GREATER_THAN. An argument of any other filter type gives false.
        /// </summary>
        public override bool FilterMatches(Filter Rhs)
        {
            if ((Rhs == null) || !(Rhs is FilterDecimal))
                return false;
            FilterDecimal RhsFilter = Rhs as FilterDecimal;
            return Condition.Equals(RhsFilter.Condition);
        }

        public T_DECIMAL_CONDITION Condition
        {
            set { _Condition = value; }
            get { return _Condition; }
        }

        public decimal Value
        {
            set { _Value = value; }
            get { return _Value; }
        }

        public override bool DataMatches(InterfaceReportColumnData Data, string DataName)
        {
            // A datum that is null or of any type other than decimal or Int32 leaves the row
            // passing, not excluded.
            bool Result = true; // Default to true, we may find this not true below though

            Object O = Data.DataForName(DataName);
            bool ProcessedData = false;

            decimal DataValue = 0.0m;
            // Only boxed decimal and Int32 are recognised; a long or double is left unprocessed.
            if (O is decimal)
            {
                DataValue = ((decimal)O);
                ProcessedData = true;
            }
            else if (O is Int32)
            {
                DataValue = (decimal)((Int32)O);
                ProcessedData = true;
            }

            if (ProcessedData)
            {
                // The row's datum is the left operand. For example, IS_GREATER_THAN with Value 10
                // keeps a row whose datum is 12.
                switch (Condition)
                {
                    case T_DECIMAL_CONDITION.IS_EQUAL:
                        Result = (Value == DataValue);
                        break;

                    case T_DECIMAL_CONDITION.IS_NOT_EQUAL:
                        Result = (Value != DataValue);
                        break;

                    case T_DECIMAL_CONDITION.IS_GREATER_THAN:
                        Result = (DataValue > Value);
                        break;

                    case T_DECIMAL_CONDITION.IS_GREATER_THAN_OR_EQUAL:
                        Result = (DataValue >= Value);
                        break;

                    case T_DECIMAL_CONDITION.IS_LESS_THAN:
                        Result = (DataValue < Value);
                        break;

                    case T_DECIMAL_CONDITION.IS_LESS_THAN_OR_EQUAL:
                        Result = (DataValue <= Value);
                        break;
                }
            }

            return Result;
        }

        /// <summary>
        /// Shows the same text as ToString.
        /// </summary>
        public override string ToDisplayableString()
        {
            return ToString();
        }

        public override string ToString()
        {
            // Stays empty if Condition is outside the enum, leaving only a space and the value.
            string TrueString = "";
            switch (Condition)
            {
                case T_DECIMAL_CONDITION.IS_EQUAL:
                    TrueString = CSLanguageManagerReport.IS_EQUAL_TO;
                    break;
                case T_DECIMAL_CONDITION.IS_NOT_EQUAL:
                    TrueString = CSLanguageManagerReport.IS_NOT_EQUAL_TO;
                    break;
                case T_DECIMAL_CONDITION.IS_GREATER_THAN:
                    TrueString = CSLanguageManagerReport.IS_GREATER_THAN;
                    break;
                case T_DECIMAL_CONDITION.IS_GREATER_THAN_OR_EQUAL:
                    TrueString = CSLanguageManagerReport.IS_GREATER_THAN_OR_EQUAL_TO;
                    break;
                case T_DECIMAL_CONDITION.IS_LESS_THAN:
                    TrueString = CSLanguageManagerReport.IS_LESS_THAN;
                    break;
                case T_DECIMAL_CONDITION.IS_LESS_THAN_OR_EQUAL:
                    TrueString = CSLanguageManagerReport.IS_LESS_THAN_OR_EQUAL_TO;
                    break;
            }

            // Value.ToString uses the current culture, so the decimal separator follows the user's
            // locale, unlike the invariant text in SaveData.
            TrueString = TrueString + " " + Value.ToString();

            return TrueString;
        }

        protected override void SaveData(CSimpleXmlElement Element)
        {
            // The invariant format lets a saved filter load on a machine with a different decimal
            // separator.
            Element.AddChildElement("Value", CNumericGlobalization.DecimalToInvariantString(Value));
            Element.AddChildElement("Condition", (ConditionToString(Condition)));
        }

        protected override void LoadData(CSimpleXmlElement Element)
        {
            string ValueString = Element.GetElement("Value", "");
            decimal ValueDecimal;
            // If Value is missing or unparsable, Value keeps its current setting, which is zero on
            // a freshly built filter.
            if (CNumericGlobalization.DecimalFromInvariantString(ValueString, out ValueDecimal))
                Value = ValueDecimal;

            Condition = ConditionFromString(Element.GetElement("Condition", ""));
        }
    }
}
