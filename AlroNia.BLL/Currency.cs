/*
 * A currency's id and name, copied from a database row.
 */
namespace AlroNia.BLL
{
    public class Currency
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
