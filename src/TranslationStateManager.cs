/*
 * A single shared instance through which the pane reports the chosen surah, verse and translation
 * language to the ribbon. Each Set method raises its event, forwards the value to the registered
 * Ribbon object, and then invalidates the matching ribbon control ids so that Office re-queries
 * their callbacks. Until RegisterRibbon has been called, these setters only raise their events.
 */
using Microsoft.Office.Core;
using System;

namespace Quran_Elvitro_In_PPT
{
    public class TranslationStateManager
    {
        private static readonly TranslationStateManager _instance = new TranslationStateManager();
        public static TranslationStateManager Instance => _instance;

        public interface ITaskPaneController
        {
            void SelectSurah(int idsurah);
            void SelectAyat(int idayat);
            void SelectTerjemah(string key); // key bahasa JSON
        }

        private IRibbonUI _ribbon;

        public TranslationStateManager() { }

        public string SelectedLanguageKey { get; set; }
        public event Action<string> OnLanguageChanged;

        public Ribbon RibbonInstance { get; private set; }
        public static ITaskPaneController TaskPaneController { get; set; }

        public event Action<int> SurahChanged;
        public event Action<int> AyatChanged;
        public event Action<string> BahasaChanged;

        public void RegisterRibbon(IRibbonUI ribbon, Ribbon ribbonInstance)
        {
            _ribbon = ribbon;
            RibbonInstance = ribbonInstance;
        }

        /// <summary>
        /// Raises OnLanguageChanged only when the key differs, unlike SetBahasa, which always
        /// raises BahasaChanged.
        /// </summary>
        public void SetLanguage(string key)
        {
            if (SelectedLanguageKey != key)
            {
                SelectedLanguageKey = key;
                OnLanguageChanged?.Invoke(key);
                
            }
        }

        public void SetSurah(int index)
        {
            // Takes a zero-based surah index and passes index + 1 to the ribbon, so 0 becomes 1.
            if (index < 0) return;            // ← jangan reset jadi 0 kalau belum valid
            SurahChanged?.Invoke(index);
            RibbonInstance?.SetSurahIndex(index + 1);
            _ribbon?.InvalidateControl("ComboBoxSurah");
        }

        public void SetAyat(int index)
        {
            // No range check is made here; after the ribbon receives the value, both verse combo
            // boxes named below are invalidated.
            AyatChanged?.Invoke(index);
            RibbonInstance?.SetAyatFromTo(index);
            _ribbon?.InvalidateControl("ComboBoxDariAyat");
            _ribbon?.InvalidateControl("ComboBoxKeAyat");
        }

        public void SetBahasa(string key)
        {
            BahasaChanged?.Invoke(key);
            RibbonInstance?.SetBahasaKey(key);
            _ribbon?.InvalidateControl("ComboTerjemahan");
        }

        public void RefreshComboBoxBahasa()
        {
            // RegisterRibbon must have run first, because _ribbon is used here without a null
            // check.
            _ribbon.InvalidateControl("ComboTerjemahan");
        }
    }
}
