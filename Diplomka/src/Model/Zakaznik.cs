/*
 * Holds a customer's name, address, coordinates and phone as an SQLite row keyed by id.
 * ObjednavkaDataJson carries one in its user property, so JSON deserialization fills these same
 * fields.
 */
using SQLite;

namespace Diplomka.Model
{
    public class Zakaznik
    {
        [PrimaryKey]
        public int id { get; set; }
        public string jmeno { get; set; }
        public string prijmeni { get; set; }
        /// <summary>
        /// Coordinates are kept as strings, so any numeric use must parse them first.
        /// </summary>
        public string lat { get; set; }
        public string lng { get; set; }
        public string mesto { get; set; }
        public string ulice { get; set; }
        public string telefon { get; set; }
        public int cp { get; set; }

        public Zakaznik()
        {

        }

        /// <summary>
        /// Takes cp before telefon, the reverse of the property order, so positional callers must
        /// pass the arguments in this order.
        /// </summary>
        public Zakaznik(int id, string jmeno, string prijmeni, string lat, string lng, string mesto, string ulice, int cp, string telefon)
        {
            this.id = id;
            this.jmeno = jmeno;
            this.prijmeni = prijmeni;
            this.lat = lat;
            this.lng = lng;
            this.mesto = mesto;
            this.ulice = ulice;
            this.cp = cp;
            this.telefon = telefon;
        }

        public Zakaznik(Zakaznik user)
        {
            this.id = user.id;
            this.jmeno = user.jmeno;
            this.prijmeni = user.prijmeni;
            this.lat = user.lat;
            this.lng = user.lng;
            this.mesto = user.mesto;
            this.ulice = user.ulice;
            this.cp = user.cp;
            this.telefon = user.telefon;
        }
    }
}
