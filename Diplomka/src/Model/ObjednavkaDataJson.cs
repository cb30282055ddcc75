/*
 * Holds one order as exchanged with the server in JSON. Newtonsoft.Json fills these objects by
 * matching property names exactly, and the second constructor builds one from a local Objednavka.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Diplomka.Model
{
    public class ObjednavkaDataJson
    {
        public int id { get; set; }

        public Zakaznik user { get; set; }

        public int stav_objednavky_id { get; set; }

        public int ridici_id { get; set; }

        public string poznamka { get; set; }

        public int poradi { get; set; }

        public DateTime create_time { get; set; }

        public DateTime edit_time { get; set; }

        public List<Polozka> polozky_objednavky { get; set; }
        
        /// <summary>
        /// Reads the list's Count, so polozky_objednavky must be set first, or the read throws
        /// NullReferenceException.
        /// </summary>
        public int pocetPolozek { get { return polozky_objednavky.Count; } }

        private Objednavka objednavka;

        public ObjednavkaDataJson()
        {

        }

        /// <summary>
        /// Copies only the scalar fields, so user and polozky_objednavky stay null on the result.
        /// </summary>
        public ObjednavkaDataJson(Objednavka objednavka)
        {
            id = objednavka.id;
            stav_objednavky_id = objednavka.stav_objednavky_id;
            poznamka = objednavka.poznamka;
            ridici_id = objednavka.ridici_id;
            poradi = objednavka.poradi;
            create_time = objednavka.create_time;
            edit_time = objednavka.edit_time;
        }
    }
}
