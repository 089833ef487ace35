/*
 * Holds the rate ConvertCurrency multiplies a source-currency amount by to get the
 * destination-currency amount.
 */
namespace AlroNia.BLL
{
    public class CurrencyRate
    {
        public int Id { get; set; }

        public Currency SourceCurrency { get; set; }

        public Currency DestinationCurrency { get; set; }

        public decimal Rate { get; set; }
    }
}
