/*
 * Lists the installed translation files: the names, without extension, of the .ayt files in the
 * terjemahan folder under the shared data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Quran_Elvitro_In_PPT
{
    public static class TerjemahanReader
    {
        public static List<string> GetFileNames()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QuranElvitroAddIns", "terjemahan");
            if (!Directory.Exists(folder))
                return new List<string>();
            return Directory.GetFiles(folder, "*.ayt").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToList();
        }
    }
}
