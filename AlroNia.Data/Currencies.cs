/*
 * Currency entity with the accounts held in it and two collections of rates that reference it.
 */
namespace AlroNia.Data
{
    using System.Collections.Generic;
    
    public partial class Currencies
    {
        public Currencies()
        {
            this.Accounts = new HashSet<Accounts>();
            this.CurrencyRates = new HashSet<CurrencyRates>();
            this.CurrencyRates1 = new HashSet<CurrencyRates>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<Accounts> Accounts { get; set; }
        /// <summary>
        /// There are two rate collections because each rate references currencies twice, as source
        /// and destination.
        /// </summary>
        public virtual ICollection<CurrencyRates> CurrencyRates { get; set; }
        public virtual ICollection<CurrencyRates> CurrencyRates1 { get; set; }
    }
}
