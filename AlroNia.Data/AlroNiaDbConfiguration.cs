/*
 * Registers the SQLite ADO.NET provider factory and its Entity Framework 6 provider services under
 * the invariant name "System.Data.SQLite", so EF can reach SQLite databases.
 */
namespace AlroNia.Data
{
    using System.Data.Entity;
    using System.Data.Entity.Core.Common;
    using System.Data.SQLite;
    using System.Data.SQLite.EF6;
    
    public class AlroNiaDbConfiguration : DbConfiguration
    {
        public AlroNiaDbConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
        }
    }
}
