/*
 * The data setup step: builds the add-in's data under the common application data folder from the
 * quran-json package, and the translation server stand-in's folder.
 *   Setup.exe <quran-json dist folder> <server folder>
 * It writes quran.elvitro (schema.sql), terjemahan/Indonesia.ayt and Indonesia2019.ayt (both from
 * the package's one Indonesian translation), bahasa.json, msisyarat.json and placeholder PDFs; the
 * server folder gets tarajim/list_bahasa.json and tarajim/pilihan/<code>.ayt for other languages.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Quran_Elvitro_In_PPT;

namespace Setup
{
    /// <summary>
    /// Main expects the quran-json folder first and the server folder second, and fails with an
    /// IndexOutOfRangeException when given fewer than two arguments. Each database it writes is
    /// deleted and rebuilt, so a rerun replaces earlier output instead of adding rows to it.
    /// </summary>
    public static class Program
    {
        /// <summary>The server's languages: code (file and table name), quran-json suffix, name, region.</summary>
        private static readonly (string code, string file, string nama, string daerah)[] ServerLanguages =
        {
            ("English", "en", "English", "Inggris, Amerika Serikat, Australia"),
            ("French", "fr", "Français", "Prancis, Afrika Barat"),
            ("Turkish", "tr", "Türkçe", "Turki"),
            ("Spanish", "es", "Español", "Spanyol, Amerika Latin"),
        };

        /// <summary>
        /// Each key becomes a file name in the pdf folder, and its value becomes the one line of
        /// text on that file's placeholder page.
        /// </summary>
        private static readonly Dictionary<string, string> Pdfs = new Dictionary<string, string>
        {
            { "STT2025DT318ID302LPMQ1932025.pdf", "Surat Tanda Tashih" },
            { "qnamsi_pedomanlayanan.pdf", "Tanya Jawab Mushaf Standar Indonesia" },
            { "panduan_baca_mushaf_isyarat.pdf", "Panduan Membaca Mushaf Al-Qur'an Isyarat" },
            { "pedoman_baca_mushaf_isyarat.pdf", "Pedoman Membaca Mushaf Al-Qur'an Isyarat" },
            { "Ta'rif MSI.pdf", "Ta'rif Mushaf Al-Qur'an Standar Indonesia" },
        };

        public static void Main(string[] args)
        {
            string source = args[0], serverFolder = args[1];
            // Directory.CreateDirectory also makes missing parent folders and does nothing for
            // folders that already exist, so repeated runs pass these lines without error.
            string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QuranElvitroAddIns");
            Directory.CreateDirectory(Path.Combine(dataFolder, "terjemahan"));
            Directory.CreateDirectory(Path.Combine(dataFolder, "pdf"));
            Directory.CreateDirectory(Path.Combine(serverFolder, "tarajim", "pilihan"));

            var chapters = JArray.Parse(File.ReadAllText(Path.Combine(source, "quran.json")));
            string dbPath = Path.Combine(dataFolder, "quran.elvitro");
            // File.Delete does nothing when the file is missing. Removing the file lets the SQLite
            // connection start from an empty file, so schema.sql never meets tables from an
            // earlier run.
            File.Delete(dbPath);
            // schema.sql is read from beside the Setup assembly, not from the working folder. The
            // inserts come as pairs of SQL text and rows: one namasurah row per chapter, then one
            // quran row per verse holding the text and its Gundul form.
            WriteDatabase(dbPath, File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "schema.sql")),
                "INSERT INTO namasurah (id, namalatin, namaarab, jumlahayat) VALUES (@p0, @p1, @p2, @p3)",
                chapters.Select(c => new object[] { (int)c["id"], (string)c["transliteration"], (string)c["name"], (int)c["total_verses"] }),
                "INSERT INTO quran (surah, ayat, teks, gundul) VALUES (@p0, @p1, @p2, @p3)",
                chapters.SelectMany(c => c["verses"].Select(v => new object[] { (int)c["id"], (int)v["id"], (string)v["text"], Gundul((string)v["text"]) })));
            new LocalDBService().SaveSurahList(chapters.Select(c => ((int)c["id"], (string)c["transliteration"], (string)c["name"], (int)c["total_verses"])).ToList());

            // Both keys read the same quran_id.json. Each key is both the file name and the table
            // name, so Indonesia2019 gives terjemahan/Indonesia2019.ayt with a table named
            // "Indonesia2019".
            foreach (var key in new[] { "Indonesia", "Indonesia2019" })
                WriteTranslation(Path.Combine(source, "quran_id.json"), Path.Combine(dataFolder, "terjemahan", key + ".ayt"), key);
            // The keys match the two .ayt files written above. QuranDisplayPane loads this file to
            // fill its language picker.
            File.WriteAllText(Path.Combine(dataFolder, "bahasa.json"), JsonConvert.SerializeObject(
                new Dictionary<string, string> { { "Indonesia", "Bahasa Indonesia" }, { "Indonesia2019", "Bahasa Indonesia 2019" } }, Formatting.Indented));

            // The resource name is the add-in's namespace followed by its data folder. If the
            // resource is not embedded, the stream is null and CopyTo throws.
            using (var stream = typeof(Ribbon).Assembly.GetManifestResourceStream("Quran_Elvitro_In_PPT.data.msisyarat.json"))
            using (var file = File.Create(Path.Combine(dataFolder, "msisyarat.json")))
                stream.CopyTo(file);
            foreach (var pdf in Pdfs)
                File.WriteAllBytes(Path.Combine(dataFolder, "pdf", pdf.Key), PlaceholderPdf(pdf.Value));

            // Serialized as one JSON object keyed by code, for example {"English": {"Nama":
            // "English", "Daerah": "..."}}.
            var list = new Dictionary<string, BahasaInfo>();
            foreach (var language in ServerLanguages)
            {
                // The suffix picks the source file, and the code names both the output file and
                // its table. For example, ("French", "fr", ...) reads quran_fr.json and writes
                // tarajim/pilihan/French.ayt with the table "French".
                WriteTranslation(Path.Combine(source, $"quran_{language.file}.json"), Path.Combine(serverFolder, "tarajim", "pilihan", language.code + ".ayt"), language.code);
                list[language.code] = new BahasaInfo { Nama = language.nama, Daerah = language.daerah };
            }
            File.WriteAllText(Path.Combine(serverFolder, "tarajim", "list_bahasa.json"), JsonConvert.SerializeObject(list, Formatting.Indented));
            Console.WriteLine($"Data written to {dataFolder} and {serverFolder}.");
        }

        /// <summary>The verse text with the marks that the search ignores taken out (alef wasla becomes a plain alef, as FormKeyboard types it).</summary>
        private static string Gundul(string teks) => new string(teks.Where(ch =>
            !(ch >= 0x064B && ch <= 0x065F) && ch != 0x0670 && !(ch >= 0x06D6 && ch <= 0x06ED) && ch != 0x0640)
            .Select(ch => ch == '\u0671' ? '\u0627' : ch).ToArray());

        /// <summary>A translation file: one table named after the language, as LocalDBService reads it.</summary>
        private static void WriteTranslation(string jsonPath, string aytPath, string table)
        {
            File.Delete(aytPath);
            var chapters = JArray.Parse(File.ReadAllText(jsonPath));
            // The table name is quoted to match the key exactly. text_fn is written as an empty
            // string for every verse.
            WriteDatabase(aytPath, $"CREATE TABLE \"{table}\" (sura INTEGER NOT NULL, aya INTEGER NOT NULL, text TEXT, text_fn TEXT)",
                $"INSERT INTO \"{table}\" (sura, aya, text, text_fn) VALUES (@p0, @p1, @p2, @p3)",
                chapters.SelectMany(c => c["verses"].Select(v => new object[] { (int)c["id"], (int)v["id"], (string)v["translation"], "" })));
        }

        /// <summary>Runs the schema, then each insert with its rows as parameters, in one transaction.</summary>
        private static void WriteDatabase(string path, string schema, params object[] inserts)
        {
            using (var conn = new SQLiteConnection("Data Source=" + path + ";Version=3;"))
            {
                conn.Open();
                // All rows go into one transaction, so the file gets one commit instead of one per
                // row. If any statement throws, the transaction is disposed without Commit and its
                // rows are rolled back.
                using (var transaction = conn.BeginTransaction())
                {
                    // System.Data.SQLite runs every statement in the command text, so the schema
                    // may hold several CREATE statements.
                    new SQLiteCommand(schema, conn).ExecuteNonQuery();
                    // inserts alternates SQL text with its rows, hence the step of 2. An odd count
                    // fails when the loop reaches the missing rows entry.
                    for (int i = 0; i < inserts.Length; i += 2)
                    {
                        var cmd = new SQLiteCommand((string)inserts[i], conn);
                        foreach (object[] row in (IEnumerable<object[]>)inserts[i + 1])
                        {
                            // Each row adds @p0, @p1 and so on again, so the previous row's
                            // parameters must be cleared first.
                            cmd.Parameters.Clear();
                            for (int p = 0; p < row.Length; p++)
                                cmd.Parameters.AddWithValue("@p" + p, row[p]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>A one-page PDF that says which document it stands for.</summary>
        private static byte[] PlaceholderPdf(string title)
        {
            string text = $"BT /F1 18 Tf 60 760 Td (Placeholder for: {title.Replace("'", "\\'")}) Tj ET";
            // Objects are numbered by their position starting from 1, and references such as 2 0 R
            // and 5 0 R point at those numbers.
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                $"<< /Length {text.Length} >>\nstream\n{text}\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                // The offset is taken before each object is appended. Encoding.ASCII writes one
                // byte per char, so StringBuilder lengths equal the byte offsets the xref table
                // needs.
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            // Entry 0 is the head of the free list, and every entry is exactly 20 bytes. For
            // example, object 1 starts right after the 9-char header, so its entry is "0000000009
            // 00000 n ".
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append($"{offset:D10} 00000 n \n");
            // /Size counts object 0 as well, so it is 6 here. startxref gives the offset of the
            // xref keyword recorded above.
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
