using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Windows.UI.Popups;

namespace Diplomka.Helpers
{
    public static class DataExchange
    {
        /// <summary>
        /// Driver id from the last login check: 0 while checking or when rejected, -1 when no reply
        /// was parsed.
        /// </summary>
        public static int id = 0;

        public static async Task<bool> verifyUser(string login, string password)
        {
            Uri uri = new Uri("https://orders.example/www/vymena-dat/?do=user");
            // Reset first so a failed check never leaves the previous driver's id in place.
            id = 0;
            dynamic json = null;
            // A server that can't be reached gives no reply, as a refused request does.
            try { json = await JsonParser.verifyUser(login, password, uri); }
            catch (HttpRequestException) { }

            if (json == null)
            {
                id = -1;
                return false;
            }

            // On a true confirmation the server's ridic value becomes the current driver id.
            bool potvrzeni = json.potvrzeni;
            if (potvrzeni)
            {
                id = json.ridic;
            }


            return potvrzeni;
        }

        public static async Task<bool> exportObjednavky()
        {
            Uri uri = new Uri("https://orders.example/www/vymena-dat/?do=import");
            // Sends data for App.ridic, so a driver must be set before export is called.
            string jsonExportString = JsonParser.parseExport(App.ridic.id);
            HttpClient client = new HttpClient();

            HttpResponseMessage response;
            // A server that can't be reached fails the export, so the local orders stay.
            try { response = await client.PostAsync(uri, new StringContent(jsonExportString, Encoding.UTF8, "application/json")); }
            catch (HttpRequestException) { return false; }
            
            string responseString = await response.Content.ReadAsStringAsync();

            // Only the HTTP status decides the result; the response body is read but not examined.
            if (response.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }

        public static async Task<List<Model.ObjednavkaDataJson>> getObjednavky(int ridic_id)
        {
            string URI = "https://orders.example/www/vymena-dat/?ridic_id="+ridic_id+"&do=getobjednavky";
            Uri uri = new Uri(URI);
            HttpClient client = new HttpClient();

            HttpResponseMessage response;
            try { response = await client.GetAsync(uri); }
            catch (HttpRequestException) { return null; }
            string json = await response.Content.ReadAsStringAsync();

            // Returns null when the server can't be reached or the body is empty or literally
            // null, so callers must check before use.
            List<Model.ObjednavkaDataJson> objednavky = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Model.ObjednavkaDataJson>>(json);
            return objednavky;

           
        }
    }
}
