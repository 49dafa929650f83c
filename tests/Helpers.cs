/*
 * Test helpers: the small data the tests build through the setup step (the real data folder is
 * moved aside and put back), the add-in started in the host stand-in, and one UI thread with a
 * message loop whose timer answers the message boxes and hands other opened forms to the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PowerPointHost;
using Quran_Elvitro_In_PPT;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

[CollectionDefinition("Data")]
public class DataCollection : ICollectionFixture<DataFixture> { }

public sealed class DataFixture : IDisposable
{
    public static readonly string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QuranElvitroAddIns");
    public static readonly string Work = Path.Combine(Path.GetTempPath(), "quran-elvitro-tests");
    private static readonly string Backup = DataFolder + ".before-tests";

    private static readonly string[][] Arabic =
    {
        new[] { "بِسْمِ اللَّهِ الرَّحْمَٰنِ الرَّحِيمِ", "ٱلْحَمْدُ لِلَّهِ رَبِّ الْعَالَمِينَ", "الرَّحْمَٰنِ الرَّحِيمِ", "مَالِكِ يَوْمِ الدِّينِ",
                "إِيَّاكَ نَعْبُدُ وَإِيَّاكَ نَسْتَعِينُ", "اهْدِنَا الصِّرَاطَ الْمُسْتَقِيمَ", "صِرَاطَ الَّذِينَ أَنْعَمْتَ عَلَيْهِمْ" },
        new[] { "الم", "ذَٰلِكَ الْكِتَابُ لَا رَيْبَ فِيهِ", "الَّذِينَ يُؤْمِنُونَ بِالْغَيْبِ", "وَالَّذِينَ يُؤْمِنُونَ بِمَا أُنْزِلَ إِلَيْكَ", "أُولَٰئِكَ عَلَىٰ هُدًى مِنْ رَبِّهِمْ" },
    };

    public DataFixture()
    {
        if (Directory.Exists(DataFolder) && !Directory.Exists(Backup))
            Directory.Move(DataFolder, Backup);
    }

    public void Dispose()
    {
        if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
        if (Directory.Exists(Backup)) Directory.Move(Backup, DataFolder);
    }

    /// <summary>Writes two short surahs in quran-json's layout and runs the setup step on them.</summary>
    public static void Build()
    {
        if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
        string source = Path.Combine(Work, "quran-json");
        Directory.CreateDirectory(source);
        foreach (string lang in new[] { "", "id", "en", "fr", "tr", "es" })
        {
            var chapters = new JArray(new[] { ("Al-Fatihah", "الفاتحة"), ("Al-Baqarah", "البقرة") }.Select((name, s) => new JObject
            {
                ["id"] = s + 1, ["name"] = name.Item2, ["transliteration"] = name.Item1, ["total_verses"] = Arabic[s].Length,
                ["verses"] = new JArray(Arabic[s].Select((text, a) => new JObject
                {
                    ["id"] = a + 1, ["text"] = text,
                    ["translation"] = lang == "id" && s == 0 && a < 2 ? new[] { "Dengan nama Allah", "Segala puji bagi Allah, Tuhan seluruh alam" }[a] : $"{lang} ayat {s + 1}:{a + 1}",
                })),
            }));
            File.WriteAllText(Path.Combine(source, lang == "" ? "quran.json" : $"quran_{lang}.json"), chapters.ToString());
        }
        Setup.Program.Main(new[] { source, Path.Combine(Work, "server") });
    }
}

/// <summary>The add-in as the host stand-in loads it, on one presentation with a blank slide.</summary>
public class Started
{
    public Started()
    {
        Application = new PowerPoint.Application();
        Application.Presentations.Add().Slides.Add(1, PowerPoint.PpSlideLayout.ppLayoutBlank);
        Host = new RibbonHost(new ThisAddIn(Application));
        Host.Start();
        new HostForm(Application, Host).Show();
        Host.OnError = ex => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
    }

    public PowerPoint.Application Application { get; }
    public RibbonHost Host { get; }
    public PowerPoint.Slide Slide => Application.ActiveWindow.View.Slide;
    public string Text(string id) => Host[id].Text;
}

public static class Ui
{
    private static Form marshal;
    /// <summary>The text of each message box shown, answered with Answer.</summary>
    public static readonly List<string> Messages = new List<string>();
    public static DialogResult Answer = DialogResult.Yes;
    /// <summary>Called on the UI thread, on each timer tick, for each open form other than a message box.</summary>
    public static Action<Form> OnForm;

    static Ui()
    {
        var ready = new ManualResetEventSlim();
        Form created = null;
        var thread = new Thread(() =>
        {
            created = new Form();
            _ = created.Handle;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) => Tick();
            timer.Start();
            ready.Set();
            System.Windows.Forms.Application.Run();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.Wait();
        marshal = created;
    }

    public static T Run<T>(Func<T> work) => (T)marshal.Invoke(work);
    public static void Run(Action work) => marshal.Invoke(work);
    /// <summary>Starts work that opens a modal window, without waiting for it.</summary>
    public static void Post(Action work) => marshal.BeginInvoke(work);

    public static void WaitFor(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!Run(condition))
        {
            if (DateTime.Now > end) throw new TimeoutException("Condition not met; messages: " + string.Join(" | ", Messages));
            Thread.Sleep(50);
        }
    }

    /// <summary>Resets what the last test left: open windows, messages, the answer and the form handler.</summary>
    public static void Reset()
    {
        Run(() =>
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f != marshal).ToList())
                form.Close();
        });
        lock (Messages) Messages.Clear();
        Answer = DialogResult.Yes;
        OnForm = null;
    }

    public static string[] TakeMessages()
    {
        lock (Messages) return Messages.ToArray();
    }

    private static void Tick()
    {
        foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
        {
            var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
            {
                lock (Messages) Messages.Add((string)text.GetValue(form));
                form.DialogResult = Answer;
            }
            else if (form != marshal)
                OnForm?.Invoke(form);
        }
    }

    /// <summary>A user's click on a control, whether or not it is on screen.</summary>
    public static void Click(Control control) =>
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

    public static T Get<T>(object owner, string field) =>
        (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
}
