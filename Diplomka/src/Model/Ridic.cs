/*
 * Maps an SQLite row keyed by id that holds a login and a password.
 */
using SQLite;

namespace Diplomka.Model
{
    public class Ridic
    {
        [PrimaryKey]
        public int id { get; set; }
        public string login { get; set; }
        public string password { get; set; }

        public Ridic()
        {

        }

        public Ridic(int id, string login, string password)
        {
            this.id = id;
            this.login = login;
            this.password = password;
        }
    }
}
