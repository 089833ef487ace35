/*
 * Looks up a user by the numeric login and PIN pair.
 */
namespace AlroNia.BLL
{
    public interface IUserService
    {
        User GetUserByLoginAndPIN(int login, int pin);
    }
}
