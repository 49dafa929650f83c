/*
 * Holds the translation languages read from a JSON object that maps each language key to a display
 * label, and provides lookups between list positions, keys and labels. The pane calls LoadFromJson
 * first, then PopulateComboBox, whose items are the key/label pairs themselves.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Quran_Elvitro_In_PPT
{
    public class TranslationLanguageManager
    {
        private Dictionary<string, string> bahasaMap = new Dictionary<string, string>();
        /// <summary>
        /// Keys in the order the dictionary enumerates them, so the indexes used by GetLabel and
        /// GetKeyByIndex line up with this list.
        /// </summary>
        private List<string> bahasaKeys = new List<string>();

        public void LoadFromJson(string path)
        {
            // A missing file leaves the current map unchanged, and it is empty at first, so the
            // later populate calls do nothing.
            if (!File.Exists(path))
                return;

            string json = File.ReadAllText(path);
            bahasaMap = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            bahasaKeys = bahasaMap.Keys.ToList();
        }

        public int Count => bahasaKeys.Count;

        public string GetLabel(int index) => bahasaMap[bahasaKeys[index]];

        public string GetKeyByIndex(int index) => bahasaKeys[index];

        /// <summary>
        /// Returns the key of the first pair whose label matches exactly. When none matches it
        /// returns null, since the default KeyValuePair has a null Key, and GetIndexByLabel then
        /// returns -1.
        /// </summary>
        public string GetKeyByLabel(string label) =>
            bahasaMap.FirstOrDefault(kvp => kvp.Value == label).Key;

        public int GetIndexByKey(string key) => bahasaKeys.IndexOf(key);

        public int GetIndexByLabel(string label)
        {
            string key = GetKeyByLabel(label);
            return !string.IsNullOrEmpty(key) ? GetIndexByKey(key) : -1;
        }

        public void PopulateComboBox(ComboBox comboBox)
        {
            // With no languages loaded, the control is left as it was rather than cleared.
            if (comboBox == null || bahasaMap.Count == 0)
                return;

            comboBox.Items.Clear();
            foreach (var item in bahasaMap)
            {
                comboBox.Items.Add(item); // Simpan KeyValuePair ke dalam ComboBox
            }

            comboBox.DisplayMember = "Value"; // Yang ditampilkan ke user
            comboBox.ValueMember = "Key";     // Yang di-handle di belakang layar
        }


        public void PopulateListBox(ListBox listBox)
        {
            if (listBox == null || bahasaMap.Count == 0)
                return;

            listBox.Items.Clear();
            foreach (var item in bahasaMap)
            {
                listBox.Items.Add(item); // Simpan KeyValuePair ke dalam ListBox
            }

            listBox.DisplayMember = "Value"; // Yang ditampilkan ke user
            listBox.ValueMember = "Key";     // Yang di-handle di belakang layar
        }

        public string ArabicNumber(string number)
        {
            string result = "";

            for (int i = 0; i < number.Length; i++)
            {
                int digit = number[i] - '0';
                // Each character is offset from '0' into the Extended Arabic-Indic digits starting
                // at U+06F0, so "12" gives U+06F1 U+06F2.
                result += (char)(0x06F0 + digit);
            }
            return result;
        }
    }
}
