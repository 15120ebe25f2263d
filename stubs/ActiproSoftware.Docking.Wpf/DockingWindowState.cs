// Stand-in for the Actipro docking window states: where a document window of the stand-in DockSite is shown.
namespace ActiproSoftware.Windows.Controls.Docking
{
    public enum DockingWindowState
    {
        /// <summary>
        /// Shown inside the dock site, as a tab or a tile.
        /// </summary>
        Document,

        /// <summary>
        /// Shown in its own floating (rafting) window.
        /// </summary>
        Float
    }
}
