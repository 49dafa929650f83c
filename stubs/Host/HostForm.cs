/*
 * Part of the PowerPoint stand-in: the main window. The ribbon's groups sit at the top, the visible
 * custom task panes are docked at the right, the slide list at the left marks the active slide,
 * and the middle shows the active slide with each text box at its position, with its text and
 * font size. It does not render slides the way PowerPoint does.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace PowerPointHost
{
    public class HostForm : Form
    {
        private const float SlideWidth = 960, SlideHeight = 540;
        private readonly Application application;
        private readonly RibbonHost ribbon;
        private readonly ListBox slideList = new ListBox { Dock = DockStyle.Left, Width = 150 };
        private readonly Panel canvas = new Panel { Dock = DockStyle.Fill, BackColor = Color.DimGray };
        private readonly Panel paneArea = new Panel { Dock = DockStyle.Right, Width = 0 };
        private readonly Label status = new Label { Dock = DockStyle.Bottom, Height = 22 };
        /// <summary>The active slide and box counts that the slide list last showed.</summary>
        private string shown;

        public HostForm(Application application, RibbonHost ribbon)
        {
            this.application = application;
            this.ribbon = ribbon;
            Text = "PowerPoint stand-in";
            Size = new Size(1400, 860);

            var ribbonBar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 128, AutoScroll = true, WrapContents = false };
            ribbonBar.Controls.AddRange(ribbon.Groups.ToArray());
            Controls.Add(canvas);
            Controls.Add(slideList);
            Controls.Add(paneArea);
            Controls.Add(status);
            Controls.Add(ribbonBar);

            canvas.Paint += (s, e) => PaintSlide(e.Graphics);
            canvas.Resize += (s, e) => canvas.Invalidate();
            slideList.SelectedIndexChanged += (s, e) =>
            {
                if (slideList.SelectedIndex >= 0 && application.ActivePresentation.Window.View.Slide.SlideIndex != slideList.SelectedIndex + 1)
                {
                    application.ActivePresentation.Window.View.GotoSlide(slideList.SelectedIndex + 1);
                    ShowSlides();
                }
            };
            foreach (var pane in ribbon.AddIn.CustomTaskPanes)
                pane.VisibleChanged += (s, e) => DockPanes();
            ribbon.Called += ShowSlides;
            ribbon.OnError = ex => status.Text = "Callback error: " + ex.Message;
            ShowSlides();
            // A window the add-in left open (the sign-letter window) can add boxes after its
            // callback returned: show the slides again when they changed.
            EventHandler idle = (s, e) => { if (Outline() != shown) ShowSlides(); };
            System.Windows.Forms.Application.Idle += idle;
            FormClosed += (s, e) => System.Windows.Forms.Application.Idle -= idle;
        }

        private string Outline() =>
            $"{application.ActivePresentation.Window.View.Slide?.SlideIndex}:" + string.Join(",", application.ActivePresentation.Slides.Select(s => s.Shapes.Count));

        private void DockPanes()
        {
            paneArea.Controls.Clear();
            foreach (var pane in ribbon.AddIn.CustomTaskPanes.Where(p => p.Visible).Reverse())
            {
                var box = new GroupBox { Text = pane.Title, Dock = DockStyle.Left, Width = 360 };
                pane.Control.Dock = DockStyle.Fill;
                box.Controls.Add(pane.Control);
                paneArea.Controls.Add(box);
            }
            paneArea.Width = 360 * paneArea.Controls.Count;
        }

        private void ShowSlides()
        {
            var presentation = application.ActivePresentation;
            Slide active = presentation.Window.View.Slide;
            shown = Outline();
            slideList.Items.Clear();
            foreach (Slide slide in presentation.Slides)
                slideList.Items.Add($"{(slide == active ? "> " : "  ")}Slide {slide.SlideIndex} ({slide.Shapes.Count} boxes)");
            if (active != null) slideList.SelectedIndex = active.SlideIndex - 1;
            status.Text = $"{presentation.Slides.Count} slide(s); active slide {active?.SlideIndex}";
            canvas.Invalidate();
        }

        private void PaintSlide(Graphics g)
        {
            Slide slide = application.ActivePresentation.Window.View.Slide;
            float scale = Math.Min((canvas.Width - 20) / SlideWidth, (canvas.Height - 20) / SlideHeight);
            if (slide == null || scale <= 0) return;
            g.TranslateTransform(10, 10);
            g.FillRectangle(Brushes.White, 0, 0, SlideWidth * scale, SlideHeight * scale);
            foreach (Shape shape in slide.Shapes)
            {
                var box = new RectangleF(shape.Left * scale, shape.Top * scale, shape.Width * scale, shape.Height * scale);
                g.DrawRectangle(Pens.LightGray, box.X, box.Y, box.Width, box.Height);
                var range = shape.TextFrame.TextRange;
                var format = new StringFormat();
                // Only the text direction is taken from the paragraph format. Alignment, spacing
                // and autofit, which PowerPoint applies, are ignored, and text wraps by GDI+ rules
                // inside the box.
                if (range.ParagraphFormat.TextDirection == PpDirection.ppDirectionRightToLeft)
                    format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                // The Font size is in points. Multiplying by 0.75 (72/96) keeps the scaled size in
                // pixels at 96 DPI, and the minimum of 1 avoids a zero size when the canvas is
                // tiny.
                using (var font = new System.Drawing.Font(range.Font.Name, Math.Max(1f, range.Font.Size * scale * 0.75f)))
                using (var brush = new SolidBrush(ColorTranslator.FromOle(range.Font.Color.RGB)))
                    g.DrawString(range.Text, font, brush, box, format);
            }
        }
    }
}
