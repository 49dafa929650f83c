/*
 * Holds one letter entry as four settable strings: Huruf, Arab, Deskripsi and link.
 */
namespace Quran_Elvitro_In_PPT
{
    public class HurufIsyarat
    {
        public string Huruf { get; set; }
        public string Arab { get; set; }
        public string Deskripsi { get; set; }
        public string link { get; set; }
    }
}
