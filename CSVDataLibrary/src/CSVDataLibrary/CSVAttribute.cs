/*
 * Describes one typed CSV column (string, integer, date-time, decimal or boolean) with optional
 * bounds, and validates and converts that column's cell from a CSVLine. The factory methods build
 * attributes with preset bounds. ExtractData picks the CSVLine ValueIs* check that matches the
 * type. A passing cell is converted and handed to InterfaceAttributeData.AttributeData; a failing
 * one sends a resource error text to InvalidDataForAttribute. Either way the method returns the
 * boolean that the interface call gives back. Each bounds field is used only by the branch for its
 * own type.
 */
using System;
using Internals;


namespace CSVDataLibrary
{
    public sealed class CSVAttribute
    {
        /// <summary>
        /// ExtractData has one branch for each of these five values.
        /// </summary>
        public enum T_TYPE
        {
            STRING = 0,
            INTEGER = 1,
            DATETIME = 2,
            DECIMAL = 3,
            BOOLEAN = 4
        }
        

        private string mName;
        

        private T_TYPE mType;

        /// <summary>
        /// The constructor sets only the bounds for the attribute's own type; the others stay 0,
        /// and ExtractData never reads them for that type.
        /// </summary>
        private int mMaxInt, mMinInt, mMaxLength;
        private decimal mMaxDecimal, mMinDecimal;

        /// <summary>
        /// Bounds default to the widest range of the type, so an attribute built directly accepts
        /// any value that parses. Strings default to a maximum length of short.MaxValue (32767);
        /// boolean and date-time attributes take no bounds.
        /// </summary>
        public CSVAttribute(T_TYPE TheType, string Name)
        {
            mName = Name;
            this.TypeOfAttribute = TheType;

            if (TheType == T_TYPE.DECIMAL)
            {
                this.MaxDecimal = decimal.MaxValue;
                this.MinDecimal = decimal.MinValue;
            }
            else if (TheType == T_TYPE.INTEGER)
            {
                this.MaxInt = int.MaxValue;
                this.MinInt = int.MinValue;
            }
            else if (TheType == T_TYPE.STRING)
            {
                this.MaxLength = short.MaxValue;
            }
        }

        public T_TYPE TypeOfAttribute
        {
            get { return this.mType; }
            // The private setter fixes the type at construction.
            private set { this.mType = value; }
        }

        public string Name
        {
            get { return (this.mName); }
        }

        /// <summary>
        /// Returns the name, so converting an attribute to text shows its column name.
        /// </summary>
        public override string ToString()
        {
            return (this.Name);
        }

        public int MaxInt
        {
            get
            {
                return (this.mMaxInt);
            }
            set
            {
                mMaxInt = value;
            }
        }

        public int MinInt
        {
            get
            {
                return (this.mMinInt);
            }
            set
            {
                mMinInt = value;
            }
        }

        public int MaxLength
        {
            get
            {
                return (this.mMaxLength);
            }
            set
            {
                mMaxLength = value;
            }

        }

        public decimal MaxDecimal
        {
            get
            {
                return (this.mMaxDecimal);
            }
            set
            {
                mMaxDecimal = value;
            }
        }

        public decimal MinDecimal
        {
            get
            {
                return (this.mMinDecimal);
            }
            set
            {
                mMinDecimal = value;
            }

        }

        public static CSVAttribute StringAttribute(string Name, int MaxLength)
        {
            CSVAttribute a = new CSVAttribute(CSVAttribute.T_TYPE.STRING,Name);
            a.MaxLength = MaxLength;

            return (a);
            
        }

        /// <summary>
        /// Unlike the constructor default, this overload sets the lower bound to 0, so negative
        /// values fail the check. For example, IntAttribute("Qty", 10) accepts 0 through 10 and
        /// rejects -1.
        /// </summary>
        public static CSVAttribute IntAttribute(string Name, int Max)
        {
            CSVAttribute a = new CSVAttribute(CSVAttribute.T_TYPE.INTEGER, Name);
            a.MinInt = 0;
            a.MaxInt = Max;

            return (a);
        }

        public static CSVAttribute BooleanAttribute(string Name)
        {
            return (new CSVAttribute(CSVAttribute.T_TYPE.BOOLEAN, Name));
        }

