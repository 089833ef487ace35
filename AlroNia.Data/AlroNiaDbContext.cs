/*
 * Entity Framework context exposing the four entity tables as DbSets, configured from the
 * connection string named AlroNiaDbContext.
 */
namespace AlroNia.Data
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class AlroNiaDbContext : DbContext
    {
        public AlroNiaDbContext()
            : base("name=AlroNiaDbContext")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing blocks Code First model building, so the mapping must come from that
            // connection string's metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<Accounts> Accounts { get; set; }
        public virtual DbSet<CurrencyRates> CurrencyRates { get; set; }
        public virtual DbSet<Users> Users { get; set; }
        public virtual DbSet<Currencies> Currencies { get; set; }
    }
}
