namespace TalsaRia
{
    /// <summary>
    /// A currency that PayPal accepts: its display name and its ISO 4217 code.
    /// </summary>
    public class PayPalCurrency
    {
        public PayPalCurrency(string Name, string Code)
        {
            this.Name = Name;
            this.Code = Code;
        }

        public string Name { get; private set; }

        public string Code { get; private set; }
    }
}
