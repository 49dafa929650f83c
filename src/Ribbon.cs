/*
 * Implements the add-in's ribbon through the Office ribbon callback interface: it returns the
 * ribbon XML, images, combo-box items and pressed states, and it reacts to clicks and combo
 * changes. Ribbon_Load must run first, because it sets the ribbon handle and the data folder,
 * loads the surah list and the translation languages, and picks surah 1, verse 1 to 1. The combo
 * callbacks keep the selected surah, verse range, language and font sizes in fields, and each
 * OnChange invalidates the controls whose lists depend on the change. BtnSisipAyatClick reads
 * those fields, checks the verse range, builds the Arabic text and an optional numbered
 * translation from the local database, and passes both to SlideInsertAyah. The reference buttons
 * open PDFs from the data folder, either in a PdfiumViewer window loaded off the UI thread or in
 * the default program.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json;
using PdfiumViewer;
using Quran_Elvitro_In_PPT.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace Quran_Elvitro_In_PPT
{
    /// <summary>
    /// Exposed to COM so the Office host can call GetCustomUI and the callbacks named in the ribbon
    /// XML.
    /// </summary>
    [ComVisible(true)]
    public class Ribbon : IRibbonExtensibility
    {
        /// <summary>
        /// Set in Ribbon_Load; every InvalidateControl call goes through it, so those calls need
        /// the load callback to have run.
        /// </summary>
        private IRibbonUI ribbon;

        /// <summary>
        /// Filled from the local database in Ribbon_Load; BtnSisipAyatClick and the surah combo
        /// index it by position, while other callbacks search it by SurahId.
        /// </summary>
        private List<Surah> surahs = new List<Surah>();
        /// <summary>
        /// Translation file names, used only as item ids of the translation combo; the item labels
        /// come from languageManager instead.
        /// </summary>
        private List<string> bahasa = new List<string>();

        /// <summary>
        /// Fixed choices for the Arabic font size; the default of 36 below is one of them.
        /// </summary>
        private readonly List<int> fonSize = new List<int> { 34, 36, 38, 40, 42, 46, 50, 56 };
        /// <summary>
        /// Fixed choices for the translation font size; the default of 24 below is one of them.
        /// </summary>
        private readonly List<int> fonSizeT = new List<int> { 20, 24, 28, 32, 34, 36, 38, 40, 42 };
        /// <summary>
        /// An index into languageManager, not a language key; GetKeyByIndex turns it into a key
        /// when the translation is inserted.
        /// </summary>
        private int _selectedBahasa = 1;
        private int _selectedFontSize = 36;
        private int _selectedFontSizeT = 24;
        private int _selectedSurahId;
        private int _selectedAyatFrom;
        private int _selectedAyatTo;
        /// <summary>
        /// Only set when GetText runs for the surah combo (the number also in OnChange), and used
        /// for the "QS. name/number" header of the translation.
        /// </summary>
        private string _noSurah;
        private string _namaSurah;

        /// <summary>
        /// The shared data folder under CommonApplicationData; TampilkanPDF reads its "pdf"
        /// subfolder, so PDFs can only open after Ribbon_Load.
        /// </summary>
        private string basePath;

        /// <summary>
        /// The verse-label toggles below are kept exclusive by OnAction: at most one of
        /// isNoAyatAktif and isSurahAyatAktif is true, and that picks labelMode 1, 2 or 0.
        /// </summary>
        private bool isInsertAyatChecked = true;
        private bool isInsertTerjemahChecked = false;
        private bool isInsertIsyaratChecked = false;
        private bool isNoAyatAktif = false;
        private bool isSurahAyatAktif = false;

        /// <summary>
        /// Resolves the translation combo's labels, keys and indexes both ways, from the
        /// bahasa.json file read in Ribbon_Load.
        /// </summary>
        private readonly TranslationLanguageManager languageManager = new TranslationLanguageManager();
        private readonly TranslationStateManager stateManager = new TranslationStateManager();


        /// <summary>
        /// A borderless, always-on-top splash window with a spinner image and a label, shown while
        /// TampilkanPDF loads a document on another thread.
        /// </summary>
        public class LoadingForm : Form
        {
            public LoadingForm()
            {

                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.CenterScreen;
                Width = 330;
                Height = 160;
                this.BackColor = SystemColors.Control;
                TopMost = true;

                var lbl = new Label
                {
                    Text = "sedang memuat...",
                    Font = new Font("Segoe UI", 12, FontStyle.Regular),
                    AutoSize = true,
                    BackColor = Color.Transparent,
                    Location = new Point(80, 105)
                };
                var pic = new PictureBox
                {
                    Image = Resources.loadert,
                    SizeMode = PictureBoxSizeMode.Zoom,
                    Width = 100,
                    Height = 100,
                    Location = new Point(105, 10)
                };
                Controls.Add(pic);
                Controls.Add(lbl);
            }
        }

        /// <summary>
        /// Image callback for the ribbon buttons: a missing control or id gets the Quran image, and
        /// an id not in the switch gets null.
        /// </summary>
        public Bitmap GetButtonImage(IRibbonControl control)
        {
            if (control == null || string.IsNullOrEmpty(control.Id))
            {
                return Resources.openedquran;
            }
            switch (control.Id)
            {
                case "TglDisplayQuran": return Resources.openedquran;
                case "TglSearchInQuran": return Resources.search;
                case "BtnSisipAyat": return Resources.contract;
                case "ToggleNoAyat": return Resources.braket_ayat_sm;
                case "ToggleSurahAyat": return Resources.arabic;
                case "BtnTentang": return Resources.logo_m;
                case "BtnUpdateBahasa": return Resources.icons_language;
                case "PanduanMushafIsyarat": return Resources.quran_isyarat;
                case "TandaTashih": return Resources.lpmq;
                case "TanyaMSI": return Resources.qa;
                case "PedomanMushafIsyarat": return Resources.sign;
                case "DefinisiMSI": return Resources.info;
                case "MakeSlide": return Resources.insert;
                default: return null;
            }
        }
        #region LoadResource

        /// <summary>
        /// Returns the embedded ribbon XML; the ribbonID argument is ignored, so every ribbon type
        /// gets the same markup.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            return GetResourceText("Quran_Elvitro_In_PPT.Ribbon.xml");
        }
        #endregion

        #region LoadID
        /// <summary>
        /// Load callback: runs once when the ribbon is created and sets up all state the other
        /// callbacks read.
        /// </summary>
        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            #region LoadData
            basePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QuranElvitroAddIns");

            string pathBahasa = Path.Combine(basePath, "bahasa.json");
            Globals.ThisAddIn.RibbonUI = ribbonUI;
            ribbon = ribbonUI;
            // Registers this instance with the shared state manager, and also stores the ribbon
            // handle on the add-in globals.
            TranslationStateManager.Instance.RegisterRibbon(ribbonUI, this);

            var localDb = new LocalDBService();
            surahs = localDb.GetSurahs();
            bahasa = TerjemahanReader.GetFileNames();
            languageManager.LoadFromJson(pathBahasa);

            // Starts on surah 1 with the range 1 to 1, which matches the reset OnChange performs
            // when a surah is picked.
            _selectedSurahId = 1;
            _selectedAyatFrom = 1;
            _selectedAyatTo = 1;

            // Forces the ribbon to query every control again so the combos show the data just
            // loaded.
            ribbon?.Invalidate();
            #endregion

        }
        #endregion

        #region Toggle
        /// <summary>
        /// Handles toggle buttons and check boxes; pressed is the new state the ribbon reports for
        /// the clicked control.
        /// </summary>
        public void OnAction(IRibbonControl control, bool pressed)
        {

            switch (control.Id)
            {
                case "TglDisplayQuran":
                    Globals.ThisAddIn.myDisplayPane.Visible = pressed;
                    break;
                case "TglSearchInQuran":
                    Globals.ThisAddIn.mySearchTaskPane.Visible = pressed;
                    break;
                // Flips the stored flag instead of copying pressed, so the field stays correct
                // only while it starts in step with the box, which GetPressed reports as true at
                // start.
                case "CheckAyat":
                    isInsertAyatChecked = !isInsertAyatChecked;
                    break;
                case "CheckIsyarat":

                    isInsertIsyaratChecked = pressed;
                    break;
                case "CheckTerjemah":

                    isInsertTerjemahChecked = pressed;
                    break;

                // Turning on one verse-label toggle turns off the other in the fields, then
                // invalidates the other so the ribbon asks again for its state.
                case "ToggleNoAyat":
                    if (isSurahAyatAktif)
                    {
                        isSurahAyatAktif = !pressed;
                    }
                    isNoAyatAktif = pressed;
                    // Invalidate agar UI update sinkron
                    ribbon.InvalidateControl("ToggleSurahAyat");
                    break;

                case "ToggleSurahAyat":
                    if (isNoAyatAktif)
                    {
                        isNoAyatAktif = !pressed;
                    }
                    isSurahAyatAktif = pressed;
                    ribbon.InvalidateControl("ToggleNoAyat");
                    break;
            }
        }

        /// <summary>
        /// Only the Arabic check box and the two task-pane toggles report a stored state; every
        /// other control, including both verse-label toggles, reads as not pressed.
        /// </summary>
        public bool GetPressed(IRibbonControl control)
        {
            switch (control.Id)
            {
                case "CheckAyat":
                    return isInsertAyatChecked;
                case "TglDisplayQuran":
                    var paneQuran = Globals.ThisAddIn.myDisplayPane;
                    return paneQuran?.Visible ?? false;
                case "TglSearchInQuran":
                    var paneSearch = Globals.ThisAddIn.mySearchTaskPane;
                    return paneSearch?.Visible ?? false;
                default:
                    return false;
            }
        }
        #endregion
        #region Insert
        /// <summary>
        /// Builds the Arabic text and an optional translation for the selected range and inserts
        /// them into the active slide, or shows a message and returns when the range is too wide or
        /// reversed.
        /// </summary>
        public void BtnSisipAyatClick(IRibbonControl control)
        {
            var localDb = new LocalDBService();
            int surahId = _selectedSurahId;
            int from = _selectedAyatFrom;
            int to = _selectedAyatTo;

            // The range may hold at most four verses and can't pass the surah's end. With from 5
            // in a 7-verse surah, maxTo is min(8, 7) = 7; with from 2 in a 10-verse surah it is 5,
            // so a choice of 2 to 6 is refused.
            int maxTo = Math.Min(_selectedAyatFrom + 3, surahs[surahId - 1].JumlahAyat);

            if (_selectedAyatTo < _selectedAyatFrom || _selectedAyatTo > maxTo)
            {
                MessageBox.Show(
                        "Karena keterbatasan area pada slide, maksimal hanya bisa memilih 4 ayat.\n" +
                        $"Dari ayat {_selectedAyatFrom} sampai {maxTo}.",
                        "Batas Pilihan",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);

                return;
            }

            // 1 numbers each verse, 2 adds the surah and verse, 0 leaves the verses unlabelled;
            // the same choice also shapes the translation below.
            int labelMode = isNoAyatAktif ? 1 : isSurahAyatAktif ? 2 : 0;
            string ayatText = localDb.GetAyat(surahId, from, to, labelMode);

            StringBuilder translationText = new StringBuilder();
            string fullTranslationText = string.Empty;


            // Each entry of the translation list holds the verse text in Item1 and an optional
            // footnote in Item2, one entry per verse from "from" onward.
            if (isInsertTerjemahChecked)
            {
                var terjemahanList = localDb.GetTerjemahan(languageManager.GetKeyByIndex(_selectedBahasa), surahId, from, to);

                for (int i = 0; i < terjemahanList.Count; i++)
                {
                    // Verse-number style: with from 5, entry i = 1 starts with "6. ", any footnote
                    // goes on its own line, and one line break ends each verse.
                    if (isNoAyatAktif)
                    {
                        translationText.Append($"{i + from}. {terjemahanList[i].Item1}");
                        if (!string.IsNullOrWhiteSpace(terjemahanList[i].Item2))
                        {
                            translationText.Append(Environment.NewLine + "footnote: " + terjemahanList[i].Item2);
                        }
                        translationText.AppendLine(); // spasi antarayat
                        // Recomputed on each pass, so after the loop it holds the whole text with
                        // the outer whitespace trimmed.
                        fullTranslationText = translationText.ToString().Trim();
                    }
                    if (isSurahAyatAktif)
                    {
                        // Surah style puts a single "QS. name/number" header before the first
                        // verse, using the fields GetText last filled.
                        if (i == 0)
                        {
                            translationText.AppendLine("QS. " + _namaSurah + "/" + _noSurah);
                        }
                        translationText.AppendLine($"{i + from}. {terjemahanList[i].Item1}");
                        if (!string.IsNullOrWhiteSpace(terjemahanList[i].Item2))
                        {
                            translationText.AppendLine("footnote: " + terjemahanList[i].Item2);
                        }
                        fullTranslationText = translationText.ToString().Trim();
                    }
                    // With no label style, the verses carry no numbers, only their text and
                    // footnotes line by line.
                    if (!isNoAyatAktif && !isSurahAyatAktif)
                    {
                        translationText.AppendLine(terjemahanList[i].Item1 + " ");
                        if (!string.IsNullOrWhiteSpace(terjemahanList[i].Item2))
                        {
                            translationText.AppendLine("footnote: " + terjemahanList[i].Item2);
                        }
                        fullTranslationText = translationText.ToString().Trim();
                    }
                }
            }
            // The translation stays empty when its box is off; the two flags let the insert step
            // leave out the Arabic or add the sign script.
            SlideInsertAyah.InsertAyatToActiveSlide(ayatText, fullTranslationText, _selectedFontSize, _selectedFontSizeT, isInsertAyatChecked, isInsertIsyaratChecked);
        }
        #endregion

        #region Combo
        /// <summary>
        /// Item labels for each combo. The surah combo lists the loaded surahs by position, and the
        /// "from" combo shows 1 to the surah's verse count.
        /// </summary>
        public string GetItemLabel(IRibbonControl control, int index)
        {
            if (control == null || string.IsNullOrEmpty(control.Id))
            {
                return string.Empty;
            }

            switch (control.Id)
            {
                case "ComboBoxSurah":
                    var surah = surahs[index];
                    return $"{surah.SurahId}. {surah.NamaLatin} ({surah.JumlahAyat})";

                case "ComboBoxDariAyat":
                    return (index + 1).ToString();

                case "ComboBoxKeAyat":
                    // The "to" combo lists verses starting at the current "from" (taken as 1 when
                    // unset): with from 3, index 0 is "3" and index 2 is "5".
                    return ((_selectedAyatFrom <= 0 ? 1 : _selectedAyatFrom) + index).ToString();

                case "ComboTerjemahan":
                    return languageManager.GetLabel(index);

                case "ComboFontSize":
                    return fonSize[index].ToString();

                case "ComboFontSizeTerjemahan":
                    return fonSizeT[index].ToString();

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Item counts, which must agree with GetItemLabel and GetItemID for the same control.
        /// </summary>
        public int GetItemCount(IRibbonControl control)
        {
            switch (control.Id)
            {
                case "ComboBoxSurah":
                    return surahs.Count;

                case "ComboBoxDariAyat":
                    var dari = surahs.FirstOrDefault(s => s.SurahId == _selectedSurahId);
                    return dari?.JumlahAyat ?? 0;

                case "ComboBoxKeAyat":
                    var ke = surahs.FirstOrDefault(s => s.SurahId == _selectedSurahId);
                    if (ke == null)
                    {
                        return 0;
                    }
                    // Counts the verses from "from" to the end: with 7 verses and from 3, index is
                    // 2 and 5 items remain (3 to 7). An unknown surah gives 0.
                    int index = (_selectedAyatFrom > 0 ? _selectedAyatFrom - 1 : 0);
                    return ke.JumlahAyat - index;
                case "ComboTerjemahan":
                    return languageManager.Count;

                case "ComboFontSize":
                    return fonSize.Count;
                case "ComboFontSizeTerjemahan":
                    return fonSizeT.Count;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Text shown in each combo box, rebuilt from the selection fields whenever the control is
        /// invalidated.
        /// </summary>
        public string GetText(IRibbonControl control)
        {
            switch (control.Id)
            {

                case "ComboBoxSurah":

                    var surah = surahs.FirstOrDefault(s => s.SurahId == _selectedSurahId);
                    if (surah == null)
                    {
                        return string.Empty;
                    }
                    // Besides returning the text, this caches the surah name and number used for
                    // the translation header in BtnSisipAyatClick.
                    _namaSurah = surah.NamaLatin;
                    _noSurah = $"{surah.SurahId}";
                    return $"{surah.SurahId}. {surah.NamaLatin} ({surah.JumlahAyat})";
                case "ComboBoxDariAyat":

                    return _selectedAyatFrom <= 0 ? string.Empty : _selectedAyatFrom.ToString();
                case "ComboBoxKeAyat":
                    return _selectedAyatTo <= 0 ? string.Empty : _selectedAyatTo.ToString();
                case "ComboTerjemahan":
                    return languageManager.GetLabel(_selectedBahasa);
                case "ComboFontSize":
                    return _selectedFontSize.ToString();
                case "ComboFontSizeTerjemahan":
                    return _selectedFontSizeT.ToString();
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Item ids mirror the labels for most combos; the translation combo takes them from the
        /// file-name list instead.
        /// </summary>
        public string GetItemID(IRibbonControl control, int index)
        {
            switch (control.Id)
            {
                case "ComboBoxSurah":
                    return surahs[index].SurahId.ToString();

                case "ComboBoxDariAyat":
                    return (index + 1).ToString();

                case "ComboBoxKeAyat":
                    return ((_selectedAyatFrom <= 0 ? 1 : _selectedAyatFrom) + index).ToString();

                case "ComboTerjemahan":
                    return bahasa[index];
                case "ComboFontSize":
                    return fonSize[index].ToString();
                case "ComboFontSizeTerjemahan":
                    return fonSizeT[index].ToString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Called with the typed or chosen text; the surah and verse cases parse it and ignore text
        /// that isn't a number.
        /// </summary>
        public void OnChange(IRibbonControl control, string text)
        {
            switch (control.Id)
            {
                case "ComboBoxSurah":

                    // The surah text has the form "2. Al-Baqarah (286)", so the part before the
                    // first dot gives the id 2.
                    if (int.TryParse(text.Split('.')[0], out int selectedSurahId))
                    {
                        _selectedSurahId = selectedSurahId;
                        _selectedAyatFrom = 1;
                        _selectedAyatTo = 1;
                        _noSurah = _selectedSurahId.ToString();
                        stateManager.SetSurah(_selectedSurahId);

                        ribbon.InvalidateControl("ComboBoxSurah");
                        ribbon.InvalidateControl("ComboBoxDariAyat");
                        ribbon.InvalidateControl("ComboBoxKeAyat");
                    }
                    break;

                case "ComboBoxDariAyat":
                    // Raising "from" above "to" pulls "to" up: with to 2, choosing from 5 sets to
                    // 5. The "to" list is then rebuilt from the new start.
                    if (int.TryParse(text, out int fromAyat))
                    {
                        _selectedAyatFrom = fromAyat;

                        // Pastikan _selectedAyatTo tidak lebih kecil dari _selectedAyatFrom
                        if (_selectedAyatTo < fromAyat)
                        {
                            _selectedAyatTo = fromAyat;
                        }

                        ribbon.InvalidateControl("ComboBoxKeAyat");
                    }
                    break;

                case "ComboBoxKeAyat":
                    // Lowering "to" below "from" pulls "from" down to the same verse, so the range
                    // is never reversed in the fields.
                    if (int.TryParse(text, out int toAyat))
                    {
                        _selectedAyatTo = toAyat;

                        // Pastikan _selectedAyatFrom tidak lebih besar dari _selectedAyatTo
                        if (_selectedAyatFrom > toAyat)
                        {
                            _selectedAyatFrom = toAyat;
                        }

                        ribbon.InvalidateControl("ComboBoxDariAyat");
                    }
                    break;
                // Maps the chosen label to a key and an index; the state manager is told only when
                // a key is found, while the index is stored in any case.
                case "ComboTerjemahan":
                    var selectedKey = languageManager.GetKeyByLabel(text);
                    _selectedBahasa = languageManager.GetIndexByLabel(text);

                    ribbon.InvalidateControl("ComboTerjemahan");
                    if (!string.IsNullOrEmpty(selectedKey))
                    {
                        stateManager.SetLanguage(selectedKey);
                    }
                    break;
                case "ComboFontSize":

                    if (int.TryParse(text, out int selectedFontSize))
                    {
                        _selectedFontSize = selectedFontSize;
                    }
                    break;
                case "ComboFontSizeTerjemahan":

                    if (int.TryParse(text, out int selectedFontSizeT))
                    {
                        _selectedFontSizeT = selectedFontSizeT;
                    }
                    break;
            }
        }
        #endregion
        #region Button
        /// <summary>
        /// Each reference button opens one fixed file from the pdf folder, with a window title to
        /// match.
        /// </summary>
        public void OnTandaTashihClick(IRibbonControl control)
        {
            var namaFile = "STT2025DT318ID302LPMQ1932025.pdf";
            TampilkanPDF(namaFile, "Surat Tanda Tashih Quran Elvitro in MS PowerPoint");
        }
        public void OnTanyaMSIClick(IRibbonControl control)
        {
            var namaFile = "qnamsi_pedomanlayanan.pdf";
            TampilkanPDF(namaFile, "Tanya Jawab Mushaf Standar Indonesia");
        }
        public void OnPanduanIsyaratClick(IRibbonControl ribbonControl)
        {
            var namaFile = "panduan_baca_mushaf_isyarat.pdf";
            TampilkanPDF(namaFile, "Panduan Membaca Mushaf Al-Qur'an Isyarat");
        }
        public void OnPedomanIsyaratClick(IRibbonControl control)
        {
            var namaFile = "pedoman_baca_mushaf_isyarat.pdf";
            TampilkanPDF(namaFile, "Pedoman Membaca Mushaf Al-Qur'an Isyarat");
        }
        #endregion

        /// <summary>
        /// Shows a PDF from the data folder: in the default program when pdfium.dll is absent from
        /// the app base folder or for the reading guide, and otherwise in a modal PdfiumViewer
        /// window.
        /// </summary>
        public void TampilkanPDF(string namaFile, string judulForm)
        {
            string filePath = Path.Combine(basePath, "pdf", namaFile);
            string pdfiumPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pdfium.dll");
            // Jika pdfium.dll tidak ada atau file adalah panduan, buka langsung di aplikasi default
            if (!File.Exists(pdfiumPath) || namaFile == "panduan_baca_mushaf_isyarat.pdf")
            {
                // The shell path checks the file first and reports a missing one, because
                // Process.Start would otherwise fail on it.
                if (File.Exists(filePath))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = filePath,
                        UseShellExecute = true
                    });
                }
                else
                {
                    MessageBox.Show("File tidak ditemukan!");
                }
                return;
            }

            // Buat form loading
            LoadingForm loadingForm = new LoadingForm();
            // DoEvents lets the splash paint before the load starts, since no message loop runs
            // until this method returns.
            loadingForm.Show();
            Application.DoEvents(); // agar form langsung muncul

            // Gunakan Task untuk load PDF di thread terpisah
            Task.Run(() =>
            {
                // The document loads on a thread-pool thread; each step that touches a form is
                // marshalled back through loadingForm.Invoke, because forms may only be used on
                // the thread that created them.
                try
                {
                    using var pdfDocument = PdfDocument.Load(filePath); // Load PDF

                    // Kembali ke UI thread untuk buat viewer
                    loadingForm.Invoke(new Action(() =>
                    {
                        // The viewer and its window are built on the UI thread; the splash closes
                        // before the modal dialog opens, and Invoke does not return until the user
                        // closes that dialog.
                        var viewer = new PdfViewer
                        {
                            Dock = DockStyle.Fill,
                            ShowToolbar = false,
                            ZoomMode = PdfViewerZoomMode.FitWidth,
                            Document = pdfDocument
                        };

                        using var formPDF = new Form();
                        formPDF.StartPosition = FormStartPosition.CenterScreen;
                        formPDF.TopMost = true;
                        formPDF.Width = 1200;
                        formPDF.Height = 1000;
                        formPDF.Text = judulForm;
                        formPDF.Icon = Icon.FromHandle(Resources.logo_m.GetHicon());
                        formPDF.Controls.Add(viewer);

                        loadingForm.Close();
                        formPDF.ShowDialog(); // Tampilkan form PDF
                    }));
                }
                catch (Exception ex)
                {
                    // Any exception from loading the file or building the viewer closes the splash
                    // and shows the exception's message.
                    loadingForm.Invoke(new Action(() =>
                    {
                        loadingForm.Close();
                        MessageBox.Show("Gagal membuka file:\n" + ex.Message);
                    }));
                }
            });
        }
        public void OnMSIClick(IRibbonControl control)
        {
            var namaFile = "Ta'rif MSI.pdf";
            TampilkanPDF(namaFile, "Ta'rif Mushaf Al-Qur'an Standar Indonesia");
        }
        /// <summary>
        /// Inserts the sign-language script through SlideInsertAyah, without using the combo
        /// selections.
        /// </summary>
        public void OnMakeSlideClick(IRibbonControl control)
        {
            SlideInsertAyah.SisipkanHurufIsyaratDenganFont();
        }

        public void OnMushafIsyaratClick(IRibbonControl control) => new FormMushafIsyarat().Show();

        /// <summary>
        /// Opens the About window modally and shows any exception it throws as a message.
        /// </summary>
        public void OnClickTentang(IRibbonControl control)
        {
            try
            {
                AboutApp form = new AboutApp();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Gagal membuka form Tentang:\n" + ex.Message);
            }
        }

        /// <summary>
        /// Sets the surah id directly, without resetting the verse range or invalidating any
        /// control.
        /// </summary>
        public void SetSurahIndex(int index)
        {
            _selectedSurahId = index;
        }

        /// <summary>
        /// Stores the language as the manager's index for the given key, the same form OnChange
        /// keeps.
        /// </summary>
        public void SetBahasaKey(string key)
        {
            _selectedBahasa = languageManager.GetIndexByKey(key);
        }

        /// <summary>
        /// Collapses the range to a single verse, the same shape a surah change in OnChange leaves
        /// behind.
        /// </summary>
        public void SetAyatFromTo(int from)
        {
            _selectedAyatFrom = from;
            _selectedAyatTo = from;
        }

        /// <summary>
        /// Lets other code refresh a control by id once the setters above have changed the fields.
        /// </summary>
        public void InvalidateComboBox(string controlId)
        {
            ribbon.InvalidateControl(controlId);
        }

        /// <summary>
        /// Opens the language selection dialog modally; the ribbon's own language list is not
        /// reloaded here.
        /// </summary>
        public void OnUpdateBahasa(IRibbonControl control)
        {
            var formPilih = new FormPilihBahasaTerjemahan();
            formPilih.ShowDialog();
        }
        #region Helpers
        /// <summary>
        /// Finds the embedded resource with a case-insensitive name match and returns its text, or
        /// null when no name matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A null check box is ignored; otherwise its Checked value is set, true by default.
        /// </summary>
        public static void SetDefaultChecked(RibbonCheckBox checkbox, bool defaultChecked = true)
        {
            if (checkbox == null)
                return;

            checkbox.Checked = defaultChecked;
        }

        #endregion
    }
}
