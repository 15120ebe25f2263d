/*
 * Builds a Tools menu entry point holding one item that launches the external utility tool.
 */
using Rendalor.SELNOVAN.CombiView.Manager;

namespace Rendalor.SELNOVAN.CombiView.MT8870xManager.Menus
{
    public class ToolsMenu : MenuEntryPoint
    {
        public ToolsMenu()
            : base("Tools", "MT8870A")
        {
            base.AddMenuItem(new ToolsMenuOpenUtilityTool());
        }
    }
}
