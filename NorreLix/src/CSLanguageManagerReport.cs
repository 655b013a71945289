namespace NorreLix
{
    /// <summary>
    /// The phrases that a filter shows before its value.
    /// </summary>
    public static class CSLanguageManagerReport
    {
        public const string IS_EQUAL_TO = "is equal to";
        public const string IS_NOT_EQUAL_TO = "is not equal to";
        public const string IS_GREATER_THAN = "is greater than";
        public const string IS_GREATER_THAN_OR_EQUAL_TO = "is greater than or equal to";
        public const string IS_LESS_THAN = "is less than";
        public const string IS_LESS_THAN_OR_EQUAL_TO = "is less than or equal to";
    }
}
