using System;

namespace CSVDataLibrary
{
    /// <summary>
    /// Takes the typed values that DataExtractorEngine extracts from each line of a CSV file.
    /// An answer of false stops the extraction.
    /// </summary>
    public interface InterfaceAttributeData
    {
        void StartOfData();

        void NewLine(int LineNo, CSVLine Line);

        bool AttributeData(CSVAttribute Attribute, DateTime Value);

        bool AttributeData(CSVAttribute Attribute, decimal Value);

        bool AttributeData(CSVAttribute Attribute, int Value);

        bool AttributeData(CSVAttribute Attribute, bool Value);

        bool AttributeData(CSVAttribute Attribute, string Value);

        bool InvalidDataForAttribute(CSVAttribute Attribute, string Message);

        bool EndOfLine(bool DataOK);

        void EndOfData(bool Quit);
    }
}
