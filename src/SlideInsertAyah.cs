/*
 * Places Quran teaching material on PowerPoint slides through the interop object model. One method
 * stacks up to three text boxes on the slide shown in the active window: the Arabic verse, the
 * same verse in the sign font, and the translation, each at a fixed offset from one origin. A
 * second method builds a single text box from multi-line translation text and styles any part
 * after a "footnote:" marker smaller, italic and grey. A third reads a JSON list of letters from
 * the common application data folder and appends one blank slide per letter. All three reach the
 * host application through Globals.ThisAddIn and keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;



namespace Quran_Elvitro_In_PPT
{
    public static class SlideInsertAyah
    {
        /// <summary>
        /// fonSize sizes the Arabic box and fonSizeT sizes the translation box, while isAyat and
        /// isIsyarat choose which verse boxes are drawn; the translation box is drawn only when
        /// terjemah is non-empty.
        /// </summary>
        public static void InsertAyatToActiveSlide(string ayat, string terjemah, int fonSize, int fonSizeT, bool isAyat, bool isIsyarat)
        {
            {


                // Runs only when at least one presentation is open; otherwise the message box
                // below is shown.
                if (Globals.ThisAddIn.Application.Presentations.Count > 0 && Globals.ThisAddIn.Application.ActivePresentation != null)
                {
                    var left = 100f;
                    var top = 100f;
                    var width = 700f;
                    var height = 150f;

                    // The null-conditional chain yields null when there is no window or view, and
                    // the method then returns without adding anything.
                    dynamic slide = Globals.ThisAddIn.Application.ActiveWindow?.View?.Slide;

                    if (slide == null) return;

                    if (isAyat)
                    {

                        // The Arabic box sits at the origin (100, 100) and is 700 by 150 points.
                        dynamic shape = slide.Shapes.AddTextbox(
                           MsoTextOrientation.msoTextOrientationHorizontal,
                           left, top, width, height);

                        // Atur arah teks RTL
                        shape.TextFrame.TextRange.ParagraphFormat.TextDirection = PpDirection.ppDirectionRightToLeft;



                        // Format Ayat Arab
                        shape.TextFrame.TextRange.Font.Size = fonSize;
                        shape.TextFrame.TextRange.Text = ayat;


                        // A negative baseline offset lowers the text by a fraction of its font
                        // size, here one tenth.
                        shape.TextFrame.TextRange.Font.BaselineOffset = -0.1;


                        shape.Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(229, 240, 199)); // warna naskah
                        // A transparency of 0.98 leaves the pale fill almost invisible.
                        shape.Fill.Transparency = 0.98f;

                        // NameComplexScript sets the font for Arabic characters only, so any Latin
                        // characters keep the default font.
                        shape.TextFrame.TextRange.Font.NameComplexScript = "LPMQ Isep Misbah";
                        shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = 1.75f;

                       
                    }

                    // The sign box shows the same verse text in the sign font at a fixed 24
                    // points, placed 105 points below the Arabic box.
                    if(isIsyarat)
                    {
                        dynamic shape = slide.Shapes.AddTextbox(
                           MsoTextOrientation.msoTextOrientationHorizontal,
                           left, top+105f, width, height);
                        shape.TextFrame.TextRange.Text = ayat;
                        shape.TextFrame.TextRange.Font.Size = 24;
                        shape.TextFrame.TextRange.Font.NameComplexScript = "LPMQ MSI ISYARAT";
                        shape.TextFrame.TextRange.ParagraphFormat.TextDirection = PpDirection.ppDirectionRightToLeft;
                        shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = 1.5f;
                    }




                    // Format Terjemahan (Normal)
                    if (terjemah.Length > 0)
                    {

                        // Offset below the origin: with top 100, the translation lands at 255 when
                        // the sign box is drawn and at 210 otherwise, whether or not isAyat is
                        // set.
                        int top2 = isIsyarat ? 155 : 110;
                        dynamic transShape = slide.Shapes.AddTextbox(
                        MsoTextOrientation.msoTextOrientationHorizontal,
                        left, top + top2, width, height);
                        transShape.TextFrame.TextRange.Text = terjemah;
                        transShape.TextFrame.TextRange.Font.Size = fonSizeT;
                        transShape.TextFrame.TextRange.Font.Name = "Roboto";
                        transShape.TextFrame.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignLeft;
                    }
                }
                else
                {
                    MessageBox.Show("Tidak ada presentasi aktif!");
                }


            }


        }

        /// <summary>
        /// x, y, width and height are in points, and fontSize is the size of the main text.
        /// </summary>
        public static void SisipkanTerjemahDenganFootnotePerAyat(string teksTerjemah, float x, float y, float width, float height, int fontSize)
        {
            dynamic slide = Globals.ThisAddIn.Application.ActiveWindow?.View?.Slide;
            if (slide == null) return;

            dynamic shape = slide.Shapes.AddTextbox(
              MsoTextOrientation.msoTextOrientationHorizontal,
              x, y, width, height);
            dynamic textRange = shape.TextFrame.TextRange;
            // Clears the range so that the loop builds the text from empty.
            textRange.Text = "";

            // Splits on CRLF or LF, with "\r\n" listed first so that a CRLF counts as one break;
            // blank lines are dropped.
            string[] paragraf = teksTerjemah.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var p in paragraf)
            {
                string isi = p.Trim();
                string footnote = "";

                // The marker is searched in a lowercased copy, so "Footnote:" also matches. For
                // "God is One footnote: see 2:5", isi becomes "God is One" and footnote becomes
                // "footnote: see 2:5", with the marker kept.
                int idxFootnote = isi.ToLower().IndexOf("footnote:");
                if (idxFootnote >= 0)
                {
                    footnote = isi.Substring(idxFootnote).Trim();
                    isi = isi.Substring(0, idxFootnote).TrimEnd();
                }

                {
                    // Each paragraph is appended with InsertAfter, so the new part is always at the
                    // end and the parts before it keep their formatting.
                    textRange.InsertAfter(isi + Environment.NewLine);

                    // The start of the new part is counted back from the end. For example, a total
                    // length of 20 after appending "abc" plus a two-character newline gives 20 - 3
                    // - 2 = 15.
                    int awal = textRange.Text.Length - isi.Length - Environment.NewLine.Length;
                    dynamic rangeIsi = textRange.Characters(awal, isi.Length + 1);
                    rangeIsi.Font.Size = fontSize;
                    rangeIsi.Font.Name = "Roboto";
                }

                if (!string.IsNullOrEmpty(footnote))
                {
                    textRange.InsertAfter(footnote + Environment.NewLine);

                    int awal = textRange.Text.Length - footnote.Length - Environment.NewLine.Length;
                    dynamic rangeFN = textRange.Characters(awal, footnote.Length+1);
                    // Footnotes are four points smaller than the main text, so fontSize must be
                    // above 4 to give a positive size.
                    rangeFN.Font.Size = fontSize - 4;
                    rangeFN.Font.Italic = MsoTriState.msoTrue;
                    rangeFN.Font.Color.RGB = ColorTranslator.ToOle(Color.Gray);
                }
            }

            // Alignment and the bullet setting are applied once to the whole range, after all
            // paragraphs are in place.
            textRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignLeft;
            textRange.ParagraphFormat.Bullet.Type = PpBulletType.ppBulletNone;
        }




        // "Isyarat" Feature
        public static void SisipkanHurufIsyaratDenganFont()
        {

            // The data file is read from QuranElvitroAddIns\msisyarat.json under the machine-wide
            // application data folder.
            string filePathIsyarat = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QuranElvitroAddIns"), "msisyarat.json");

            // If the file is missing, the method shows a message and stops before any slide is
            // created.
            if (!File.Exists(filePathIsyarat))
            {
                MessageBox.Show("File msisyarat.json tidak ditemukan.");
                return;
            }

            string jsonText = File.ReadAllText(filePathIsyarat);
            // Each entry supplies Huruf, Arab, Deskripsi and link, which are used for the text
            // boxes on its slide.
            var daftarHuruf = Newtonsoft.Json.JsonConvert.DeserializeObject<List<HurufIsyarat>>(jsonText);
            var app = Globals.ThisAddIn.Application;
            var pres = app.ActivePresentation;

            string namaFontHuruf = "LPMQ Isep Misbah";
            string namaFontIsyarat = "LPMQ MSI ISYARAT";

            foreach (var huruf in daftarHuruf)
            {
                // Using index Count + 1 appends the new slide after the last slide, so the slides
                // follow the order of the file.
                var slide = pres.Slides.Add(pres.Slides.Count + 1, PpSlideLayout.ppLayoutBlank);


                // Kotak teks huruf LATIN
                var shapeLatin = slide.Shapes.AddTextbox(
                 MsoTextOrientation.msoTextOrientationHorizontal, 50, 100, 175, 50);
                // The Latin name of the letter is shown upper-cased in bold at the top left.
                shapeLatin.TextFrame.TextRange.Text = huruf.Huruf.ToUpper();
                shapeLatin.TextFrame.TextRange.Font.Size = 28;
                shapeLatin.TextFrame.TextRange.Font.Bold = MsoTriState.msoTrue;



                // Kotak teks huruf ARAB
                var shapeArab = slide.Shapes.AddTextbox(
                 MsoTextOrientation.msoTextOrientationHorizontal, 450, 80, 140, 250);
                // The letter is drawn large in the sign font, lowered by three tenths of its size.
                shapeArab.TextFrame.TextRange.Text = huruf.Arab;
                shapeArab.TextFrame.TextRange.Font.NameComplexScript = namaFontIsyarat;
                shapeArab.TextFrame.TextRange.Font.Size = 100;
                shapeArab.TextFrame.TextRange.Font.BaselineOffset = -0.3f;
                // The box resizes to fit the 100-point glyph instead of keeping its set 140 by 250
                // size.
                shapeArab.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;


                // Kotak teks Penjelasan huruf
                var shapeDeskripsi = slide.Shapes.AddTextbox(
                                  MsoTextOrientation.msoTextOrientationHorizontal, 150, 350, 700, 200);
                shapeDeskripsi.TextFrame.TextRange.Text = huruf.Deskripsi;
                shapeDeskripsi.TextFrame.TextRange.Font.Size = 18;


                // Kotak teks link huruf
                var shapeLinkText = slide.Shapes.AddTextbox(
                 MsoTextOrientation.msoTextOrientationHorizontal, 300, 430, 600, 50);
                var tr = shapeLinkText.TextFrame.TextRange;
                tr.Text = "Lihat video isyarat huruf ini";
                tr.Font.Size = 18;
                tr.Font.Underline = MsoTriState.msoTrue;
                tr.Font.Color.RGB = ColorTranslator.ToOle(Color.Blue);
                // Clicking this text during a slide show opens the entry's link.
                tr.ActionSettings[PpMouseActivation.ppMouseClick]
                  .Hyperlink.Address = huruf.link;




                // Kotak teks huruf ARAB Berisyarat
                var shapeArabBerisyarat = slide.Shapes.AddTextbox(
                 MsoTextOrientation.msoTextOrientationHorizontal, 800, 100, 150, 50);
                // The same letter appears at the right in the plain Arabic font, for comparison
                // with the sign form.
                shapeArabBerisyarat.TextFrame.TextRange.Text = huruf.Arab;
                shapeArabBerisyarat.TextFrame.TextRange.Font.NameComplexScript = namaFontHuruf;
                shapeArabBerisyarat.TextFrame.TextRange.Font.Size = 42;
                shapeArabBerisyarat.TextFrame.TextRange.Font.Bold = MsoTriState.msoTrue;
            }


            // The count reports one slide per entry in the file.
            MessageBox.Show($"Berhasil menyisipkan {daftarHuruf.Count} slide huruf isyarat dengan font khusus.", "Selesai");
        }

    }
}
