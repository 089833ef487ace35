/*
 * A user's id together with the numeric login and PIN matched at lookup.
 */
namespace AlroNia.BLL
{
    public class User
    {
        public int Id { get; set; }

        public int Login { get; set; }

        public int PIN { get; set; }
    }
}
