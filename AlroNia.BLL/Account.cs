/*
 * An account's id, owner, currency and balance as ATMService returns them.
 */
namespace AlroNia.BLL
{
    public class Account
    {
        public int Id { get; set; }

        public int UserId { get; set; }

        public Currency Currency { get; set; }

        public decimal Balance { get; set; }
    }
}
