/*
 * The Quran display pane (Globals.ThisAddIn.myDisplayPane): a surah picker, a verse picker and a
 * language picker above the verses of the chosen surah, each followed by its translation, all
 * read through LocalDBService. It follows TranslationStateManager.Instance, so a pick in the search
 * pane shows here, and reports its own surah, verse and language picks back to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Quran_Elvitro_In_PPT
{
    /// <summary>
    /// Registers itself as TranslationStateManager.TaskPaneController and keeps the state manager's
    /// surah, verse and language in step with its three pickers in both directions.
    /// </summary>
    public class QuranDisplayPane : UserControl, TranslationStateManager.ITaskPaneController
    {
        private readonly LocalDBService localDB = new LocalDBService();
        private readonly TranslationLanguageManager languageManager = new TranslationLanguageManager();
        private readonly ComboBox comboSurah = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly ComboBox comboAyat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly ComboBox comboBahasa = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly RichTextBox textAyat = new RichTextBox { ReadOnly = true, Dock = DockStyle.Fill, Font = new Font("LPMQ Isep Misbah", 14f) };
        /// <summary>Start offset and length of each verse's Arabic text in textAyat.</summary>
        private readonly List<(int start, int length)> ayatRanges = new List<(int start, int length)>();
        private List<Surah> surahs = new List<Surah>();
        private string bahasaKey;
        /// <summary>Set while the pane changes its own pickers, so that no pick is reported back.</summary>
        private bool updating;

        public QuranDisplayPane()
        {
            // Docking works from the last added control back. comboSurah therefore sits topmost,
            // comboAyat and comboBahasa follow below it, and textAyat fills what is left.
            Controls.Add(textAyat);
            Controls.Add(comboBahasa);
            Controls.Add(comboAyat);
            Controls.Add(comboSurah);
            var state = TranslationStateManager.Instance;
            TranslationStateManager.TaskPaneController = this;
            state.SurahChanged += index => SelectSurah(index + 1);
            state.AyatChanged += SelectAyat;
            state.BahasaChanged += SelectTerjemah;

            // Without the updating check, the pane's own SelectedIndex changes in SelectSurah,
            // SelectAyat and SelectTerjemah would be reported back to the state manager.
            comboSurah.SelectedIndexChanged += (s, e) => { if (!updating) state.SetSurah(comboSurah.SelectedIndex); };
            comboAyat.SelectedIndexChanged += (s, e) => { if (!updating) state.SetAyat(comboAyat.SelectedIndex + 1); };
            comboBahasa.SelectedIndexChanged += (s, e) =>
            {
                // Only KeyValuePair<string, string> items are reported, so picks reach the state
                // manager only if the combo's items are of that type.
                if (!updating && comboBahasa.SelectedItem is KeyValuePair<string, string> item)
                    state.SetBahasa(item.Key);
            };
            LoadData();
        }

        /// <summary>Fills the pickers and shows surah 1 in the second language, as the ribbon starts.</summary>
        public void LoadData()
        {
            surahs = localDB.GetSurahs();
            languageManager.LoadFromJson(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QuranElvitroAddIns", "bahasa.json"));
            updating = true;
            comboSurah.Items.Clear();
            comboSurah.Items.AddRange(surahs.Select(s => (object)$"{s.SurahId}. {s.NamaLatin} ({s.NamaArab})").ToArray());
            languageManager.PopulateComboBox(comboBahasa);
            updating = false;
            if (languageManager.Count > 0)
                SelectTerjemah(languageManager.GetKeyByIndex(Math.Min(1, languageManager.Count - 1)));
            if (surahs.Count > 0)
                SelectSurah(1);
        }

        /// <summary>
        /// Both values are numbers from 1; with nothing picked, the -1 index gives 0.
        /// </summary>
        public int SelectedSurah => comboSurah.SelectedIndex + 1;
        public int SelectedAyat => comboAyat.SelectedIndex + 1;
        public string SelectedBahasa => bahasaKey;
        public string DisplayedText => textAyat.Text;

        public void SelectSurah(int idsurah)
        {
            // Surah n is looked up at surahs[n - 1], so only ids from 1 to surahs.Count are
            // accepted.
            if (idsurah < 1 || idsurah > surahs.Count) return;
            updating = true;
            comboSurah.SelectedIndex = idsurah - 1;
            comboAyat.Items.Clear();
            // The verse picker is refilled with the strings "1" up to JumlahAyat, for example "1"
            // to "7" for a surah with 7 verses.
            comboAyat.Items.AddRange(Enumerable.Range(1, surahs[idsurah - 1].JumlahAyat).Select(n => (object)n.ToString()).ToArray());
            updating = false;
            ShowSurah();
        }

        public void SelectAyat(int idayat)
        {
            // The bound comes from ayatRanges, which ShowSurah fills. Before any surah is shown,
            // every verse number is ignored.
            if (idayat < 1 || idayat > ayatRanges.Count) return;
            updating = true;
            comboAyat.SelectedIndex = idayat - 1;
            updating = false;
            textAyat.Select(ayatRanges[idayat - 1].start, ayatRanges[idayat - 1].length);
            textAyat.ScrollToCaret();
        }

        public void SelectTerjemah(string key)
        {
            // A null, empty or repeated key returns before any redraw.
            if (string.IsNullOrEmpty(key) || key == bahasaKey) return;
            bahasaKey = key;
            updating = true;
            comboBahasa.SelectedIndex = languageManager.GetIndexByKey(key);
            updating = false;
            ShowSurah();
        }

        /// <summary>Writes each verse of the surah, numbered, with the translation line below it.</summary>
        private void ShowSurah()
        {
            if (comboSurah.SelectedIndex < 0) return;
            var surah = surahs[comboSurah.SelectedIndex];
            // The text is split at '\n', so each line is taken as one verse, in order.
            string[] ayat = localDB.GetAyat(surah.SurahId, 1, surah.JumlahAyat).Split('\n');
            // With no key, or no .ayt file for it, the list is empty and the verses are shown
            // without translations.
            var terjemahan = string.IsNullOrEmpty(bahasaKey) || !File.Exists(TranslationPath(bahasaKey))
                ? new List<(string text, string text_fn)>()
                : localDB.GetTerjemahan(bahasaKey, surah.SurahId, 1, surah.JumlahAyat);

            var text = new System.Text.StringBuilder();
            ayatRanges.Clear();
            for (int i = 0; i < ayat.Length; i++)
            {
                string line = $"{i + 1}. {ayat[i].Trim()}";
                // Each range starts at the current length. For example, a 10-char verse line
                // followed by a 20-char translation puts the next verse at 10 + 1 + 20 + 1 + 1 =
                // 33.
                ayatRanges.Add((text.Length, line.Length));
                text.Append(line).Append('\n');
                // Translations pair with verses by position. Verses beyond the translation count
                // are shown alone.
                if (i < terjemahan.Count)
                    text.Append(terjemahan[i].text).Append('\n');
                text.Append('\n');
            }
            textAyat.Text = text.ToString();
        }

        private static string TranslationPath(string key) => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QuranElvitroAddIns", "terjemahan", key + ".ayt");
    }
}
