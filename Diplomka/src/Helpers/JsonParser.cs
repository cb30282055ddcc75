using Diplomka.DataAccessLayer;
using Diplomka.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Diplomka.Helpers
{
    class JsonParser
    {

        public static async Task<Object> verifyUser(String login, String password, Uri url)
        {
            // ExpandoObject serializes with its dynamic properties as JSON keys, so the body
            // becomes an object with "username" and "password" fields.
            dynamic instance = new ExpandoObject();
            instance.username = login;
            instance.password = password;
            String json = JsonConvert.SerializeObject(instance);
            HttpClient client = new HttpClient();
            var responseText = await client.PostAsync(url,  new StringContent(json, Encoding.UTF8, "application/json"));
            string resultContent = await responseText.Content.ReadAsStringAsync();
            // The response body is read even on failure, but only a success status returns it, as
            // an untyped JSON object; any other status yields null.
            if (responseText.IsSuccessStatusCode == true)
            {
              // Connects a JSON web service with the local database. It posts login credentials,
              // stores imported orders with their customers and items, and serializes one driver's
              // orders for export. The static methods share no state, and import and export go
              // through DatabaseContext calls.
              return JsonConvert.DeserializeObject(resultContent);
            }
            return null;
        }

        public static void parseAndSaveImport(List<ObjednavkaDataJson> import)
        {
            foreach (ObjednavkaDataJson objednavka in import)
            {
                //add Objednavka
                Objednavka o = new Objednavka(objednavka.id, objednavka.user.id, objednavka.stav_objednavky_id, objednavka.ridici_id, objednavka.poznamka, objednavka.poradi, objednavka.create_time, objednavka.edit_time);
                DatabaseContext.existOrInsertObjednavka(o);
                //add zakaznik
                Zakaznik z= new  Zakaznik(objednavka.user);
                DatabaseContext.existOrInsertZakaznik(z);
                
                foreach (Polozka polozka in objednavka.polozky_objednavky)
                {
                    //add Polozka
                    Polozka p =new Diplomka.Model.Polozka(polozka);
                    DatabaseContext.existOrInsertPolozka(p);
                    //add ObjednavkaPolozky
                    ObjednavkaPolozky op =new ObjednavkaPolozky(o.id,polozka.id,polozka.pocet);
                    DatabaseContext.existOrInsertObjednavaPolozka(op);
                }
            }
        }

        public static String parseExport(int ridic_id)
        {
            List<Objednavka> data = DatabaseContext.getListObjednavky(ridic_id);
            // The converter writes each date as year-month-day with 24-hour time and no time zone.
            return JsonConvert.SerializeObject(data,Formatting.None,
                              new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" });
        }
    }
}
