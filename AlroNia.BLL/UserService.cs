/*
 * Finds the user whose login and PIN both match, copying the row into a User inside a short-lived
 * context.
 */
using System;
using System.Linq;

namespace AlroNia.BLL
{
    public class UserService : IUserService
    {
        public User GetUserByLoginAndPIN(int login, int pin)
        {
            User result = null;

            using (var db = new Data.AlroNiaDbContext())
            {
                // The first row matching both values is taken.
                var dbUser = db.Users.FirstOrDefault(x => x.Login == login && x.PIN == pin);

                // A wrong pair never yields null to the caller; it throws "Wrong credentials."
                // instead.
                if (dbUser == null)
                {
                    throw new Exception("Wrong credentials.");
                }

                result = new User
                {
                    Id = dbUser.Id,
                    Login = dbUser.Login,
                    PIN = dbUser.PIN
                };
            }

            return result;
        }
    }
}
