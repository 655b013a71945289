/*
 * Checks that the three fixed lookups return their currency codes and that the list is one cached
 * instance of 24 entries with no duplicate code.
 */
using System.Linq;
using TalsaRia;
using Xunit;

namespace Tests
{
    public class TalsaRiaTests
    {
        [Fact]
        public void CurrencyLookupsFindTheirCodesInOneSharedList()
        {
            Assert.Equal("GBP", PayPalCurrencies.UKCurrency().Code);
            Assert.Equal("EUR", PayPalCurrencies.EuroCurrency().Code);
            Assert.Equal("USD", PayPalCurrencies.USCurrency().Code);
            Assert.Same(PayPalCurrencies.Currencies(), PayPalCurrencies.Currencies());
            Assert.Equal(24, PayPalCurrencies.Currencies().Count);
            Assert.Equal(24, PayPalCurrencies.Currencies().Select(c => c.Code).Distinct().Count());
        }
    }
}
