/*
 * Tests of the rules the jobs rest on: the ribbon's verse-range and label rules, the language and
 * state managers, and LocalDBService's searches and surah list.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Quran_Elvitro_In_PPT;
using Xunit;

/// <summary>
/// Drives the ribbon through Ui.Run and reads back combo text, item lists and inserted slide
/// shapes, then calls the managers and LocalDBService directly against the data DataFixture.Build
/// lays down. xUnit builds a new instance per test, so the constructor resets state before each
/// one, and the shared "Data" collection keeps these tests from running in parallel.
/// </summary>
[Collection("Data")]
public class RuleTests
{
    public RuleTests()
    {
        Ui.Reset();
        DataFixture.Build();
    }

    [Fact]
    public void RangeCombosKeepFromAtMostToAndSurahChangeResets()
    {
        var s = Ui.Run(() => new Started());
        // Choosing 5 as the start lifts the end to 5 and limits its list to 5 through 7.
        Ui.Run(() => s.Host.Choose("ComboBoxDariAyat", "5"));
        Assert.Equal("5", s.Text("ComboBoxKeAyat"));
        Assert.Equal(new[] { "5", "6", "7" }, s.Host.Items("ComboBoxKeAyat"));

        Ui.Run(() =>
        {
            // Lowering the end to 3 pulls the start down too, and the non-numeric "empat" must
            // leave both at 3, so a single verse is inserted.
            s.Host.Choose("ComboBoxKeAyat", "3");
            s.Host.Choose("ComboBoxKeAyat", "empat");
            s.Host.Press("BtnSisipAyat");
        });
        Assert.Equal("3", s.Text("ComboBoxDariAyat"));
        Assert.Equal("الرَّحْمَٰنِ الرَّحِيمِ", s.Slide.Shapes.Single().TextFrame.TextRange.Text);

        // A surah change resets both ends to 1 and refills the end list with as many verses as the
        // label shows.
        Ui.Run(() => s.Host.Choose("ComboBoxSurah", "2. Al-Baqarah (5)"));
        Assert.Equal(("1", "1"), (s.Text("ComboBoxDariAyat"), s.Text("ComboBoxKeAyat")));
        Assert.Equal(5, s.Host.Items("ComboBoxKeAyat").Count);
    }

    [Fact]
    public void LabelModesAreExclusiveAndShapeArabicAndTranslation()
    {
        var s = Ui.Run(() => new Started());
        Ui.Run(() =>
        {
            s.Host.Choose("ComboBoxKeAyat", "2");
            s.Host.Press("CheckTerjemah");
            s.Host.Press("BtnSisipAyat");
            // Pressing surah:ayat after verse numbers must switch the number mode off, which the
            // second insert's label shows.
            s.Host.Press("ToggleNoAyat");
            s.Host.Press("ToggleSurahAyat");
            s.Host.Press("BtnSisipAyat");
        });
        // Each insert yields an Arabic box and a translation box, and verses inside a box are
        // joined by newlines.
        var boxes = s.Slide.Shapes.Select(b => b.TextFrame.TextRange.Text).ToList();
        Assert.Equal("ٱلْحَمْدُ لِلَّهِ رَبِّ الْعَالَمِينَ", boxes[0].Split('\n')[1]);
        Assert.StartsWith("Dengan nama Allah", boxes[1]);
        Assert.EndsWith("ٱلْحَمْدُ لِلَّهِ رَبِّ الْعَالَمِينَ (الفاتحة:۲)", boxes[2]);
        Assert.Equal(new[] { "QS. Al-Fatihah/1", "1. Dengan nama Allah" }, boxes[3].Split('\n').Take(2));
    }

    [Fact]
    public void LanguageManagerLookups()
    {
        var manager = new TranslationLanguageManager();
        // A missing file leaves the manager empty rather than throwing.
        manager.LoadFromJson(Path.Combine(DataFixture.Work, "missing.json"));
        Assert.Equal(0, manager.Count);

        manager.LoadFromJson(Path.Combine(DataFixture.DataFolder, "bahasa.json"));
        Assert.Equal(("Indonesia2019", 1), (manager.GetKeyByLabel("Bahasa Indonesia 2019"), manager.GetIndexByLabel("Bahasa Indonesia 2019")));
        Assert.Equal((null, -1), (manager.GetKeyByLabel("Klingon"), manager.GetIndexByLabel("Klingon")));
        // Each digit maps to its Arabic-Indic form.
        Assert.Equal("۱۲", manager.ArabicNumber("12"));
    }

    [Fact]
    public void StateManagerTurnsSurahIndexIntoIdAndIgnoresNegative()
    {
        var s = Ui.Run(() => new Started());
        // SetSurah takes a zero-based index, so 1 selects surah 2, and a negative index leaves the
        // selection unchanged.
        Ui.Run(() => TranslationStateManager.Instance.SetSurah(1));
        Assert.Equal("2. Al-Baqarah (5)", s.Text("ComboBoxSurah"));
        Ui.Run(() => TranslationStateManager.Instance.SetSurah(-1));
        Assert.Equal("2. Al-Baqarah (5)", s.Text("ComboBoxSurah"));
    }

    [Fact]
    public void FreshMainFileTakesSurahList()
    {
        string path = Path.Combine(DataFixture.DataFolder, "quran.elvitro");
        File.Delete(path);
        new LocalDBService().SaveSurahList(new List<(int, string, string, int)> { (1, "Al-Fatihah", "الفاتحة", 7) });
        using (var conn = new SQLiteConnection("Data Source=" + path))
        {
            conn.Open();
            Assert.Equal("الفاتحة", new SQLiteCommand("SELECT NamaArab FROM Surah WHERE Id = 1", conn).ExecuteScalar());
        }
    }

    [Fact]
    public void SearchesMatchBareArabicAndWholeTranslationWords()
    {
        var db = new LocalDBService();
        // A term without vowel marks still finds the vowelled verse, and a miss yields one
        // placeholder row, not an empty list.
        Assert.Equal(2, db.GetAyatSearch("الحمد").Single().Ayat);
        Assert.Equal("(tidak ditemukan)", db.GetAyatSearch("غير").Single().SurahName);

        Assert.Equal(new[] { 1, 2 }, db.GetAyatTranslationSearch("Indonesia", "Allah").Select(r => r.Ayat));
        // Only whole words match, so "All" gives a placeholder with verse 0, while "Allah," keeps
        // its comma and finds verse 2 alone.
        Assert.Equal(0, db.GetAyatTranslationSearch("Indonesia", "All").Single().Ayat);
        Assert.Equal(2, db.GetAyatTranslationSearch("Indonesia", "Allah,").Single().Ayat);
    }
}
