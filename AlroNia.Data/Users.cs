/*
 * User entity with a short-typed login and PIN and the accounts it owns; Accounts starts empty for
 * new instances.
 */
namespace AlroNia.Data
{
    using System.Collections.Generic;
    
    public partial class Users
    {
        public Users()
        {
            this.Accounts = new HashSet<Accounts>();
        }
    
        public int Id { get; set; }
        public short Login { get; set; }
        public short PIN { get; set; }
    
        public virtual ICollection<Accounts> Accounts { get; set; }
    }
}
