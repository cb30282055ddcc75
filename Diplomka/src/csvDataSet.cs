/*
 * Holds one record of readings as settable properties: two time values kept as text and six
 * numeric values, created empty and then filled property by property.
 */
namespace Diplomka
{
    public class csvDataSet
    {
        public string Cas { get; set; }
        public string Ubehly_cas { get; set; }
        public double Vykon { get; set; }
        public double Spotrebovana_energie { get; set; }
        public double Teplota_1 { get; set; }
        public double Teplota_2 { get; set; }
        public double Napeti { get; set; }
        public double Proud { get; set; }

        public csvDataSet()
        {
            
        }
    }
}
