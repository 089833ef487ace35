/*
 * Exchange rate from a source currency to a destination currency, each referenced by id and by
 * navigation property.
 */
namespace AlroNia.Data
{
    public partial class CurrencyRates
    {
        public int Id { get; set; }
        public decimal Rate { get; set; }
        public int SourceCurrencyId { get; set; }
        public int DestinationCurrencyId { get; set; }
    
        public virtual Currencies Currencies { get; set; }
        public virtual Currencies Currencies1 { get; set; }
    }
}
