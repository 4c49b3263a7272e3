/*
 * One scraped price row: ReadPage fills it, and SetLog and SetItemsToDb write it out.
 */
namespace WebPageReader.Model
{
    public class Item
    {
        public string GrupAdi { get; set; }
        public string Standart { get; set; }
        public decimal Fiyat { get; set; }
        public string Firma { get; set; }
        public string Cap { get; set; }
    }
}
