/*
 * Lists the regional translation languages a server offers, downloads the chosen ones, and removes
 * installed ones. The installed set is kept in bahasa.json under the machine-wide data folder, and
 * changes are appended to log_terjemah.txt. On load, a typing animation covers the form while a
 * worker task runs. That task first checks that each registered language still has its .ayt file,
 * then fetches the server list, subtracts the locally registered codes and fills the download list
 * on the UI thread. Downloading, deleting, cleaning and resetting each rewrite bahasa.json and
 * then ask the shared TranslationStateManager to refresh its language combo box.
 */
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Quran_Elvitro_In_PPT
{
    public partial class FormPilihBahasaTerjemahan : Form
    {
        /// <summary>
        /// Sent as network credentials both with the language list request and with every file
        /// download.
        /// </summary>
        private readonly string username = "YOUR_USERNAME";
        private readonly string password = "YOUR_PASSWORD";
        /// <summary>The translation server's base address; the QURAN_ELVITRO_SERVER setting overrides it.</summary>
        private readonly string serverUrl = Environment.GetEnvironmentVariable("QURAN_ELVITRO_SERVER") ?? "https://translations.example";
        private readonly string appFolder;
        /// <summary>
        /// Set once in the constructor; it is the root for bahasa.json, log_terjemah.txt and the
        /// terjemahan subfolder that holds the .ayt files.
        /// </summary>
        private readonly string dataFolder;
        private readonly TranslationStateManager stateManager;

        /// <summary>
        /// Typed out one character per timer tick. The label also starts with this text so the
        /// constructor can centre it at its full width.
        /// </summary>
        private readonly string fullText = "Menghubungi server...";
        private System.Windows.Forms.Timer typingTimer;
        /// <summary>
        /// Index of the next character of fullText to append. It is never reset, so the animation
        /// runs once per form instance.
        /// </summary>
        private int currentChar = 0;

        /// <summary>
        /// Runs on the worker thread from the load handler. Any failure, whether in the download or
        /// in parsing, raises OnError and yields an empty dictionary, so the caller lists no new
        /// languages instead of throwing.
        /// </summary>
        private Dictionary<string, BahasaInfo> AmbilBahasaDariServer()
        {
            string url = $"{serverUrl}/tarajim/list_bahasa.json";
            var webClient = new WebClient();
            webClient.Credentials = new NetworkCredential(username, password);

            try
            {
                var rawString = webClient.DownloadString(url);
                // Keys are language codes, later used as ListViewItem tags and .ayt file names;
                // each value carries a display name and a speaker region.
                return JsonConvert.DeserializeObject<Dictionary<string, BahasaInfo>>(rawString);
            }
            catch
            {
                OnError?.Invoke("Tidak bisa terhubung ke server! Silakan Periksa koneksi internet anda. ");
                return new Dictionary<string, BahasaInfo>();
            }
        }

        /// <summary>
        /// Yields an empty dictionary when bahasa.json is absent, so on a first run every server
        /// language counts as new.
        /// </summary>
        private Dictionary<string, string> AmbilBahasaLokal()
        {
            string localPath = Path.Combine(dataFolder, "bahasa.json");
            if (!File.Exists(localPath)) return new Dictionary<string, string>();
            var jsonText = File.ReadAllText(localPath);
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonText);
        }

        public delegate void ErrorHandler(string message);

        /// <summary>
        /// Static, so its handlers are shared by every instance of this form; the load handler
        /// subscribes TampilkanError and closing the form removes it.
        /// </summary>
        public static event ErrorHandler OnError;

        public FormPilihBahasaTerjemahan()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;

            panelLoading.BackColor = SystemColors.Control; // warna abu-abu sedikit gelap/terang
            panelLoading.Visible = false;

            labelLoading.Text = fullText;
            labelLoading.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            labelLoading.ForeColor = Color.Black;
            labelLoading.AutoSize = true;
            // Centres the label from its AutoSize size for the full text. For example, a 200 by 30
            // label in the 1222 by 568 panel lands at (511, 269).
            labelLoading.Location = new Point(
                (panelLoading.Width - labelLoading.Width) / 2,
                (panelLoading.Height - labelLoading.Height) / 2
            );

            panelLoading.Controls.Add(labelLoading);
            this.Controls.Add(panelLoading);

            listViewBahasa.ItemChecked += this.ListViewBahasa_ItemChecked;
            listViewBahasaTerpasang.ItemChecked += this.ListViewBahasaTerpasang_ItemChecked;

            // CommonApplicationData is machine-wide, so every Windows user of the add-in shares
            // the same bahasa.json, log and translation files.
            appFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            dataFolder = Path.Combine(appFolder, "QuranElvitroAddIns");

            // Only the server list is set up here; the installed list gets its view settings and
            // column inside MuatBahasaTerpasang, and only when bahasa.json exists.
            listViewBahasa.View = View.Details;
            listViewBahasa.CheckBoxes = true;
            listViewBahasa.FullRowSelect = true;
            listViewBahasa.Columns.Add("Nama Bahasa", 250);
            listViewBahasa.Columns.Add("Daerah Penutur", 900);
            stateManager = TranslationStateManager.Instance;
            // Must run after dataFolder is assigned, because it reads bahasa.json from there.
            MuatBahasaTerpasang();
        }

        /// <summary>
        /// At 100 ms per tick, the 21-character fullText finishes in about 2.1 seconds, after which
        /// the timer stops itself.
        /// </summary>
        private void MulaiAnimasiLabel()
        {
            labelLoading.Text = ""; // mulai dari kosong
            typingTimer = new System.Windows.Forms.Timer();
            typingTimer.Interval = 100; // dalam milidetik (1000 = 1 detik)
            typingTimer.Tick += (s, e) =>
            {
                if (currentChar < fullText.Length)
                {
                    labelLoading.Text += fullText[currentChar]; // tambah satu karakter
                    currentChar++;
                }
                else
                {
                    typingTimer.Stop(); // selesai
                }
            };
            typingTimer.Start();
        }

        /// <summary>
        /// Order matters here: the verify step may rewrite bahasa.json before the local list is
        /// read, so any codes it drops show up again as downloadable.
        /// </summary>
        private async void FormPilihBahasaTerjemahan_Load(object sender, EventArgs e)
        {
            // Routes failures raised inside AmbilBahasaDariServer to this form's title bar, until
            // the form is closed.
            OnError += TampilkanError;
            FormClosed += (s, a) => OnError -= TampilkanError;
            panelLoading.Visible = true;
            panelLoading.BringToFront();
            MulaiAnimasiLabel(); // mulai animasi utama

            await Task.Delay(100); // jeda agar UI tampil dulu
            // Everything in this lambda runs off the UI thread, including any message boxes shown
            // by VerifikasiBahasaDanPerbaikiJikaPerlu.
            await Task.Run(() => //proses baru di thread terpisah
            {
                // --- PROSES UTAMA DI THREAD LAIN ---
                VerifikasiBahasaDanPerbaikiJikaPerlu();
                var bahasaServer = AmbilBahasaDariServer();
                var bahasaLokal = AmbilBahasaLokal();

                // Keeps server codes that are not yet in bahasa.json and are not blank or one of
                // the two tafsir keys. For example, server {A, B, tafsir_wajiz} with local {A}
                // leaves only B.
                var bahasaBaru = bahasaServer
                    .Where(kvp => !bahasaLokal.ContainsKey(kvp.Key) &&
                                  !string.IsNullOrWhiteSpace(kvp.Key) &&
                                  kvp.Key != "tafsir_tahlili" && kvp.Key != "tafsir_wajiz")
                    .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

                // 📌 Proses UI update harus di thread utama
                // A form closed before the list arrived has no window left to update.
                if (!IsHandleCreated) return;
                this.Invoke((Action)(() =>
                {
                    // Control changes must go through Invoke to reach the UI thread; BeginUpdate
                    // and EndUpdate suspend repainting while the items are added.
                    listViewBahasa.BeginUpdate();
                    foreach (var item in bahasaBaru)
                    {
                        var lvItem = new ListViewItem(item.Value.Nama);
                        lvItem.SubItems.Add(item.Value.Daerah);
                        // The code in Tag, not the display text, builds the download URL and the
                        // .ayt file name in BtnDownload_Click.
                        lvItem.Tag = item.Key;
                        listViewBahasa.Items.Add(lvItem);
                    }
                    listViewBahasa.EndUpdate();
                    labelInfo.Text = $"Tersedia {bahasaBaru.Count} bahasa baru.";
                    panelLoading.Visible = false;
                }));
            });
        }

        /// <summary>
        /// Reached through OnError, possibly from the worker thread. The marshalled branch sets the
        /// title and also blackens the background, while the direct branch only sets the title.
        /// </summary>
        private void TampilkanError(string message)//Menambahkan pengecekan error di framework .net 4.7.2
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() => {
                    this.Text = message;
                    this.BackColor = Color.Black;
                }));
            }
            else
            {
                this.Text = message;
            }
        }
       

        /// <summary>
        /// Downloads the checked languages one at a time. Each file is awaited, so the UI thread
        /// keeps pumping messages, and only the downloads that succeed are recorded.
        /// </summary>
        private async void BtnDownload_Click(object sender, EventArgs e)
        {
            // Read before downloading, so existing entries survive when the merged dictionary is
            // written back.
            var bahasaLokal = AmbilBahasaLokal();
            var bahasaBaru = new Dictionary<string, string>();

            int total = listViewBahasa.CheckedItems.Count;
            if (total == 0)
            {
                MessageBox.Show("Tidak ada bahasa yang dipilih.", "Perhatian", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Maximum is the number of checked items, but Value advances only on success. With 3
            // checked and one failure, the bar ends at 2 of 3.
            progressBar.Maximum = total;
            progressBar.Value = 0;
            progressBar.Visible = true;
            labelProgress.Visible = true;

            foreach (ListViewItem item in listViewBahasa.CheckedItems)
            {
                string kode = item.Tag.ToString();
                string nama = item.Text;
                string url = $"{serverUrl}/tarajim/pilihan/{kode}.ayt";
                // This is the same dataFolder\terjemahan\<code>.ayt path that the verify, cleanup
                // and delete code check for.
                string targetPath = Path.Combine(dataFolder, "terjemahan", $"{kode}.ayt");

                // Shows how many files are already done, so the first message reads 0 of total.
                labelProgress.Text = $"Mengunduh {progressBar.Value} dari {total} ...";
                Application.DoEvents(); // supaya UI update

                // A false result means a message box has already been shown, and the loop simply
                // moves on to the next item.
                bool hasil = await DownloadFileTerjemahAsync(url, targetPath, nama);
                if (hasil)
                {
                    bahasaBaru[kode] = nama;
                    progressBar.Value++;
                    // Writes one log line per successful language before bahasa.json is updated.
                    CatatLogBahasa(kode, nama);
                }
            }

            // Simpan ke bahasa.json hanya jika ada penambahan
            if (bahasaBaru.Count > 0)
            {
                foreach (var kvp in bahasaBaru)
                    bahasaLokal[kvp.Key] = kvp.Value;
                SimpanBahasaLokal(bahasaLokal);
                labelProgress.Text = "Terjemahan berhasil ditambahkan.";
                MessageBox.Show("Unduhan selesai! Silakan muat ulang PowerPoint untuk mengaktifkan terjemahan baru.", "Sukses", MessageBoxButtons.OK, MessageBoxIcon.Information);
                stateManager.RefreshComboBoxBahasa();
            }

            // The dialog closes after the loop whether or not any download succeeded.
            this.Close();
        }

        private void BtnTutup_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Yields true only once the file is written. Every exception becomes a message box and
        /// false; a network or file failure is reported with its cause, and the last catch covers
        /// any other error, such as a file missing on the server.
        /// </summary>
        private async Task<bool> DownloadFileTerjemahAsync(string url, string path, string nama)
        {
            WebClient webClient = new WebClient();

            try
            {
                webClient.Credentials = new NetworkCredential(username, password);
                // WebClient writes straight to the target path, replacing any existing file with
                // that name.
                await webClient.DownloadFileTaskAsync(new Uri(url), path);
                return true;
            }

            catch (WebException ex) when (ex.Status != WebExceptionStatus.ProtocolError)
            {
                MessageBox.Show("Gagal mengunduh.\n" + (ex.InnerException ?? ex).Message, "Kesalahan Jaringan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (TaskCanceledException)
            {
                MessageBox.Show("Timeout saat mengunduh", "Timeout", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (Exception)
            {
                MessageBox.Show($"Kesalahan saat mengunduh: {nama}\n" + "File tidak ditemukan di server", "Perhatian!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }


        /// <summary>
        /// Serialises with System.Text.Json, while the other writers in this form use Newtonsoft.
        /// An existing file is rewritten only when its indented text differs from the new text.
        /// </summary>
        private void SimpanBahasaLokal(Dictionary<string, string> bahasaLokal)
        {
            string path = Path.Combine(dataFolder, "bahasa.json");

            if (File.Exists(path))
            {
                // Ambil isi file lama
                string isiLama = File.ReadAllText(path);

                // Serialize data baru
                string isiBaru = System.Text.Json.JsonSerializer.Serialize(bahasaLokal, new System.Text.Json.JsonSerializerOptions { WriteIndented = true });

                // Bandingkan hanya jika isi berbeda
                if (isiLama != isiBaru)
                {
                    File.WriteAllText(path, isiBaru);
                }

            }
            else
            {
                string isiBaru = System.Text.Json.JsonSerializer.Serialize(bahasaLokal, new System.Text.Json.JsonSerializerOptions { WriteIndented = true });
                File.WriteAllText(path, isiBaru);
            }

        }

        /// <summary>
        /// Appends one line per call and creates the file if it is absent; these entries use minute
        /// precision, while the delete and reset entries use seconds.
        /// </summary>
        private void CatatLogBahasa(string kode, string nama)
        {
            string path = Path.Combine(dataFolder, "log_terjemah.txt");
            string waktu = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            string baris = $"[{waktu}] Bahasa ditambahkan: {nama} (kode: {kode})";
            File.AppendAllText(path, baris + Environment.NewLine);
        }

        /// <summary>
        /// Called only from the constructor, and each call adds another column.
        /// </summary>
        private void MuatBahasaTerpasang()
        {
            string bahasaJson = Path.Combine(dataFolder, "bahasa.json");
            if (!File.Exists(bahasaJson)) return;

            var rawJson = File.ReadAllText(bahasaJson);
            var data = JsonConvert.DeserializeObject<Dictionary<string, string>>(rawJson);

            listViewBahasaTerpasang.Items.Clear();
            listViewBahasaTerpasang.View = View.Details;
            listViewBahasaTerpasang.CheckBoxes = true;
            listViewBahasaTerpasang.FullRowSelect = true;
            listViewBahasaTerpasang.Columns.Add("Nama Bahasa", 450);

            foreach (var item in data)
            {
                // The match is case-insensitive, so keys such as Indonesia and Indonesia2019 are
                // never listed and cannot be deleted from this tab.
                if (!item.Key.StartsWith("Indonesia", StringComparison.OrdinalIgnoreCase))
                {
                   
                    // Shows the display name, and Tag keeps the code used to build the .ayt path
                    // on deletion.
                    var lvItem = new ListViewItem(item.Value)
                    {
                        Tag = item.Key,
                        Checked = false
                    };
                    listViewBahasaTerpasang.Items.Add(lvItem);
                }
            }
        }

        /// <summary>
        /// For each checked row, deletes its .ayt file and its bahasa.json entry, then saves the
        /// json once after the loop. deleted counts only files actually removed, so an entry whose
        /// file was already gone is dropped but not counted.
        /// </summary>
        private void HapusBahasaTerpasangTerpilih()
        {
            string bahasaJson = Path.Combine(dataFolder, "bahasa.json");
            string terjemahanPath = Path.Combine(dataFolder, "terjemahan");
            string logPath = Path.Combine(dataFolder, "log_terjemah.txt");

            if (!File.Exists(bahasaJson)) return;

            var rawJson = File.ReadAllText(bahasaJson);
            var data = JsonConvert.DeserializeObject<Dictionary<string, string>>(rawJson);
            int deleted = 0;

            foreach (ListViewItem item in listViewBahasaTerpasang.CheckedItems)
            {
                string kode = item.Tag.ToString();
                string filePath = Path.Combine(terjemahanPath, $"{kode}.ayt");

                try
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                        deleted++;

                        string log = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] Bahasa {kode} dihapus";
                        File.AppendAllText(logPath, log + Environment.NewLine);
                    }

                    // Runs even when no file existed, so a registered entry without a file is
                    // still removed.
                    if (data.ContainsKey(kode))
                        data.Remove(kode);

                    // The row stays in the list. Its gray ForeColor is what
                    // ListViewBahasaTerpasang_ItemChecked checks to refuse re-checking it.
                    item.ForeColor = Color.Gray;
                    item.BackColor = Color.LightGray;
                    item.Checked = false;
                }
                catch (Exception ex)
                {
                    // If File.Delete throws, the removal from data is skipped, so that entry stays
                    // in bahasa.json while the loop continues with the next row.
                    MessageBox.Show($"Gagal menghapus {kode}:\n{ex.Message}", "Kesalahan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Simpan kembali ke bahasa.json
            File.WriteAllText(bahasaJson, JsonConvert.SerializeObject(data, Formatting.Indented));
            MessageBox.Show($"Bahasa terjemahan berhasil dihapus: {deleted}", "Selesai", MessageBoxButtons.OK, MessageBoxIcon.Information);
            stateManager.RefreshComboBoxBahasa();
        }

        /// <summary>
        /// The download button is enabled only while at least one server language is checked.
        /// </summary>
        private void ListViewBahasa_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            btnDownload.Enabled = listViewBahasa.CheckedItems.Count > 0;
        }

        /// <summary>
        /// ItemChecked fires after the state has changed, so a greyed row that gets checked is
        /// unchecked again here before the delete button state is recomputed.
        /// </summary>
        private void ListViewBahasaTerpasang_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.ForeColor == Color.Gray)
                e.Item.Checked = false;
            
            BtnHapusBahasa.Enabled = listViewBahasaTerpasang.CheckedItems.Count > 0;
        }

        private void listViewBahasaTerpasang_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewBahasaTerpasang.SelectedItems)
            {
                if (item.ForeColor == Color.Gray)
                    item.Selected = false; // Batalkan pilihan visual
            }
        }

        private void BtnHapusBahasa_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show("Yakin ingin menghapus bahasa terjemahan yang dipilih?", "Konfirmasi Penghapusan", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                HapusBahasaTerpasangTerpilih();
            }

        }

        /// <summary>
        /// Runs on the load task's worker thread before the server list is read. It asks the user
        /// only when at least one registered code lacks its .ayt file.
        /// </summary>
        private void VerifikasiBahasaDanPerbaikiJikaPerlu()
        {
            string jsonPath = Path.Combine(dataFolder, "bahasa.json");
            string folderTerjemahan = Path.Combine(dataFolder, "terjemahan");

            if (!File.Exists(jsonPath)) return;

            var raw = File.ReadAllText(jsonPath);
            var bahasaTerdaftar = JsonConvert.DeserializeObject<Dictionary<string, string>>(raw);

            // Cek apakah ada file .ayt yang tidak tersedia
            var fileTidakLengkap = bahasaTerdaftar.Keys
                .Where(kode => !File.Exists(Path.Combine(folderTerjemahan, $"{kode}.ayt")))
                .ToList();

            // For example, with entries {Indonesia, Indonesia2019, X} and only X.ayt missing, the
            // count is 1 and the prompt reports one entry.
            if (fileTidakLengkap.Count > 0)
            {
                var konfirmasi = MessageBox.Show(
                    $"Terdapat {fileTidakLengkap.Count} entri bahasa yang tidak memiliki file .ayt.\n" +
                    "Apakah Anda ingin menghapus entri tersebut dan reset ke bahasa default?",
                    "Verifikasi Bahasa",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                );

                if (konfirmasi == DialogResult.Yes)
                {
                    // The cleanup reports and logs the entries that lack files. The reset then
                    // overwrites bahasa.json with the two defaults, so non-default entries that
                    // still have files are dropped as well.
                    BersihkanBahasaTanpaFile();
                    ResetKeBahasaDefault();
                }
            }
        }

        /// <summary>
        /// Iterates over a ToList copy of the keys, because removing from a Dictionary while
        /// enumerating its Keys would throw.
        /// </summary>
        private void BersihkanBahasaTanpaFile()
        {
            string pathBahasa = Path.Combine(dataFolder, "bahasa.json");
            string folderTerjemahan = Path.Combine(dataFolder, "terjemahan");
            string logPath = Path.Combine(dataFolder, "log_terjemah.txt");

            if (!File.Exists(pathBahasa))
            {
                MessageBox.Show("File bahasa.json tidak ditemukan.", "Kesalahan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string json = File.ReadAllText(pathBahasa);
            var bahasa = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);

            List<string> dihapus = new List<string>();

            foreach (var kode in bahasa.Keys.ToList())
            {
                string filePath = Path.Combine(folderTerjemahan, $"{kode}.ayt");
                if (!File.Exists(filePath))
                {
                    bahasa.Remove(kode);
                    dihapus.Add(kode);
                }
            }

            // Rewrites the file even when nothing was removed, before the message and log are
            // produced.
            File.WriteAllText(pathBahasa, JsonConvert.SerializeObject(bahasa, Formatting.Indented));

            if (dihapus.Count > 0)
            {
                string log = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] Entri bahasa dihapus karena file tidak ditemukan:\n" + string.Join(", ", dihapus);
                File.AppendAllText(logPath, log + Environment.NewLine);

                MessageBox.Show(
                    "Entri berikut dihapus dari bahasa.json karena file .ayt tidak ditemukan:\n" +
                    string.Join("\n", dihapus),
                    "Pembersihan Selesai",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
            else
            {
                MessageBox.Show("Semua entri bahasa memiliki file .ayt yang sesuai.", "Tidak Ada yang Dihapus", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            stateManager.RefreshComboBoxBahasa();
        }
        /// <summary>
        /// Overwrites bahasa.json with only the two Indonesian editions.
        /// </summary>
        private void ResetKeBahasaDefault()
        {
            string jsonPath = Path.Combine(dataFolder, "bahasa.json");
            string folderTerjemahan = Path.Combine(dataFolder, "terjemahan");
            string logPath = Path.Combine(dataFolder, "log_terjemah.txt");

            // Buat ulang bahasa.json dengan default
            var defaultBahasa = new Dictionary<string, string>
    {
        { "Indonesia", "Bahasa Indonesia" },
        { "Indonesia2019", "Bahasa Indonesia 2019" }
    };

            // A missing default file only triggers a warning; the entry is still written, so the
            // next verification on load flags it again.
            foreach (var kode in defaultBahasa.Keys)
            {
                var filePath = Path.Combine(folderTerjemahan, $"{kode}.ayt");
                if (!File.Exists(filePath))//Menambahkan pengecekan file
                {
                    MessageBox.Show($"File terjemahan untuk {kode} tidak ditemukan", "Kesalahan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            File.WriteAllText(jsonPath, JsonConvert.SerializeObject(defaultBahasa, Formatting.Indented));

            // Simpan log pembaruan
            string log = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] Reset ke bahasa default";
            File.AppendAllText(logPath, log + Environment.NewLine);

            MessageBox.Show("Bahasa telah direset ke default: Indonesia dan indonesia2019", "Reset Selesai", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Lets the rest of the add-in pick up the new bahasa.json contents.
            stateManager.RefreshComboBoxBahasa();//menyegarkan combobox pemilihan bahasa
        }
    }
}
