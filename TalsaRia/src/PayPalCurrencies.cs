/*
 * Supplies a fixed list of PayPal currencies and three shortcut lookups for pound sterling, euro
 * and US dollar. Currencies() builds the list on its first call and keeps it in a static field, so
 * every later call, including each lookup, returns that same list instance. Each lookup walks the
 * list in order and returns the first entry whose Code contains its three-letter string, or null
 * if no entry matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalsaRia
{
    public static class PayPalCurrencies       
    {
        /// <summary>
        /// Stays null until Currencies() first runs, and holds the shared list after that. Callers
        /// get the list itself, so adding or removing entries changes what every later lookup sees.
        /// </summary>
        static List<PayPalCurrency> mCurrencies;    //- List of PayPal supported Currencies

        static PayPalCurrencies()
        {

        }

        public static PayPalCurrency UKCurrency()
        {
            // Stays null if no entry's Code contains "GBP", and callers must handle that case.
            PayPalCurrency myCurrency = null;
            foreach (PayPalCurrency thisCurrency in Currencies())
            {
                // Contains is a substring test, so any code holding "GBP" anywhere would match.
                // With the list built below, the match is the "U.K. Pound Sterling" entry.
                if (thisCurrency.Code.Contains("GBP"))
                {
                    myCurrency = thisCurrency;
                    break;
                }
            }

            return myCurrency;
        }

        public static PayPalCurrency EuroCurrency()
        {
            PayPalCurrency myCurrency = null;
            foreach (PayPalCurrency thisCurrency in Currencies())
            {
                // With the list built below, the only code containing "EUR" is the "Euro" entry,
                // so that entry is returned.
                if (thisCurrency.Code.Contains("EUR"))
                {
                    myCurrency = thisCurrency;
                    break;
                }
            }

            return myCurrency;
        }

        public static PayPalCurrency USCurrency()
        {
            PayPalCurrency myCurrency = null;
            foreach (PayPalCurrency thisCurrency in Currencies())
            {
                // The "U.S. Dollar" entry is last in the list, so this scan checks every earlier
                // entry before it finds a match.
                if (thisCurrency.Code.Contains("USD"))
                {
                    myCurrency = thisCurrency;
                    break;
                }
            }

            return myCurrency;
        }

        static public List<PayPalCurrency>Currencies()
        {
            // The list is built only while the field is null, so these entries are added once and
            // later calls go straight to the return.
            if (mCurrencies == null)
            {
                // Entries are scanned in the order they are added here. A lookup stops at its
                // first match, so if two codes shared a substring, the earlier entry would win.
                mCurrencies = new List<PayPalCurrency>();
                mCurrencies.Add(new PayPalCurrency("Australian Dollar", "AUD"));
                mCurrencies.Add(new PayPalCurrency("Brazilian Real", "BRL"));
                mCurrencies.Add(new PayPalCurrency("Canadian Dollar", "CAD"));
                mCurrencies.Add(new PayPalCurrency("Czech Koruna", "CZK"));
                mCurrencies.Add(new PayPalCurrency("Danish Krone", "DKK"));
                mCurrencies.Add(new PayPalCurrency("Euro", "EUR"));
                mCurrencies.Add(new PayPalCurrency("Hong Kong Dollar", "HKD"));
                mCurrencies.Add(new PayPalCurrency("Hungarian Forint", "HUF"));
                mCurrencies.Add(new PayPalCurrency("Israeli New Sheqel", "ILS"));
                mCurrencies.Add(new PayPalCurrency("Japanese Yen", "JPY"));
                mCurrencies.Add(new PayPalCurrency("Malaysian Ringgit", "MYR"));
                mCurrencies.Add(new PayPalCurrency("Mexican Peso", "MXN"));
                mCurrencies.Add(new PayPalCurrency("Norwegian Krone", "NOK"));
                mCurrencies.Add(new PayPalCurrency("New Zealand Dollar", "NZD"));
                mCurrencies.Add(new PayPalCurrency("Philippine Peso", "PHP"));
                mCurrencies.Add(new PayPalCurrency("Polish Zloty", "PLN"));
                mCurrencies.Add(new PayPalCurrency("U.K. Pound Sterling", "GBP"));
                mCurrencies.Add(new PayPalCurrency("Singapore Dollar", "SGD"));
                mCurrencies.Add(new PayPalCurrency("Swedish Krona", "SEK"));
                mCurrencies.Add(new PayPalCurrency("Swiss Franc", "CHF"));
                mCurrencies.Add(new PayPalCurrency("New Taiwan Dollar", "TWD"));
                mCurrencies.Add(new PayPalCurrency("Thai Baht", "THB"));
                mCurrencies.Add(new PayPalCurrency("Turkish Lira", "TRY"));
                mCurrencies.Add(new PayPalCurrency("U.S. Dollar", "USD"));
            }
            return mCurrencies;
        }


    }
}
