/*
 * One surah as read from the namasurah table: its number, Latin and Arabic names and verse count.
 */
namespace Quran_Elvitro_In_PPT
{
    public class Surah
    {
        public int SurahId { get; set; }
        public string NamaLatin { get; set; }
        public string NamaArab { get; set; }
        public int JumlahAyat { get; set; }
    }
}
