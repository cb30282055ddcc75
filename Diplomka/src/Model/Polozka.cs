/*
 * Describes an item stored through SQLite under the key id. pocet is marked Ignore, so it lives
 * only in memory and is not saved in the table.
 */
using SQLite;

namespace Diplomka.Model
{
    public class Polozka
    {
        [PrimaryKey]
        public int id { get; set; }
        public string nazev { get; set; }
        public int cena { get; set; }
        [Ignore]
        public int pocet { get; set; }

        public Polozka()
        {

        }

        public Polozka(int id, string nazev, int cena)
        {
            this.id = id;
            this.nazev = nazev;
            this.cena = cena;
        }

        /// <summary>
        /// Unlike the three-argument constructor, this also copies pocet.
        /// </summary>
        public Polozka(Polozka polozka)
        {
            this.id = polozka.id;
            this.nazev = polozka.nazev;
            this.cena = polozka.cena;
            this.pocet = polozka.pocet;
        }

    }
}
