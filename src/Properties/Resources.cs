/*
 * The images the ribbon and the panes use. The original pictures are not part of the sources, so
 * each is a blank placeholder bitmap of the size the ribbon shows.
 */
using System.Drawing;

namespace Quran_Elvitro_In_PPT.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank() => new Bitmap(32, 32);

        internal static Bitmap openedquran => Blank();
        internal static Bitmap search => Blank();
        internal static Bitmap contract => Blank();
        internal static Bitmap braket_ayat_sm => Blank();
        internal static Bitmap arabic => Blank();
        internal static Bitmap logo_m => Blank();
        internal static Bitmap icons_language => Blank();
        internal static Bitmap quran_isyarat => Blank();
        internal static Bitmap lpmq => Blank();
        internal static Bitmap qa => Blank();
        internal static Bitmap sign => Blank();
        internal static Bitmap info => Blank();
        internal static Bitmap insert => Blank();
        internal static Bitmap loadert => Blank();
        internal static Bitmap keyboard => Blank();
    }
}
