/*
 * The PowerPoint stand-in's entry point: one presentation with a blank slide, the add-in loaded
 * through RibbonHost, and the host window.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Quran_Elvitro_In_PPT;

namespace PowerPointHost
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            var application = new Microsoft.Office.Interop.PowerPoint.Application();
            application.Presentations.Add().Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            var ribbon = new RibbonHost(new ThisAddIn(application));
            ribbon.Start();
            System.Windows.Forms.Application.Run(new HostForm(application, ribbon));
        }
    }
}
