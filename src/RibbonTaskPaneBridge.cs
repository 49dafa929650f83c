/*
 * Static holder for a controller that lets other code ask a task pane to select a surah.
 */
namespace Quran_Elvitro_In_PPT
{
    internal class RibbonTaskPaneBridge
    {
        public static ITaskPaneController TaskPaneController { get; set; }

        public interface ITaskPaneController
        {
            void SelectSurah(int idsurah);
        }


    }
}
