/*
 * Stand-in for the PdfiumViewer package, which isn't served here. PdfDocument.Load checks that the
 * file is a PDF and counts its pages; PdfViewer shows the file name and page count instead of
 * rendering the pages. The empty pdfium.dll beside this file stands for the package's native
 * library: the build puts it beside the add-in, where the add-in looks for it before using the viewer.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PdfiumViewer
{
    public enum PdfViewerZoomMode { FitHeight, FitWidth, FitBest }

    public class PdfDocument : IDisposable
    {
        private PdfDocument(string path, int pageCount)
        {
            Path = path;
            PageCount = pageCount;
        }

        public string Path { get; }
        public int PageCount { get; }

        public static PdfDocument Load(string path)
        {
            string content = Encoding.ASCII.GetString(File.ReadAllBytes(path));
            if (!content.StartsWith("%PDF-"))
                throw new IOException("Not a PDF file: " + path);
            return new PdfDocument(path, Regex.Matches(content, @"/Type\s*/Page\b").Count);
        }

        public void Dispose() { }
    }

    public class PdfViewer : UserControl
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        private PdfDocument document;

        public PdfViewer()
        {
            Controls.Add(label);
        }

        public bool ShowToolbar { get; set; }
        public PdfViewerZoomMode ZoomMode { get; set; }

        public PdfDocument Document
        {
            get => document;
            set
            {
                document = value;
                label.Text = value == null ? "" : $"{System.IO.Path.GetFileName(value.Path)} ({value.PageCount} pages)";
            }
        }
    }
}
