/*
 * Holds four settable string values, each null until assigned.
 */
namespace WebPageReader.Model
{
    public class Item2
    {
        public string Bolge { get; set; }
        public string Kalin { get; set; }
        public string Ince { get; set; }
        public string Tarih { get; set; }
    }
}
