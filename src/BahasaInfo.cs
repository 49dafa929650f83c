/*
 * One language as the translation server lists it: its display name and the region of its speakers.
 */
namespace Quran_Elvitro_In_PPT
{
    public class BahasaInfo
    {
        public string Nama { get; set; }
        public string Daerah { get; set; }
    }
}
