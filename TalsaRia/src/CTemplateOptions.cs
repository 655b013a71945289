using System.Drawing;

namespace TalsaRia
{
    /// <summary>
    /// What a document template shows.
    /// </summary>
    public class CTemplateOptions
    {
        /// <summary>
        /// Which name heads the address on a document.
        /// </summary>
        public enum T_ADDRESS_NAME_OPTIONS
        {
            COMPANY_NAME,
            CONTACT_NAME
        }

        public bool ShowGrossAmountInTotal { get; set; }

        public bool ShowTaxRateColumn { get; set; }

        public bool ShowTaxValueColumn { get; set; }

        public bool ShowPaidWatermark { get; set; }

        public bool ShowReceiptWatermark { get; set; }

        public bool ProductInvoice { get; set; }

        public bool AlwaysShowPageNumbers { get; set; }

        public Color WatermarkColor { get; set; }

        public T_ADDRESS_NAME_OPTIONS AddressNameOption { get; set; }
    }
}
