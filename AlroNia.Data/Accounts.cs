/*
 * Account row holding one user's cash balance in one currency, with navigation properties to that
 * user and currency.
 */
namespace AlroNia.Data
{
    public partial class Accounts
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public decimal CashAmount { get; set; }
        public int CurrencyId { get; set; }
    
        public virtual Users Users { get; set; }
        public virtual Currencies Currencies { get; set; }
    }
}
