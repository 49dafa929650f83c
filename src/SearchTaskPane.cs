/*
 * Drives a search pane with two modes: Arabic verse text, where the keyword may be typed with an
 * on-screen Arabic keyboard, and translation text in a language picked from a combo box filled
 * from a JSON file. A search calls LocalDBService and lists the AyatResult objects it returns.
 * Picking one shows its text, colours each keyword match red and pushes the verse's surah and
 * verse to the shared TranslationStateManager; changing the language pushes its key there too. The
 * radio button handlers switch modes by resetting the keyword, the text direction, the result list
 * and which controls are enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Quran_Elvitro_In_PPT
{
    public partial class SearchTaskPane : UserControl
    {
        /// <summary>
        /// Created once in the constructor and used by both search modes.
        /// </summary>
        private readonly LocalDBService localDB;
        private TranslationLanguageManager languageManager;
        public SearchTaskPane()
        {
            InitializeComponent();
            localDB = new LocalDBService();
            // Load runs this handler as well as the designer-wired SearchTaskPane_Load_1, so the
            // language list is loaded when the pane is first loaded rather than at construction.
            this.Load += SearchTaskPane_Load;
        }
        
        private void SearchTaskPane_Load(object sender, EventArgs e)
        {
            // The language list comes from bahasa.json in a QuranElvitroAddIns folder under the
            // machine-wide application data directory. When the file is absent the manager stays
            // empty, the combo box gets no items and no language is preselected.
            var dataFolder = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "QuranElvitroAddIns");

            string jsonPath = Path.Combine(dataFolder, "bahasa.json");

            var toolTip = new ToolTip();
            toolTip.SetToolTip(BtKeyboardArabic, "Klik untuk menampilkan keyboard huruf Arab");
            toolTip.SetToolTip(RbTextAyat, "Klik untuk pencarian berdasarkan ayat");
            toolTip.SetToolTip(RbTextTerjemah, "Klik untuk pencarian berdasarkan terjemah");
            toolTip.SetToolTip(comboBoxTerjemah, "Pilih bahasa untuk pencarian berdasarkan terjemah");
            toolTip.SetToolTip(BtSearch, "Klik untuk memulai pencarian");
            toolTip.SetToolTip(TbKeyWord, "Ketik kata yang akan dicari atau gunakan keyboard Arab untuk teks ayat");

            languageManager = new TranslationLanguageManager();
            languageManager.LoadFromJson(jsonPath);

            // Filling the combo box touches its Items, so when Load is raised off the UI thread
            // the call is marshalled through Invoke.
            if (comboBoxTerjemah.InvokeRequired)
                comboBoxTerjemah.Invoke((Action)(() => languageManager.PopulateComboBox(comboBoxTerjemah)));
            else
                languageManager.PopulateComboBox(comboBoxTerjemah);

            // Selecting the second entry fires comboBoxTerjemah_SelectedIndexChanged, which sends
            // that language's key to the state manager. The box is then disabled because Arabic
            // mode is the starting mode.
            if (comboBoxTerjemah.Items.Count > 1)
                comboBoxTerjemah.SelectedIndex = 1;
            comboBoxTerjemah.Enabled = false;

            RbTextAyat.Checked = true;
            RbTextTerjemah.Checked = false;
        }




        private void BtKeyboardArabic_Click(object sender, EventArgs e)
        {
            var form = new FormKeyboard
            {
                TargetTextBox = TbKeyWord,
                StartPosition = FormStartPosition.CenterScreen
            };
            form.ShowDialog();
        }

        /// <summary>
        /// Reacts only when this button becomes checked. It clears the list and the shown text so
        /// that results from the Arabic search are not left visible in translation mode.
        /// </summary>
        private void RbTextTerjemah_CheckedChanged(object sender, EventArgs e)
        {
            if (RbTextTerjemah.Checked)
            {
                BtKeyboardArabic.Enabled = false;
                comboBoxTerjemah.Enabled = true;
                this.LabelAyatTerjemah.Visible = false;
                LabelAyatTerjemah.Text = "Teks terjemah";
                ListBoxFoundSurah.Items.Clear();
                richTextBoxResult.Text = "";
                RbTextTerjemah_MouseClick(sender, null);
            }

        }

        private void RbTextAyat_CheckedChanged(object sender, EventArgs e)
        {
            if (RbTextAyat.Checked)
            {
                comboBoxTerjemah.Enabled = false;
                this.LabelAyatTerjemah.Visible = false;
                LabelAyatTerjemah.Text = "Teks ayat";
                ListBoxFoundSurah.Items.Clear();
                richTextBoxResult.Text = "";
                RbTextAyat_MouseClick(sender, null);
            }
        }

        /// <summary>
        /// The mouse click handlers reset the keyword and its text direction, and the Arabic one
        /// re-enables the keyboard button; CheckedChanged calls them too, so a switch made with the
        /// keyboard resets the same.
        /// </summary>
        private void RbTextAyat_MouseClick(object sender, MouseEventArgs e)
        {
            TbKeyWord.Text = "";
            BtKeyboardArabic.Enabled = true;
            TbKeyWord.RightToLeft = RightToLeft.Yes;
        }

        private void RbTextTerjemah_MouseClick(object sender, MouseEventArgs e)
        {
            TbKeyWord.RightToLeft = RightToLeft.No;
            TbKeyWord.Text = "";
            comboBoxTerjemah.Enabled = true;
        }

        /// <summary>
        /// In Arabic mode the trimmed keyword goes to GetAyatSearch; in translation mode it goes
        /// with the selected language key to GetAyatTranslationSearch. If no language entry is
        /// selected in translation mode, nothing happens and the previous list and count label stay
        /// as they were.
        /// </summary>
        private void BtSearch_Click(object sender, EventArgs e)
        {
            string keyword = TbKeyWord.Text.Trim();

            if (string.IsNullOrEmpty(keyword))
            {
                MessageBox.Show("Masukkan kata kunci pencarian.");
                return;
            }

            List<AyatResult> hasil;

            if (RbTextAyat.Checked)
            {
                hasil = localDB.GetAyatSearch(keyword); 
                labelResult.Text = $"Ditemukan {hasil.Count} ayat.";
                ListBoxFoundSurah.Items.Clear();
                foreach (var ayat in hasil)
                {
                    ListBoxFoundSurah.Items.Add(ayat);
                    // An entry with Ayat 0 is treated as a not-found marker and replaces the count
                    // message, though it is still added to the list.
                    if (ayat.Ayat == 0)
                    {
                        labelResult.Text = "Ayat tidak ditemukan.";
                    }
                }
            }
            else
            {
                // Items are KeyValuePair<string,string> as stored by
                // TranslationLanguageManager.PopulateComboBox, so Key is the language key and
                // Value is the label.
                if (comboBoxTerjemah.SelectedItem is KeyValuePair<string, string> selectedTerjemahan)
                {
                    hasil = localDB.GetAyatTranslationSearch(selectedTerjemahan.Key, keyword);
                    labelResult.Text = $"Ditemukan {hasil.Count} ayat.";
                    ListBoxFoundSurah.Items.Clear();
                    foreach (var ayat in hasil)
                    {
                        ListBoxFoundSurah.Items.Add(ayat);
                    }
                }
            }
        }



        /// <summary>
        /// Arabic-mode entries with a non-zero Surah get diacritic-insensitive highlighting,
        /// right-to-left layout and the Quran font. Everything else, translation results included,
        /// gets plain case-insensitive highlighting in Arial, left to right.
        /// </summary>
        private void ListBoxFoundSurah_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ListBoxFoundSurah.SelectedItem is AyatResult selected)
            {
                richTextBoxResult.Text = selected.Text;
                if (RbTextAyat.Checked && selected.Surah != 0)
                {
                    HighlightKeywordWithDiacritics(richTextBoxResult, TbKeyWord.Text.Trim());
                    richTextBoxResult.RightToLeft = RightToLeft.Yes;
                    richTextBoxResult.Font = new Font("LPMQ Isep Misbah", 14f);
                }
                else
                {
                    richTextBoxResult.Text = selected.Text;
                    HighlightKeyword(richTextBoxResult, TbKeyWord.Text.Trim());
                    richTextBoxResult.RightToLeft = RightToLeft.No;
                    richTextBoxResult.Font = new Font("Arial", 11f);
                }
                LabelAyatTerjemah.Visible = true;
                // Surah is passed as a zero-based index, which SetSurah converts back for the
                // ribbon: Surah 2 becomes index 1 and the ribbon receives 2. A Surah of 0 becomes
                // -1, which SetSurah ignores, while SetAyat still runs.
                TranslationStateManager.Instance.SetSurah(selected.Surah-1);
                TranslationStateManager.Instance.SetAyat(selected.Ayat);
                
                
            }
        }

        // ==== Fungsi baru untuk Ayat (abaikan diakritik & tatweel) ====
        private void HighlightKeywordWithDiacritics(RichTextBox rtb, string keyword)
        {
            // Any earlier red marks are reset to black before searching, and a blank keyword
            // returns with all text left black.
            rtb.SelectAll();
            rtb.SelectionColor = Color.Black;
            rtb.SelectionLength = 0;
            if (string.IsNullOrWhiteSpace(keyword)) return;

            // Fold hasil & keyword: buang diakritik + tatweel, plus peta indeks
            string folded = FoldArabic(rtb.Text, out var map, removeTatweel: true);
            string foldedKeyword = FoldArabic(keyword, out var _, removeTatweel: true);
            if (foldedKeyword.Length == 0) return;

            int start = 0;
            while (true)
            {
                int foldIdx = folded.IndexOf(foldedKeyword, start, StringComparison.Ordinal);
                if (foldIdx == -1) break;

                // Example: original characters at 0, 2 and 4, with marks at 1, 3 and 5, fold to
                // three letters with map [0, 2, 4]. A two-letter match at folded index 1 gives
                // origStart 2 and origEnd 4. The loop below extends the end to 5, so 4 characters
                // are coloured.
                int origStart = map[foldIdx];
                int origEnd = map[foldIdx + foldedKeyword.Length - 1];

                // Perluas akhir highlight biar diakritik nempel setelah huruf terakhir
                while (origEnd + 1 < rtb.Text.Length && IsArabicDiacritic(rtb.Text[origEnd + 1]))
                    origEnd++;

                // Perluas awal highlight backward kalau ada diakritik tepat sebelum startnya
                while (origStart - 1 >= 0 && IsArabicDiacritic(rtb.Text[origStart - 1]))
                    origStart--;

                int highlight = (origEnd - origStart) + 1;

                rtb.Select(origStart, highlight);
                rtb.SelectionColor = Color.Red;

                // Searching resumes after the whole folded match, so overlapping occurrences are
                // not highlighted.
                start = foldIdx + foldedKeyword.Length;
            }

            rtb.SelectionLength = 0;
        }


        // ===== Utilitas Arab: deteksi diakritik, tatweel, fold + peta indeks =====
        private static bool IsArabicDiacritic(char ch)
        {
            // Covers U+064B to U+065F, the superscript alef U+0670, and U+06D6 to U+06ED. Tatweel
            // U+0640 is handled separately by IsTatweel.
            return (ch >= 0x064B && ch <= 0x065F) || // fathatan..wavy hamza below
                   ch == 0x0670 ||                   // superscript alef
                   (ch >= 0x06D6 && ch <= 0x06ED);   // Quranic stops (misbah sering pakai)
        }

        private static bool IsTatweel(char ch)
        {
            return ch == 0x0640;
        }

        /// <summary>
        /// Skipped characters get no map entry, so indexMap always has the same length as the
        /// returned string.
        /// </summary>
        private static string FoldArabic(string input, out List<int> indexMap, bool removeTatweel = true)
        {
            var sb = new StringBuilder(input.Length);
            indexMap = new List<int>(input.Length);

            for (int i = 0; i < input.Length; i++)
            {
                char ch = input[i];
                // skip diakritik; tatweel ikut dibuang bila removeTatweel
                if (IsArabicDiacritic(ch))
                    continue;
                if (removeTatweel && IsTatweel(ch))
                    continue;

                sb.Append(ch);
                indexMap.Add(i);
            }

            return sb.ToString();
        }

        private void HighlightKeyword(RichTextBox rtb, string keyword)
        {
            if (string.IsNullOrWhiteSpace(keyword)) return;

            int start = 0;
            rtb.SelectAll();
            rtb.SelectionColor = Color.Black;

            // Matches are ordinal, case-insensitive and non-overlapping on rtb.Text. The keyword
            // is matched literally, so Arabic marks are not ignored on this path.
            while ((start = rtb.Text.IndexOf(keyword, start, StringComparison.OrdinalIgnoreCase)) != -1)
            {
                rtb.Select(start, keyword.Length);
                rtb.SelectionColor = Color.Red;
                start += keyword.Length;
            }

            rtb.SelectionLength = 0;
        }

        /// <summary>
        /// The key is looked up by the displayed label, since Text holds the Value of the selected
        /// pair. An unmatched label yields a null key.
        /// </summary>
        private void comboBoxTerjemah_SelectedIndexChanged(object sender, EventArgs e)
        {
            TranslationStateManager.Instance.SetBahasa(languageManager.GetKeyByLabel(comboBoxTerjemah.Text));
        }

        private void SearchTaskPane_Load_1(object sender, EventArgs e)
        {

        }
    }

    public class AyatResult
    {
        public int Surah { get; set; }
        public string SurahName { get; set; }
        public int Ayat { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Renders as "[Surah. SurahName : Ayat]"; for example, Surah 2 and Ayat 255 give "[2. name
        /// : 255]".
        /// </summary>
        public override string ToString()
        {
            return $"[{Surah}. {SurahName} : {Ayat}]";
        }
    }
}
