/*
 * Builds a window of Arabic letter buttons. For the clicked letter it shows a sign glyph in a sign
 * font, next to the letter, its name and a hand-shape description. The constructor lays out the
 * fixed controls, adds a type selector and two bottom button panels, then fills the plain-letter
 * panel and shows it. Choosing a type swaps which panel is visible and rebuilds its buttons;
 * marked letters join each base letter to one vowel-mark character. Every button click calls
 * ShowChar, which rereads an embedded JSON list and fills the labels from the entry whose Arab
 * field equals the clicked text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Windows.Forms;

namespace Quran_Elvitro_In_PPT
{
    public class FormMushafIsyarat : Form
    {
        // Panels for Huruf Dasar and Huruf Berharakat
        private FlowLayoutPanel panelHurufDasar;
        private FlowLayoutPanel panelHurufBerharakat;
        /// <summary>
        /// Its index picks the JSON resource in ShowChar, and its item text picks the mark in
        /// PopulatePanelHarakat, so item order and wording must stay in step with both.
        /// </summary>
        private ComboBox comboJenisHuruf;
        private IContainer components;
        private Panel panelLetters;
        private Label lblDeskripsi;
        private Label lblArab;
        private Button btnSisipkan;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblLatin;
        private Label lblChar;

        /// <summary>
        /// Order matters: the selector is built before the panels exist, which works only because
        /// its change handler is attached after SelectedIndex is set, and PopulateHurufPanels needs
        /// InitializePanels to have run.
        /// </summary>
        public FormMushafIsyarat()
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            InitializeJenisHurufSelector();
            InitializePanels();
            PopulateHurufPanels();
            TogglePanel(true); // Default: Huruf Dasar
        }

        /// <summary>
        /// Reads and parses the whole resource on every click, then looks up ch by exact string
        /// match; for a marked letter ch is base plus mark, e.g. "ب" plus fathah gives "بَ", so the
        /// JSON Arab field must hold that same two-character string.
        /// </summary>
        private void ShowChar(string ch)
        {
            // Build resource name based on selected letter type
            string resourceName;
            
            // Index 0 reads msisyarat.json; any other index, including 4 and 5, reads
            // msisyarat_fathah.json.
            var selected = comboJenisHuruf.SelectedIndex;
            if (selected == 0) resourceName = "Quran_Elvitro_In_PPT.data.msisyarat.json";
            else if (selected == 1) resourceName = "Quran_Elvitro_In_PPT.data.msisyarat_fathah.json"; // fatha/kasra/damma share same data
            else if (selected == 2) resourceName = "Quran_Elvitro_In_PPT.data.msisyarat_fathah.json";
            else if (selected == 3) resourceName = "Quran_Elvitro_In_PPT.data.msisyarat_fathah.json";
            else resourceName = "Quran_Elvitro_In_PPT.data.msisyarat_fathah.json";

            // Read huruf data from embedded JSON resource
            string jsonText;
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The resource must be embedded under exactly this name, or GetManifestResourceStream
            // returns null and the StreamReader constructor throws.
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                jsonText = reader.ReadToEnd();
            }
            var hurufList = JsonSerializer.Deserialize<List<HurufIsyarat>>(jsonText);
            // With no match hurufData is null and the three text labels become empty strings,
            // while lblChar still shows ch.
            var hurufData = hurufList.FirstOrDefault(h => h.Arab == ch);
            // Update the label with the clicked character
            lblChar.Text = ch;
            // Replaces the 66-point font set in InitializeComponent with 52 points on each click,
            // and disposes the font it replaces.
            var oldFont = lblChar.Font;
            lblChar.Font = new Font("LPMQ MSI ISYARAT", 52f);
            oldFont.Dispose();
            lblArab.Text = hurufData?.Arab == null ? "" : hurufData.Arab;
            lblLatin.Text = hurufData?.Huruf == null ? "" : hurufData.Huruf;
            lblDeskripsi.Text = hurufData?.Deskripsi == null ? "" : hurufData.Deskripsi;
        }

        private void InitializeJenisHurufSelector()
        {
            var lblJenisHuruf = new Label
            {
                Text = "Jenis Huruf:",
                AutoSize = true,
                Font = new Font("Calibri", 11, FontStyle.Regular),
                Margin = new Padding(10, 10, 0, 5)
            };
            comboJenisHuruf = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Width = 210,
                Font = new Font("Calibri", 11, FontStyle.Regular),
                Margin = new Padding(10, 10, 10, 5)
            };
            comboJenisHuruf.Items.Add("Huruf Dasar");
            comboJenisHuruf.Items.Add("Berharakat Fathah");
            comboJenisHuruf.Items.Add("Berharakat Kasrah");
            comboJenisHuruf.Items.Add("Berharakat Dhammah");
            comboJenisHuruf.Items.Add("Berharakat Sukun");
            comboJenisHuruf.Items.Add("Berharakat Syaddah");
            // Set before the handler below is attached, so no event fires while panelHurufDasar
            // and panelHurufBerharakat are still null.
            comboJenisHuruf.SelectedIndex = 0; // Default to Huruf Dasar

            comboJenisHuruf.SelectedIndexChanged += (s, e) =>
            {
                if (comboJenisHuruf.SelectedIndex == 0)
                {
                    panelHurufDasar.Visible = true;
                    panelHurufBerharakat.Visible = false;
                    PopulateHurufPanels();
                }
                else
                {
                    panelHurufDasar.Visible = false;
                    panelHurufBerharakat.Visible = true;

                    string selectedText = comboJenisHuruf.SelectedItem.ToString();
                    // Strips the prefix, e.g. "Berharakat Kasrah" becomes "Kasrah", which must
                    // match a key of harakatMap.
                    string selectedHarakat = selectedText.Replace("Berharakat ", "").Trim();

                    PopulatePanelHarakat(selectedHarakat);
                }
            };

            var panel = new FlowLayoutPanel
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                FlowDirection = FlowDirection.LeftToRight
            };
            panel.Controls.Add(lblJenisHuruf);
            panel.Controls.Add(comboJenisHuruf);
            this.Controls.Add(panel);
        }

        /// <summary>
        /// Called only from the constructor; the combo handler sets the same two Visible flags
        /// itself.
        /// </summary>
        private void TogglePanel(bool showDasar)
        {
            panelHurufDasar.Visible = showDasar;
            panelHurufBerharakat.Visible = !showDasar;
        }

        private void InitializePanels()
        {
            // RightToLeft flow puts the first array entry, ا, at the right edge of each row.
            panelHurufDasar = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                AutoSize = true,
                FlowDirection = FlowDirection.RightToLeft
            };
            panelHurufBerharakat = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                AutoSize = true,
                FlowDirection = FlowDirection.RightToLeft,
                Visible = false
            };
            this.Controls.Add(panelHurufDasar);
            this.Controls.Add(panelHurufBerharakat);
        }

        private void PopulatePanelHarakat(string harakatName)
        {
            // Cleared before the key check, so an unknown name leaves the panel empty; the old
            // buttons and their fonts are disposed.
            foreach (Control old in panelHurufBerharakat.Controls.Cast<Control>().ToList()) { var font = old.Font; old.Dispose(); font.Dispose(); }
            panelHurufBerharakat.Controls.Clear();

            // Holds 30 entries, without لا and ى, unlike the 32-entry list in PopulateHurufPanels.
            string[] hurufDasar =
            {
        "ا","ب","ت","ث","ج","ح","خ","د","ذ","ر","ز",
        "س","ش","ص","ض","ط","ظ","ع","غ","ف","ق","ك",
        "ل","م","ن","ه","و","ء","ي","ة"
    };

            // Maps each name to its combining vowel-mark character, which is appended after the
            // base letter.
            Dictionary<string, string> harakatMap = new Dictionary<string, string>
    {
        { "Fathah", "َ" },
        { "Kasrah", "ِ" },
        { "Dhammah", "ُ" },
        { "Sukun", "ْ" },
        { "Syaddah", "ّ" }
    };

            if (!harakatMap.ContainsKey(harakatName))
                return;

            string selectedHarakat = harakatMap[harakatName];

            foreach (var huruf in hurufDasar)
            {
                // Alif maqsurah (ى) is not combined with a harakat
                string kombinasi =
                    huruf == "ى" ? huruf :
                    huruf + selectedHarakat;

                Button btn = new Button
                {
                    Text = kombinasi,
                    Font = new Font("Calibri", 15, FontStyle.Bold),
                    AutoSize = true,
                    Margin = new Padding(2)
                };

                // The foreach variable is fresh per iteration, so each button's handler keeps its
                // own kombinasi.
                btn.Click += (s, e) =>
                {
                    ShowChar(kombinasi);
                };

                panelHurufBerharakat.Controls.Add(btn);
            }
        }

        /// <summary>
        /// Puts the letter now shown in lblChar on the active slide as one text box in the sign
        /// font, the way SlideInsertAyah adds its boxes.
        /// </summary>
        private void btnSisipkan_Click(object sender, EventArgs e)
        {
            if (Globals.ThisAddIn.Application.Presentations.Count == 0 || Globals.ThisAddIn.Application.ActivePresentation == null)
            {
                MessageBox.Show("Tidak ada presentasi aktif!");
                return;
            }
            dynamic slide = Globals.ThisAddIn.Application.ActiveWindow?.View?.Slide;
            if (slide == null) return;
            dynamic shape = slide.Shapes.AddTextbox(
               Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal,
               100f, 100f, 220f, 250f);
            shape.TextFrame.TextRange.Text = lblChar.Text;
            shape.TextFrame.TextRange.Font.Size = 100;
            shape.TextFrame.TextRange.Font.NameComplexScript = "LPMQ MSI ISYARAT";
        }

        private void PopulateHurufPanels()
        {
            foreach (Control old in panelHurufDasar.Controls.Cast<Control>().ToList()) { var font = old.Font; old.Dispose(); font.Dispose(); }
            panelHurufDasar.Controls.Clear();
            string[] hurufDasar = { "ا","ب","ت","ث","ج","ح","خ","د","ذ","ر","ز",
                              "س","ش","ص","ض","ط","ظ","ع","غ","ف","ق","ك",
                              "ل","م","ن","ه","لا","و","ء","ي","ى","ة" };

            for (int i = 0; i < hurufDasar.Length; i++)
            {
                // Copied into a variable scoped to the loop body so each click handler captures
                // its own letter rather than the shared index i.
                string ch = hurufDasar[i];
                Button btn = new Button
                {
                    Text = ch,
                    Font = new Font("Calibri", 15, FontStyle.Bold),
                    AutoSize = true
                };
                btn.Click += (s, e) => { ShowChar(ch); };
                panelHurufDasar.Controls.Add(btn);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true and it has been assigned.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a four-column table of 25% each with lblLatin, lblArab and lblChar in columns 1
        /// to 3 and column 0 empty, the description and button below it, and an empty panelLetters
        /// docked at the bottom; the initial texts show alif.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelLetters = new Panel();
            this.lblDeskripsi = new Label();
            this.lblArab = new Label();
            this.btnSisipkan = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblChar = new Label();
            this.lblLatin = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLetters
            // 
            this.panelLetters.Dock = DockStyle.Bottom;
            this.panelLetters.Location = new Point(0, 527);
            this.panelLetters.Name = "panelLetters";
            this.panelLetters.Size = new Size(898, 159);
            this.panelLetters.TabIndex = 1;
            // 
            // lblDeskripsi
            // 
            this.lblDeskripsi.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDeskripsi.Location = new Point(12, 315);
            this.lblDeskripsi.Name = "lblDeskripsi";
            this.lblDeskripsi.Size = new Size(874, 110);
            this.lblDeskripsi.TabIndex = 2;
            this.lblDeskripsi.Text = "Telapak tangan menghadap ke kiri. Jari jari menggenggam, kecuali ibu jari menghadap ke luar, menunjuk lurus ke atas. Bentuk seperti huruf alif.";
            // 
            // lblArab
            // 
            this.lblArab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblArab.Font = new Font("LPMQ Isep Misbah", 52F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblArab.Location = new Point(451, 0);
            this.lblArab.Name = "lblArab";
            this.lblArab.RightToLeft = RightToLeft.Yes;
            this.lblArab.Size = new Size(218, 247);
            this.lblArab.TabIndex = 4;
            this.lblArab.Text = "ا";
            this.lblArab.TextAlign = ContentAlignment.MiddleCenter;
            this.lblArab.UseMnemonic = false;
            // 
            // btnSisipkan
            // 
            this.btnSisipkan.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSisipkan.Location = new Point(650, 438);
            this.btnSisipkan.Name = "btnSisipkan";
            this.btnSisipkan.Size = new Size(221, 65);
            this.btnSisipkan.TabIndex = 5;
            this.btnSisipkan.Text = "Sisipkan Ke Slide";
            this.btnSisipkan.UseVisualStyleBackColor = true;
            this.btnSisipkan.Click += new EventHandler(this.btnSisipkan_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.lblChar, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblLatin, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblArab, 2, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(898, 247);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // lblChar
            // 
            this.lblChar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblChar.BackColor = SystemColors.Info;
            this.lblChar.BorderStyle = BorderStyle.FixedSingle;
            this.lblChar.Font = new Font("LPMQ MSI ISYARAT", 66F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblChar.Location = new Point(675, 0);
            this.lblChar.Name = "lblChar";
            this.lblChar.Size = new Size(220, 247);
            this.lblChar.TabIndex = 2;
            this.lblChar.Text = "ا";
            this.lblChar.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblLatin
            // 
            this.lblLatin.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblLatin.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLatin.Location = new Point(227, 0);
            this.lblLatin.Name = "lblLatin";
            this.lblLatin.Size = new Size(218, 247);
            this.lblLatin.TabIndex = 5;
            this.lblLatin.Text = "Alif";
            this.lblLatin.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FormMushafIsyarat
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(898, 686);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnSisipkan);
            this.Controls.Add(this.lblDeskripsi);
            this.Controls.Add(this.panelLetters);
            this.Name = "FormMushafIsyarat";
            this.Text = "Mengenal Huruf Hijaiyah Isyarat";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
