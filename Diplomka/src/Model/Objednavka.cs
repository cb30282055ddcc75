/*
 * Holds one order as a plain data record. The attribute makes id the SQLite table key, and the two
 * constructors let a row be created empty, as sqlite-net needs when reading rows, or filled from
 * all eight values at once.
 */
using System;
using SQLite;

namespace Diplomka.Model
{
    public class Objednavka
    {
        /// <summary>
        /// The key is not marked AutoIncrement, so the caller must supply a unique id, and
        /// inserting a duplicate id fails.
        /// </summary>
        [SQLite.PrimaryKey]
        public int id { get; set; }
        public int user_id { get; set; }
        public int stav_objednavky_id { get; set; }
        public int ridici_id { get; set; }
        public string poznamka { get; set; }
        public int poradi { get; set; }
        public DateTime create_time { get; set; }
        public DateTime edit_time { get; set; }

        public Objednavka()
        {

        }

        public Objednavka(int id, int user_id, int stav_objednavky_id, int ridici_id, 
            string poznamka, int poradi, DateTime create_time, DateTime edit_time)
        {
            this.id = id;
            this.user_id = user_id;
            this.stav_objednavky_id = stav_objednavky_id;
            this.ridici_id = ridici_id;
            this.poznamka = poznamka;
            this.poradi = poradi;
            this.create_time = create_time;
            this.edit_time = edit_time;
        }

    }
}
