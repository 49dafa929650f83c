/*
 * One test for each job the add-in offers, through ThisAddIn and the host stand-in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Quran_Elvitro_In_PPT;
using Xunit;

/// <summary>
/// Tests in the "Data" collection run one at a time and share one DataFixture, which moves the real
/// data folder aside before the first test and puts it back after the last.
/// </summary>
[Collection("Data")]
public class JobTests
{
    /// <summary>
    /// Set once per test run: the first test that needs a server starts it, and every later test
    /// reuses that address, since the server loop never ends.
    /// </summary>
    private static string serverAddress;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test first closes windows the previous
    /// one left and clears its messages, then rebuilds the data folder from the two small surahs.
    /// </summary>
    public JobTests()
    {
        Ui.Reset();
        DataFixture.Build();
    }

    /// <summary>
    /// Reads the installed-translation list the add-in keeps in bahasa.json; the tests compare its
    /// keys to see which translations are installed.
    /// </summary>
    private static Dictionary<string, string> Bahasa() =>
        JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(Path.Combine(DataFixture.DataFolder, "bahasa.json")));

    [Fact]
    public void StartLoadsRibbonAndFillsCombos()
    {
        // Started creates forms, so it is built on the shared UI thread; each surah entry reads as
        // number, transliteration and verse count, giving 7 for Al-Fatihah and 5 for Al-Baqarah as
        // DataFixture writes them.
        var s = Ui.Run(() => new Started());
        Assert.Equal(new[] { "1. Al-Fatihah (7)", "2. Al-Baqarah (5)" }, s.Host.Items("ComboBoxSurah"));
        Assert.Equal("1. Al-Fatihah (7)", s.Text("ComboBoxSurah"));
        Assert.Equal(7, s.Host.Items("ComboBoxDariAyat").Count);
        Assert.Equal(new[] { "Bahasa Indonesia", "Bahasa Indonesia 2019" }, s.Host.Items("ComboTerjemahan"));
        Assert.Equal("Bahasa Indonesia 2019", s.Text("ComboTerjemahan"));
        Assert.Equal("36", s.Text("ComboFontSize"));
        Assert.Equal("24", s.Text("ComboFontSizeTerjemahan"));
    }

    [Fact]
    public void InsertVersesPutsTextBoxesOnActiveSlideUpToFourVerses()
    {
        var s = Ui.Run(() => new Started());
        // Verses 1 to 4 of Al-Fatihah, with the sign-letter box, the translation box and verse
        // numbers switched on.
        Ui.Run(() =>
        {
            s.Host.Choose("ComboBoxKeAyat", "4");
            s.Host.Press("CheckIsyarat");
            s.Host.Press("CheckTerjemah");
            s.Host.Press("ToggleNoAyat");
            s.Host.Press("BtnSisipAyat");
        });
        var boxes = s.Slide.Shapes.ToList();
        // Three boxes in the order they were added: Arabic, sign letters, translation.
        Assert.Equal(new[] { 100f, 205f, 255f }, boxes.Select(b => b.Top));
        string[] arabic = boxes[0].TextFrame.TextRange.Text.Split('\n');
        Assert.Equal(4, arabic.Length);
        // The verse number follows " - " in Arabic-Indic digits, so verse 4 ends with ۴.
        Assert.EndsWith(" - ۴", arabic[3]);
        Assert.Equal(36, boxes[0].TextFrame.TextRange.Font.Size);
        Assert.Equal(boxes[0].TextFrame.TextRange.Text, boxes[1].TextFrame.TextRange.Text);
        Assert.Equal("LPMQ MSI ISYARAT", boxes[1].TextFrame.TextRange.Font.NameComplexScript);
        // Only verses 1:1 and 1:2 carry real Indonesian text in DataFixture; the others fall back
        // to "id ayat s:a".
        Assert.StartsWith("1. Dengan nama Allah", boxes[2].TextFrame.TextRange.Text);
        Assert.EndsWith("4. id ayat 1:4", boxes[2].TextFrame.TextRange.Text);
        Assert.Equal(24, boxes[2].TextFrame.TextRange.Font.Size);

        // Verses 2 to 6 are six verses, over the four the test name allows: one message names 2 to
        // 5, and the slide still holds only the three earlier boxes.
        Ui.Run(() =>
        {
            s.Host.Choose("ComboBoxDariAyat", "2");
            s.Host.Choose("ComboBoxKeAyat", "6");
            s.Host.Press("BtnSisipAyat");
        });
        Assert.Contains("Dari ayat 2 sampai 5.", Ui.TakeMessages().Single());
        Assert.Equal(3, s.Slide.Shapes.Count);
    }

    [Fact]
    public void DisplayPaneTogglesAndReportsSurahPick()
    {
        var s = Ui.Run(() => new Started());
        // The display pane's control exists from startup, before the toggle first shows it.
        var pane = (QuranDisplayPane)Globals.ThisAddIn.myDisplayPane.Control;
        Ui.Run(() => s.Host.Press("TglDisplayQuran"));
        Assert.True(Globals.ThisAddIn.myDisplayPane.Visible);
        Assert.Contains("2. ٱلْحَمْدُ لِلَّهِ رَبِّ الْعَالَمِينَ\nSegala puji bagi Allah", pane.DisplayedText);

        // Picking a surah in the pane moves the ribbon's surah too, and the pane then lists
        // Al-Baqarah with its translation.
        Ui.Run(() => Ui.Get<ComboBox>(pane, "comboSurah").SelectedIndex = 1);
        Assert.Equal("2. Al-Baqarah (5)", s.Text("ComboBoxSurah"));
        Assert.Contains("1. الم\nid ayat 2:1", pane.DisplayedText);

        Ui.Run(() => s.Host.Press("TglDisplayQuran"));
        Assert.False(Globals.ThisAddIn.myDisplayPane.Visible);
    }

    [Fact]
    public void SearchArabicAndTranslationPickReachesRibbon()
    {
        var s = Ui.Run(() => new Started());
        var pane = (SearchTaskPane)Globals.ThisAddIn.mySearchTaskPane.Control;
        var found = Ui.Get<ListBox>(pane, "ListBoxFoundSurah");
        Ui.Run(() => s.Host.Press("TglSearchInQuran"));
        Ui.Run(() =>
        {
            // The keyword has no vowel marks, yet verses 2:3 and 2:4, whose stored text has them,
            // are both expected as hits.
            Ui.Get<TextBox>(pane, "TbKeyWord").Text = "يؤمنون";
            Ui.Click(Ui.Get<Button>(pane, "BtSearch"));
            // Choosing the second hit (2:4) moves the ribbon's surah and end verse and the display
            // pane's selected verse to it.
            found.SelectedIndex = 1;
        });
        Assert.Equal(new[] { "[2. Al-Baqarah : 3]", "[2. Al-Baqarah : 4]" }, found.Items.Cast<object>().Select(o => o.ToString()));
        Assert.Equal("2. Al-Baqarah (5)", s.Text("ComboBoxSurah"));
        Assert.Equal("4", s.Text("ComboBoxKeAyat"));
        Assert.Equal(4, ((QuranDisplayPane)Globals.ThisAddIn.myDisplayPane.Control).SelectedAyat);

        Ui.Run(() =>
        {
            Ui.Get<RadioButton>(pane, "RbTextTerjemah").Checked = true;
            // Index 0 is "Bahasa Indonesia"; "Allah" appears only in its lines for 1:1 and 1:2, so
            // two hits are expected, and choosing the second sets the ribbon's translation, surah
            // and start verse.
            Ui.Get<ComboBox>(pane, "comboBoxTerjemah").SelectedIndex = 0;
            Ui.Get<TextBox>(pane, "TbKeyWord").Text = "Allah";
            Ui.Click(Ui.Get<Button>(pane, "BtSearch"));
            found.SelectedIndex = 1;
        });
        Assert.Equal(2, found.Items.Count);
        Assert.Equal("Bahasa Indonesia", s.Text("ComboTerjemahan"));
        Assert.Equal("1. Al-Fatihah (7)", s.Text("ComboBoxSurah"));
        Assert.Equal("2", s.Text("ComboBoxDariAyat"));
    }

    /// <summary>
    /// Points the add-in at a server through the environment variable, catches the first
    /// translation window the UI timer reports, and waits until its loading panel is hidden.
    /// </summary>
    private static FormPilihBahasaTerjemahan OpenTranslations(Started s, string server)
    {
        Environment.SetEnvironmentVariable("QURAN_ELVITRO_SERVER", server);
        FormPilihBahasaTerjemahan form = null;
        Ui.OnForm = f => form = form ?? f as FormPilihBahasaTerjemahan;
        // Posted, not run: the button opens a modal window, and Ui.Run would block until it
        // closed.
        Ui.Post(() => s.Host.Press("BtnUpdateBahasa"));
        Ui.WaitFor(() => form != null && !Ui.Get<Panel>(form, "panelLoading").Visible);
        return form;
    }

    private static string Server()
    {
        if (serverAddress == null)
        {
            // Port 0 lets the system pick a free port; the probe is stopped so the HttpListener
            // can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            serverAddress = $"http://localhost:{((IPEndPoint)probe.LocalEndpoint).Port}";
            probe.Stop();
            new Thread(() => TranslationServer.Program.Main(new[] { Path.Combine(DataFixture.Work, "server"), serverAddress + "/" })) { IsBackground = true }.Start();
            // Gives the listener time to start before the first request.
            Thread.Sleep(500);
        }
        return serverAddress;
    }

    [Fact]
    public void TranslationsListDownloadAndDelete()
    {
        var s = Ui.Run(() => new Started());
        var form = OpenTranslations(s, Server());
        var list = Ui.Get<ListView>(form, "listViewBahasa");
        // The setup step serves four translations besides the two Indonesian ones installed by
        // default.
        Assert.Equal(new[] { "English", "Français", "Türkçe", "Español" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
        Ui.Run(() =>
        {
            list.Items[0].Checked = list.Items[1].Checked = true;
            Ui.Click(Ui.Get<Button>(form, "btnDownload"));
        });
        // The window hides itself once the download ends.
        Ui.WaitFor(() => !Ui.Run(() => form.Visible));
        Assert.Contains(Ui.TakeMessages(), m => m.StartsWith("Unduhan selesai!"));
        // The file is named by the key "French", not by the display name Français.
        Assert.True(File.Exists(Path.Combine(DataFixture.DataFolder, "terjemahan", "French.ayt")));
        Assert.Equal(new[] { "Indonesia", "Indonesia2019", "English", "French" }, Bahasa().Keys);
        // A fresh add-in reloads its translation list, now with the two downloads after the
        // defaults.
        s = Ui.Run(() => new Started());
        Assert.Equal(new[] { "Bahasa Indonesia", "Bahasa Indonesia 2019", "English", "Français" }, s.Host.Items("ComboTerjemahan"));

        form = OpenTranslations(s, Server());
        // Only the two languages not yet installed are offered again.
        Assert.Equal(2, Ui.Get<ListView>(form, "listViewBahasa").Items.Count);
        Ui.Run(() =>
        {
            // Checking the first installed entry removes English, both its file and its
            // bahasa.json key.
            Ui.Get<ListView>(form, "listViewBahasaTerpasang").Items[0].Checked = true;
            Ui.Click(Ui.Get<Button>(form, "BtnHapusBahasa"));
            form.Close();
        });
        Assert.Contains("Bahasa terjemahan berhasil dihapus: 1", Ui.TakeMessages());
        Assert.False(File.Exists(Path.Combine(DataFixture.DataFolder, "terjemahan", "English.ayt")));
        Assert.Equal(new[] { "Indonesia", "Indonesia2019", "French" }, Bahasa().Keys);
    }

    [Fact]
    public void TranslationsVerifyCleansMissingFilesAndResets()
    {
        var s = Ui.Run(() => new Started());
        // English gets a real file, while "Ghost" is listed in bahasa.json with no file behind it.
        File.Copy(Path.Combine(DataFixture.Work, "server", "tarajim", "pilihan", "English.ayt"), Path.Combine(DataFixture.DataFolder, "terjemahan", "English.ayt"));
        File.WriteAllText(Path.Combine(DataFixture.DataFolder, "bahasa.json"), JsonConvert.SerializeObject(new Dictionary<string, string>
            { { "Indonesia", "Bahasa Indonesia" }, { "English", "English" }, { "Ghost", "Ghost" } }));
        var form = OpenTranslations(s, Server());
        Ui.Run(() => form.Close());
        var messages = Ui.TakeMessages();
        // Opening the window checks the list: one entry lacks its file, the next message names it,
        // and the boxes, answered Yes by the UI timer, end in a reset that leaves only the two
        // default keys, dropping English though its file exists.
        Assert.StartsWith("Terdapat 1 entri bahasa", messages[0]);
        Assert.Contains("Ghost", messages[1]);
        Assert.StartsWith("Bahasa telah direset", messages.Last());
        Assert.Equal(new[] { "Indonesia", "Indonesia2019" }, Bahasa().Keys);
        Assert.Contains("Reset ke bahasa default", File.ReadAllText(Path.Combine(DataFixture.DataFolder, "log_terjemah.txt")));
    }

    [Fact]
    public void TranslationsWithServerStoppedListNothing()
    {
        var s = Ui.Run(() => new Started());
        // A window closed while the server still holds its request leaves the next one working.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var (accepted, closed) = (new ManualResetEventSlim(), new ManualResetEventSlim());
        // Accepts one connection and holds it without ever answering until the test sets closed.
        new Thread(() => { using (listener.AcceptTcpClient()) { accepted.Set(); closed.Wait(); } listener.Stop(); }) { IsBackground = true }.Start();
        Environment.SetEnvironmentVariable("QURAN_ELVITRO_SERVER", $"http://localhost:{((IPEndPoint)listener.LocalEndpoint).Port}");
        FormPilihBahasaTerjemahan early = null;
        Ui.OnForm = f => early = early ?? f as FormPilihBahasaTerjemahan;
        Ui.Post(() => s.Host.Press("BtnUpdateBahasa"));
        Ui.WaitFor(() => early != null && accepted.IsSet);
        Ui.Run(() => early.Close());
        closed.Set();

        // Nothing is expected to listen on port 1, so the connection fails.
        var form = OpenTranslations(s, "http://localhost:1");
        Assert.StartsWith("Tidak bisa terhubung ke server!", Ui.Run(() => form.Text));
        Assert.Empty(Ui.Get<ListView>(form, "listViewBahasa").Items);
        Assert.Equal("Tersedia 0 bahasa baru.", Ui.Get<Label>(form, "labelInfo").Text);
        Ui.Run(() => form.Close());
    }

    [Fact]
    public void MakeSlideAddsOneSlidePerSignLetter()
    {
        var s = Ui.Run(() => new Started());
        // One blank slide plus 32 letter slides gives the 33 counted below; slide 2 holds the
        // letter's name in its first box and the letter in its second.
        Ui.Run(() => s.Host.Press("MakeSlide"));
        var presentation = s.Application.ActivePresentation;
        Assert.Equal(33, presentation.Slides.Count);
        Assert.Equal("Berhasil menyisipkan 32 slide huruf isyarat dengan font khusus.", Ui.TakeMessages().Single());
        Assert.Equal("ALIF", presentation.Slides[2].Shapes[1].TextFrame.TextRange.Text);
        Assert.Equal("ا", presentation.Slides[2].Shapes[2].TextFrame.TextRange.Text);
    }

    [Fact]
    public void SignLetterWindowFindsPlainAndMarkedLetters()
    {
        var s = Ui.Run(() => new Started());
        var form = Ui.Run(() =>
        {
            // Run rather than Post: the window opens without blocking, so it is already open when
            // Press returns.
            s.Host.Press("MushafIsyarat");
            return System.Windows.Forms.Application.OpenForms.OfType<FormMushafIsyarat>().Single();
        });
        // Finds a letter button by its text inside the named panel.
        Button Letter(string panel, string text) => Ui.Get<FlowLayoutPanel>(form, panel).Controls.OfType<Button>().Single(b => b.Text == text);
        Ui.Run(() => Ui.Click(Letter("panelHurufDasar", "ب")));
        Assert.Equal("Ba", Ui.Get<Label>(form, "lblLatin").Text);
        Ui.Run(() =>
        {
            // Index 1 switches to the letters with vowel marks.
            Ui.Get<ComboBox>(form, "comboJenisHuruf").SelectedIndex = 1;
            Ui.Click(Letter("panelHurufBerharakat", "بَ"));
        });
        Assert.Equal("Ba Fathah", Ui.Get<Label>(form, "lblLatin").Text);
        Assert.Equal("بَ", Ui.Get<Label>(form, "lblArab").Text);
        Ui.Run(() => Ui.Click(Ui.Get<Button>(form, "btnSisipkan")));
        var box = s.Slide.Shapes.Single().TextFrame.TextRange;
        Assert.Equal("بَ", box.Text);
        Assert.Equal("LPMQ MSI ISYARAT", box.Font.NameComplexScript);
        Ui.Run(() => form.Close());
    }

    [Fact]
    public void ReferencePdfOpensFoundFileAndReportsMissingOne()
    {
        var s = Ui.Run(() => new Started());
        string viewer = null;
        Ui.OnForm = f =>
        {
            // Picks out the viewer window by its title and reads the stub viewer's label, which
            // holds the file name and page count.
            if (f.Text != "Surat Tanda Tashih Quran Elvitro in MS PowerPoint") return;
            viewer = f.Controls.OfType<PdfiumViewer.PdfViewer>().Single().Controls[0].Text;
            f.Close();
        };
        // The add-in looks beside the runner, the app base here: the placeholder the build ships
        // goes there while the test runs.
        string pdfium = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pdfium.dll");
        // Only a copy made here is deleted afterwards; an existing pdfium.dll is left in place.
        bool copied = !File.Exists(pdfium);
        if (copied) File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Started).Assembly.Location), "pdfium.dll"), pdfium);
        try
        {
            Ui.Run(() => s.Host.Press("TandaTashih"));
            Ui.WaitFor(() => viewer != null);
            File.Delete(Path.Combine(DataFixture.DataFolder, "pdf", "Ta'rif MSI.pdf"));
            Ui.Run(() => s.Host.Press("DefinisiMSI"));
            // TakeMessages copies without clearing, so counts and Single include every message
            // since Reset.
            Ui.WaitFor(() => Ui.TakeMessages().Length == 1);
        }
        finally
        {
            if (copied) File.Delete(pdfium);
        }
        Assert.Equal("STT2025DT318ID302LPMQ1932025.pdf (1 pages)", viewer);
        // A missing Ta'rif MSI.pdf is expected to give "Gagal membuka file:", while a missing
        // reading guide below is expected to give "File tidak ditemukan!".
        Assert.StartsWith("Gagal membuka file:", Ui.TakeMessages().Single());
        File.Delete(Path.Combine(DataFixture.DataFolder, "pdf", "panduan_baca_mushaf_isyarat.pdf"));
        Ui.Run(() => s.Host.Press("PanduanMushafIsyarat"));
        Assert.Equal("File tidak ditemukan!", Ui.TakeMessages().Last());
    }

    [Fact]
    public void AboutOpens()
    {
        var s = Ui.Run(() => new Started());
        string about = null;
        Ui.OnForm = f =>
        {
            if (!(f is AboutApp)) return;
            about = f.Controls.OfType<Label>().Single().Text;
            f.Close();
        };
        // Posted because the About window is modal; the UI timer reads its only label and closes
        // it.
        Ui.Post(() => s.Host.Press("BtnTentang"));
        Ui.WaitFor(() => about != null);
        Assert.StartsWith("Quran Elvitro in PowerPoint\nVersi ", about);
    }
}
