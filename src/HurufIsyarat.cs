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

        private string link1;
        public string link {
            get => link1;
            set => link1 = value;
        }
    }
}
