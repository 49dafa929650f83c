/*
 * The add-in's entry point, as the host loads it: the host hands in its Application, asks for the
 * ribbon through CreateRibbonExtensibilityObject and then calls ThisAddIn_Startup, which creates
 * the two task panes, hidden until the ribbon's toggles show them. Globals gives every other file
 * the running add-in.
 */
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Quran_Elvitro_In_PPT
{
    public partial class ThisAddIn
    {
        public ThisAddIn(PowerPoint.Application application)
        {
            Application = application;
            Globals.ThisAddIn = this;
        }

        public PowerPoint.Application Application { get; }
        public CustomTaskPaneCollection CustomTaskPanes { get; } = new CustomTaskPaneCollection();
        public IRibbonUI RibbonUI { get; set; }
        public CustomTaskPane myDisplayPane;
        public CustomTaskPane mySearchTaskPane;

        public void ThisAddIn_Startup(object sender, EventArgs e)
        {
            myDisplayPane = CustomTaskPanes.Add(new QuranDisplayPane(), "Al-Qur'an");
            mySearchTaskPane = CustomTaskPanes.Add(new SearchTaskPane(), "Cari Ayat");
        }

        public IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new Ribbon();
        }
    }

    public static class Globals
    {
        public static ThisAddIn ThisAddIn { get; set; }
    }
}