        public static CSVAttribute DateTimeAttribute(string Name)
        {
            return (new CSVAttribute(CSVAttribute.T_TYPE.DATETIME, Name));
        }

        public static CSVAttribute IntAttribute(string Name, int Min, int Max)
        {
            CSVAttribute a = new CSVAttribute(CSVAttribute.T_TYPE.INTEGER, Name);
            a.MinInt = Min;
            a.MaxInt = Max;

            return (a);
        }

        /// <summary>
        /// The minimum is 0 here too: DecimalAttribute("Price", 99.99m) accepts 0 through 99.99
        /// inclusive and rejects -0.01.
        /// </summary>
        public static CSVAttribute DecimalAttribute(string Name, decimal Max)
        {
            CSVAttribute a = new CSVAttribute(CSVAttribute.T_TYPE.DECIMAL, Name);
            a.MinDecimal = 0.0m;
            a.MaxDecimal = Max;

            return (a);
        }

        public static CSVAttribute DecimalAttribute(string Name, decimal Min, decimal Max)
        {
            CSVAttribute a = new CSVAttribute(CSVAttribute.T_TYPE.DECIMAL, Name);
            a.MinDecimal = Min;
            a.MaxDecimal = Max;

            return (a);
        }

        /// <summary>
        /// Index is the column read from Line. The check runs before the conversion so that a
        /// fallback value (0, today, false) is never reported as data for a cell that failed to
        /// parse. Empty or missing cells pass the integer and decimal checks and reach
        /// AttributeData as 0. They pass the string check as empty text, but they fail the
        /// date-time and boolean checks.
        /// </summary>
        public bool ExtractData(CSVLine Line, int Index, InterfaceAttributeData DataIF)
        {
            bool DataExtracted = false;

            if (this.TypeOfAttribute == T_TYPE.DATETIME)
            {
                if (Line.ValueIsDateTime(Index))
                {
                    DataExtracted = DataIF.AttributeData(this,
                        Line.ValueAsDateTime(Index));
                }
                else
                {
                    DataExtracted = DataIF.InvalidDataForAttribute(this,
                        StringResources.INVALID_ATTRIBUTE_DATE_TIME);
                }
            }
            else if (this.TypeOfAttribute == T_TYPE.DECIMAL)
            {
                if (Line.ValueIsDecimal(Index, this.MinDecimal, this.MaxDecimal))
                {
                    DataExtracted = DataIF.AttributeData(this,
                        Line.ValueAsDecimal(Index));
                }
                else
                {
                    DataExtracted = DataIF.InvalidDataForAttribute(this,
                        StringResources.INVALID_ATTRIBUTE_DECIMAL);
                }

            }
            else if (this.TypeOfAttribute == T_TYPE.INTEGER)
            {
                if (Line.ValueIsInt(Index, this.MinInt, this.MaxInt))
                {
                    DataExtracted = DataIF.AttributeData(this,
                        Line.ValueAsInt(Index));
                }
                else
                {
                    DataExtracted = DataIF.InvalidDataForAttribute(this,
                        StringResources.INVALID_ATTRIBUTE_INTEGER);
                }
            }
            else if (this.TypeOfAttribute == T_TYPE.BOOLEAN)
            {
                if (Line.ValueIsBool(Index))
                {
                    DataExtracted = DataIF.AttributeData(this,
                        Line.ValueAsBool(Index));
                }
                else
                {
                    DataExtracted = DataIF.InvalidDataForAttribute(this,
                        StringResources.INVALID_ATTRIBUTE_BOOLEAN);
                }
            }
            else if (this.TypeOfAttribute == T_TYPE.STRING)
            {
                if (Line.ValueIsString(Index, this.MaxLength))
                {
                    DataExtracted = DataIF.AttributeData(this,
                        Line.ValueAsString(Index));
                }
                else
                {
                    // The maximum length is appended straight after the resource text, e.g. the
                    // text followed by 50 for a 50-character limit.
                    DataExtracted = DataIF.InvalidDataForAttribute(this,
                        StringResources.INVALID_ATTRIBUTE_STRING + MaxLength.ToString());
                }

            }

            // False stays only if no branch ran, and every T_TYPE value has a branch.
            return (DataExtracted);
        }

    }
}
