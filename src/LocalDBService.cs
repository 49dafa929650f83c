/*
 * Reads and writes SQLite files under the common application data folder. One is a main file with
 * surah names and verse text. The others are per-language translation files, each named after its
 * language and holding a table of the same name. The constructor makes the folder and, only if the
 * main file is absent, creates it with a Surah table. Each query method opens its own connection,
 * either through GetConnection or on a translation file path, and then reads rows into lists or a
 * string. Both search methods return a single placeholder row instead of an empty list.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace Quran_Elvitro_In_PPT
{
    public class LocalDBService
    {
        /// <summary>
        /// Full path of the main database. It is set once in the constructor and then used by
        /// GetConnection and by the ATTACH in the translation search.
        /// </summary>
        private readonly string _dbPath;
        /// <summary>
        /// Used in GetAyat to turn a verse number into the form shown after the verse text.
        /// </summary>
        private readonly TranslationLanguageManager languageManager = new TranslationLanguageManager();
        public LocalDBService()
        {
            // Folder khusus aplikasi (C:\ProgramData\QuranElvitroAddIns)
            string folderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "QuranElvitroAddIns"
            );

            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            _dbPath = Path.Combine(folderPath, "quran.elvitro");

            // The table is created only when the file is newly made; an existing file is left
            // untouched.
            if (!File.Exists(_dbPath))
            {
                // The handle from File.Create is released at once, so that SQLite can open the
                // file next.
                using (File.Create(_dbPath)) { }

                using var conn = GetConnection();
                conn.Open();
                using var cmd = conn.CreateCommand();
                cmd.CommandText = @"
                CREATE TABLE IF NOT EXISTS Surah (
                    Id INTEGER PRIMARY KEY,
                    Nama TEXT NOT NULL,
                    NamaArab TEXT NOT NULL,
                    JumlahAyat INTEGER NOT NULL
                )";
                cmd.ExecuteNonQuery();
            }
        }

        private SQLiteConnection GetConnection()
        {
            // Each call returns a new connection that is not yet open, so callers must call Open
            // themselves.
            return new SQLiteConnection("Data Source=" + _dbPath + ";Version=3;");
        }

        /// <summary>
        /// Table names cannot be passed as parameters, so the language name is spliced into SQL
        /// inside double quotes, with embedded quotes doubled; for example, a"b becomes "a""b".
        /// Null is treated as an empty name.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Reads the namasurah table in id order into Surah objects; the columns are read by
        /// position 0 to 3.
        /// </summary>
        public List<Surah> GetSurahs()
        {
            List<Surah> list = new List<Surah>();
            using var conn = GetConnection(); conn.Open();
            string sql = "SELECT id, namalatin, namaarab, jumlahayat FROM namasurah ORDER BY Id";
            using var cmd = new SQLiteCommand(sql, conn);
            using SQLiteDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                list.Add(new Surah
                {
                    SurahId = reader.GetInt32(0),
                    NamaLatin = reader.GetString(1),
                    NamaArab = reader.GetString(2),
                    JumlahAyat = reader.GetInt32(3)
                });
            }
            return list;
        }

        /// <summary>
        /// Same query as GetSurahs, but it returns tuples instead of Surah objects.
        /// </summary>
        public List<(int id, string name, string namaArab, int jumlahAyat)> GetAllSurah()
        {
            var surahList = new List<(int id, string name, string namaArab, int jumlahAyat)>();
            using var conn = GetConnection(); conn.Open();

            using var cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT id, namalatin, namaarab, jumlahayat FROM namasurah ORDER BY Id";
            using SQLiteDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                surahList.Add((
                    reader.GetInt32(0),
                    reader.GetString(1),
                    reader.GetString(2),
                    reader.GetInt32(3)
                ));
            }
            return surahList;
        }

        /// <summary>
        /// The verse range is inclusive at both ends. If ayatFrom is greater than ayatTo, or the
        /// surah has no rows, the result is an empty string.
        /// </summary>
        public string GetAyat(int surahId, int ayatFrom, int ayatTo, int formatAyat = 0)
        {
            using var conn = GetConnection();
            conn.Open();

            using var cmd = conn.CreateCommand();
            cmd.CommandText = @"
                SELECT q.ayat, q.teks, s.NamaArab
                FROM quran q
                JOIN namasurah s ON q.surah = s.id
                WHERE q.surah = @surahId AND q.ayat >= @ayatId AND q.ayat <= @ayatTo";
            cmd.Parameters.AddWithValue("@surahId", surahId);
            cmd.Parameters.AddWithValue("@ayatId", ayatFrom);
            cmd.Parameters.AddWithValue("@ayatTo", ayatTo);

            using SQLiteDataReader reader = cmd.ExecuteReader();
            var sb = new StringBuilder();
            // Overwritten on every row, so it only holds the surah name of the last row read.
            string namaSurat = "";

            while (reader.Read())
            {
                string teks = reader["teks"]?.ToString() ?? string.Empty;
                string ayat = reader["ayat"]?.ToString() ?? string.Empty;
                namaSurat = reader["NamaArab"]?.ToString() ?? string.Empty;

                // Mode 1 gives "text - n", mode 2 gives "text (surah name:n)" and any other value
                // gives the text alone, where n is the verse number passed through ArabicNumber.
                switch (formatAyat)
                {
                    case 1:
                        sb.AppendLine(teks + " - " + languageManager.ArabicNumber(ayat));
                        break;
                    case 2:
                        sb.AppendLine(teks + " (" + namaSurat + ":" + languageManager.ArabicNumber(ayat) + ")");
                        break;
                    default:
                        sb.AppendLine(teks);
                        break;
                }
            }
            // Trim removes the newline left by the last AppendLine.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Counts rows in the quran table for the surah; an unknown id gives 0.
        /// </summary>
        public int GetJumlahAyatBySurah(int surahId)
        {
            using var conn = this.GetConnection();
            using var cmd = conn.CreateCommand();
            conn.Open();
            cmd.CommandText = @"SELECT COUNT (*) FROM quran WHERE surah = @surahId";
            cmd.Parameters.AddWithValue("@surahId", surahId);
            return Convert.ToInt32(cmd.ExecuteScalar());

        }

        /// <summary>
        /// Opens the translation file terjemahan/&lt;bahasa&gt;.ayt and reads from its table named
        /// bahasa. Rows whose aya falls within the inclusive range are returned as text and text_fn
        /// pairs, and nulls become empty strings.
        /// </summary>
        public List<(string text, string text_fn)> GetTerjemahan(string bahasa, int idSurah, int ayaFrom, int ayaTo)
        {
            string pathDb = Path.Combine(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                , "QuranElvitroAddIns/terjemahan"), bahasa + ".ayt");

            List<(string text, string text_fn)> terjemahan = new List<(string text, string text_fn)>();

            
            using var conn = new SQLiteConnection("Data Source=" + pathDb + ";Version=3;");
            using var cmd = conn.CreateCommand();
            conn.Open();
            cmd.CommandText = @"
                SELECT text, text_fn FROM " + QuoteIdentifier(bahasa) + @"
                WHERE sura=@idSurah AND aya >= @ayaFrom AND aya <= @ayaTo";

            cmd.Parameters.AddWithValue("@idSurah", idSurah);
            cmd.Parameters.AddWithValue("@ayaFrom", ayaFrom);
            cmd.Parameters.AddWithValue("@ayaTo", ayaTo);

            using SQLiteDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                string text = reader["text"]?.ToString() ?? "";
                string text_fn = reader["text_fn"]?.ToString() ?? "";
                terjemahan.Add((text, text_fn));
            }

            return terjemahan;
        }

        /// <summary>
        /// Does a substring match on the gundul column: the keyword is wrapped in % wildcards, so
        /// an empty keyword matches every verse.
        /// </summary>
        public List<AyatResult> GetAyatSearch(string keyWord)
        {
            List<AyatResult> listResult = new List<AyatResult>();

            using var conn = GetConnection();
            using var cmd = conn.CreateCommand();
            conn.Open();

            cmd.CommandText = @"
                SELECT q.surah, s.namalatin AS nama_surah, q.ayat, q.teks
                FROM quran q
                JOIN namasurah s ON q.surah = s.id
                WHERE q.gundul LIKE @keyWord";

            cmd.Parameters.AddWithValue("@keyWord", "%" + keyWord + "%");

            using SQLiteDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                AyatResult item = new AyatResult
                {
                    Surah = Convert.ToInt32(reader["surah"]),
                    SurahName = reader["nama_surah"]?.ToString(),
                    Ayat = Convert.ToInt32(reader["ayat"]),
                    Text = reader["teks"]?.ToString() ?? string.Empty
                };
                listResult.Add(item);
            }

            // fallback jika kosong
            if (listResult.Count == 0)
            {
                listResult.Add(new AyatResult
                {
                    Surah = 0,
                    SurahName = "(tidak ditemukan)",
                    Ayat = 0,
                    Text = "Tidak ada hasil untuk kata kunci: " + keyWord
                });
            }

            return listResult;
        }


        /// <summary>
        /// Searches one language's translation text using the REGEXP function below. It joins to
        /// surah names by attaching the main database.
        /// </summary>
        public List<AyatResult> GetAyatTranslationSearch(string bahasa, string keyWord)
        {
            List<AyatResult> listResult = new List<AyatResult>();

            string folderTerjemahan = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "QuranElvitroAddIns/terjemahan");

            string translationDbPath = Path.Combine(folderTerjemahan, bahasa + ".ayt");

            // pola regex
            string pattern = System.Text.RegularExpressions.Regex.IsMatch(keyWord, @"^\w+$")
                ? @"\b" + System.Text.RegularExpressions.Regex.Escape(keyWord) + @"\b"
                : System.Text.RegularExpressions.Regex.Escape(keyWord);

            // Registered before the connection below is opened, so that REGEXP in the query
            // resolves to RegexFunction.
            SQLiteFunction.RegisterFunction(typeof(RegexFunction));

            using (var conn = new SQLiteConnection("Data Source=" + translationDbPath + ";Version=3;"))
            {
                conn.Open();

                // attach database utama
                using (var attach = new SQLiteCommand("ATTACH DATABASE @dbPath AS namasurah;", conn))
                {
                    // The main file is attached under the schema name namasurah. The unqualified
                    // namasurah in the query then finds its table there, as long as the
                    // translation file has no table of that name.
                    attach.Parameters.AddWithValue("@dbPath", _dbPath);
                    attach.ExecuteNonQuery();
                }

                // query pencarian
                string sql = $@"
                        SELECT t.sura, s.namalatin AS nama_surah, t.aya, t.text
                        FROM {QuoteIdentifier(bahasa)} t JOIN namasurah s ON t.sura = s.id
                        WHERE t.text REGEXP @pattern";

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@pattern", pattern);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            AyatResult item = new AyatResult
                            {
                                Surah = Convert.ToInt32(reader["sura"]),
                                SurahName = reader["nama_surah"]?.ToString(),
                                Ayat = Convert.ToInt32(reader["aya"]),
                                Text = reader["text"]?.ToString() ?? string.Empty
                            };
                            listResult.Add(item);
                        }
                    }
                }

                // detach database utama
                using (var detach = new SQLiteCommand("DETACH DATABASE namasurah;", conn))
                    detach.ExecuteNonQuery();
            }

            // fallback jika tidak ketemu
            if (listResult.Count == 0)
            {
                listResult.Add(new AyatResult
                {
                    Surah = 0,
                    SurahName = "(tidak ditemukan)",
                    Ayat = 0,
                    Text = "Tidak ada hasil untuk kata kunci: " + keyWord
                });
            }

            return listResult;
        }


        /// <summary>
        /// All rows are written in one transaction. INSERT OR REPLACE overwrites an existing id, so
        /// when the list repeats an id, the last entry wins.
        /// </summary>
        public void SaveSurahList(List<(int Id, string Nama, string namaArab, int jumlahAyat)> surahList)
        {
            using var conn = GetConnection(); conn.Open();
            using var transaction = conn.BeginTransaction();

            using var cmd = conn.CreateCommand();
            cmd.CommandText = "INSERT OR REPLACE INTO Surah (id, nama, namaarab,jumlahayat) VALUES (@id, @nama, @namaarab,@jml)";

            foreach (var item in surahList)
            {
                // One command is reused for every row, so the previous row's parameters are
                // cleared first.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@id", item.Id);
                cmd.Parameters.AddWithValue("@nama", item.Nama);
                cmd.Parameters.AddWithValue("@namaarab", item.namaArab);
                cmd.Parameters.AddWithValue("@jml", item.jumlahAyat);

                cmd.ExecuteNonQuery();
            }

            transaction.Commit();
        }

        // Custom Function REGEXP
        [SQLiteFunction(Name = "REGEXP", Arguments = 2, FuncType = FunctionType.Scalar)]
        public class RegexFunction : SQLiteFunction
        {
            /// <summary>
            /// A wrong argument count yields false instead of throwing.
            /// </summary>
            public override object Invoke(object[] args)
            {
                if (args.Length != 2)
                    return false;

                // SQLite rewrites X REGEXP Y as REGEXP(Y, X), so args[0] is the pattern and
                // args[1] is the column text. Null values of either are matched as empty strings.
                string pattern = args[0]?.ToString();
                return System.Text.RegularExpressions.Regex.IsMatch(
                    args[1]?.ToString() ?? "",
                    pattern ?? "",
                    System.Text.RegularExpressions.RegexOptions.None);
            }
        }
    }
}
