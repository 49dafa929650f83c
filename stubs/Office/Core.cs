/*
 * Stand-in for Microsoft.Office.Core (the Office ribbon and shared types), which exists only with
 * Office on Windows. It holds just the members the add-in calls; the host program in stubs/Host
 * implements the ribbon interfaces the way PowerPoint does.
 */
namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }

    public enum MsoTextOrientation
    {
        msoTextOrientationHorizontal = 1
    }
}
